/*
 * The re-login button hides MainDialogHost and clears the dialog state recorded under
 * StaffChangeStatusDialogHandler. It then ends the session through UI.MainForm.Logout(0).
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// 员工状态变更提示
    /// </summary>
    public partial class StaffChangeStatusDialog
    {
        public StaffChangeStatusDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.StaffChangeStatusDialogHandler");
            UI.MainForm.Logout(0);
        }
    }
}
