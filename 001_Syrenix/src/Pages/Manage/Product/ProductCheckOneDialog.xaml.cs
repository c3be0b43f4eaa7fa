/*
 * Backs a dialog whose two buttons, BtnDeleteFarmer and BtnClose, each only hide the dialog in the
 * MainDialogHost host; neither reads nor changes any data.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;


namespace Syrenix.Pages.Manage.Product
{
    /// <summary>
    /// ProductCheckOneDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ProductCheckOneDialog : Border
    {
        public ProductCheckOneDialog()
        {
            InitializeComponent();
        }

        private void BtnDeleteFarmer_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }


        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
