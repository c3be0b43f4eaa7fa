/*
 * Code-behind for an alert dialog with two buttons. Each hides the main dialog host, resets the
 * state held under this dialog's handler name and logs out; the username button passes 2 and
 * re-login passes 0.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// OtherChangePhoneAlertDialog.xaml 的交互逻辑
    /// </summary>
    public partial class OtherChangePhoneAlertDialog
    {
        public OtherChangePhoneAlertDialog()
        {
            InitializeComponent();
        }

        private void BtnFindUsername_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.OtherChangePhoneAlertDialogHandler");
            // Among these dialogs, only this button passes argument 2 to Logout.
            UI.MainForm.Logout(2);
        }
        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.OtherChangePhoneAlertDialogHandler");
            UI.MainForm.Logout(0);
        }
    }
}
