/*
 * Dialog whose two buttons both close the main dialog host, clear the stored dialog state for the
 * other-login alert handler, and log the main form out. The buttons differ only in the value
 * passed to Logout.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support.DialogHandler;

namespace Syrenix.Pages.Profile
{
    public partial class ProfileChangePasswordAlertDialog : Border
    {
        public ProfileChangePasswordAlertDialog()
        {
            InitializeComponent();
        }

        private void BtnFindUsername_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            // The state is keyed by the handler type's full name, as returned by Type.ToString.
            Support.UI.ResetDialogState(typeof (OtherLoginAlertDialogHandler).ToString());
            Support.UI.MainForm.Logout(1);
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            Support.UI.ResetDialogState(typeof (OtherLoginAlertDialogHandler).ToString());
            Support.UI.MainForm.Logout(0);
        }
    }
}
