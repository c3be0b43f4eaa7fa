/*
 * Closes the session after a notice. The button hides MainDialogHost, resets the dialog state kept
 * under the LoginSessionLostAlertDialogHandler name, and then signs the main window out with
 * Logout(0).
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// 登录失效提示
    /// </summary>
    public partial class LoginSessionLostAlertDialog
    {
        public LoginSessionLostAlertDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.LoginSessionLostAlertDialogHandler");
            UI.MainForm.Logout(0);
        }
    }
}
