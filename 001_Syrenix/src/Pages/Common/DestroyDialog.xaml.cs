/*
 * Code-behind for a dialog whose single button closes the main dialog host, clears the state held
 * under this dialog's handler name, and then logs out with argument 0.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// DestroyDialog.xaml 的交互逻辑
    /// </summary>
    public partial class DestroyDialog
    {
        public DestroyDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.DestroyDialogHandler");
            // Passes 0, the same value that every re-login button in these dialogs uses.
            UI.MainForm.Logout(0);
        }
    }
}
