/*
 * Code-behind for a suggestion dialog whose two buttons both hide the main dialog host; the
 * edit-password button also opens the profile view with argument 1.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// OtherLoginSuggestDialog.xaml 的交互逻辑
    /// </summary>
    public partial class OtherLoginSuggestDialog
    {
        public OtherLoginSuggestDialog()
        {
            InitializeComponent();
        }
        private void BtnEditPassword_OnClick(object sender, RoutedEventArgs e)
        {
            // Unlike the alert dialogs, neither button here calls UI.ResetDialogState.
            DialogHost.Hide("MainDialogHost");
            UI.MainForm.RedirectProfile(1);
        }
        private void BtnOK_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
