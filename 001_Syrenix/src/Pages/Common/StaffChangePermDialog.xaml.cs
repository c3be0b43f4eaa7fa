/*
 * A session-ending notice. Clicking re-login hides MainDialogHost, resets the dialog state under
 * the StaffChangePermDialogHandler name, and signs out through UI.MainForm.Logout(0).
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// 员工权限变更提示
    /// </summary>
    public partial class StaffChangePermDialog
    {
        public StaffChangePermDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.StaffChangePermDialogHandler");
            UI.MainForm.Logout(0);
        }
    }
}
