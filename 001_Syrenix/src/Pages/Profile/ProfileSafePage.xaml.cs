/*
 * Shows the session's phone number and opens the password and phone change dialogs. Each dialog is
 * built on its first click with this page as owner. The instance is kept in a field, so later
 * clicks show the same one again.
 */
using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Profile
{
    /// <summary>
    /// 安全设置：修改密码、更换手机号
    /// </summary>
    public partial class ProfileSafePage
    {
        private ProfileChangePasswordDialog _profileChangePasswordDialog;

        private ProfileChangePhoneDialog _profileChangePhoneDialog;

        public ProfileSafePage()
        {
            InitializeComponent();
        }

        private void ProfileSafePage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Read on each Loaded, so the number follows LocalSession whenever the page is shown
            // again.
            TblPhone.Text = LocalSession.Phone;
        }

        private void BtnChangePassword_OnClick(object sender, RoutedEventArgs e)
        {
            if (_profileChangePasswordDialog == null)
            {
                _profileChangePasswordDialog = new ProfileChangePasswordDialog(this);
            }
            DialogHost.Show(_profileChangePasswordDialog);
        }

        private void BtnChangePhone_OnClick(object sender, RoutedEventArgs e)
        {
            if (_profileChangePhoneDialog == null)
            {
                _profileChangePhoneDialog = new ProfileChangePhoneDialog(this);
            }
            DialogHost.Show(_profileChangePhoneDialog);
        }
    }
}
