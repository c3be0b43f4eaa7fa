/*
 * A notice that ends the session. Its button hides MainDialogHost, resets the dialog state
 * recorded for the OtherLoginAlertDialogHandler name, and then logs out through
 * UI.MainForm.Logout(0).
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// 账号在其他设备登录提示
    /// </summary>
    public partial class OtherLoginAlertDialog
    {
        public OtherLoginAlertDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.OtherLoginAlertDialogHandler");
            UI.MainForm.Logout(0);
        }
    }
}
