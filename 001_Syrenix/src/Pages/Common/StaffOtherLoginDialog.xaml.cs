/*
 * Clicking re-login hides MainDialogHost and resets the dialog state under the
 * StaffOtherLoginDialogHandler name. It then logs out through UI.MainForm.Logout(0), so the user
 * has to sign in again.
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// 员工在其他设备登录提示
    /// </summary>
    public partial class StaffOtherLoginDialog
    {
        public StaffOtherLoginDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.StaffOtherLoginDialogHandler");
            UI.MainForm.Logout(0);
        }
    }
}
