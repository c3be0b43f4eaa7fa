/*
 * Code-behind for a dialog whose two button handlers, including the one named for deleting, both
 * only hide the content of the dialog host named "MainDialogHost", which closes the dialog and
 * does nothing else.
 */
using System.Windows;

namespace Syrenix.Pages.Manage.Shipper
{
    /// <summary>
    /// ShipperCheckOneDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ShipperCheckOneDialog
    {
        public ShipperCheckOneDialog()
        {
            InitializeComponent();
        }

        private void BtnDeleteFarmer_Click(object sender, RoutedEventArgs e)
        {
            Skin.Windows.Controls.DialogHost.Hide("MainDialogHost");
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            Skin.Windows.Controls.DialogHost.Hide("MainDialogHost");
        }
    }
}
