/*
 * Its single button closes MainDialogHost and resets the dialog state kept for
 * StaffChangePwdDialogHandler. It then logs the main window out with Logout(0), so the user must
 * sign in again.
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// 员工密码变更提示
    /// </summary>
    public partial class StaffChangePwdDialog
    {
        public StaffChangePwdDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.StaffChangePwdDialogHandler");
            UI.MainForm.Logout(0);
        }
    }
}
