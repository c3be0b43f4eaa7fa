/*
 * The re-login button hides MainDialogHost first. It then resets the dialog state held for
 * StaffChangeDeleteDialogHandler and calls Logout(0) on the main window, which ends the session.
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// 员工被删除提示
    /// </summary>
    public partial class StaffChangeDeleteDialog
    {
        public StaffChangeDeleteDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.StaffChangeDeleteDialogHandler");
            UI.MainForm.Logout(0);
        }
    }
}
