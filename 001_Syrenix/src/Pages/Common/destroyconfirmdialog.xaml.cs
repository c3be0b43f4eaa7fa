/*
 * A confirmation dialog shown in the dialog host named MainDialogHost. Cancelling only hides that
 * host, while exiting calls ActualClose on the MainWindow passed to the constructor.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// DestroyConfirmDialog.xaml 的交互逻辑
    /// </summary>
    public partial class DestroyConfirmDialog : Border
    {
        /// <summary>
        /// This is stored from the constructor so the exit button can close that window.
        /// </summary>
        private MainWindow mainWindow;

        public DestroyConfirmDialog(MainWindow mainWindow)
        {
            InitializeComponent();
            this.mainWindow = mainWindow;
        }

        private void BtnCancel_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnExit_OnClick(object sender, RoutedEventArgs e)
        {
            this.mainWindow.ActualClose();
        }

        private void DestroyConfirmDialog_OnLoaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
