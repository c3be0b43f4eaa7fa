/*
 * Handles an alert dialog with two buttons. Each closes the MainDialogHost dialog, resets the
 * dialog state registered under OtherLoginAlertDialogHandler's full type name, and logs the main
 * form out. The two differ only in the logout type passed.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.Support.DialogHandler;

namespace Syrenix.Pages.Manage.Shipper
{
    /// <summary>
    /// ProfileChangePhoneAlertDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ProfileChangePhoneAlertDialog : Border
    {
        public ProfileChangePhoneAlertDialog()
        {
            InitializeComponent();
        }

        private void BtnFindUsername_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState(typeof(OtherLoginAlertDialogHandler).FullName);
            UI.MainForm.Logout();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState(typeof(OtherLoginAlertDialogHandler).FullName);
            // Passes LogoutType.Login where the other button uses Logout's default.
            UI.MainForm.Logout(LogoutType.Login);
        }
    }
}
