/*
 * A notice that signs the user out. Its button hides MainDialogHost, resets the state kept for
 * StaffDestroyDialogHandler, and then calls Logout(0) on the main window.
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// 员工注销提示
    /// </summary>
    public partial class StaffDestroyDialog
    {
        public StaffDestroyDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.StaffDestroyDialogHandler");
            UI.MainForm.Logout(0);
        }
    }
}
