/*
 * Handles the stock check dialog's two buttons; the delete button and the close button do the same
 * thing, hiding the MainDialogHost dialog with no other action.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Manage.Stock
{
    /// <summary>
    /// StockCheckOneDialog.xaml 的交互逻辑
    /// </summary>
    public partial class StockCheckOneDialog : Border
    {
        public StockCheckOneDialog()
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
