/*
 * Confirms cancelling a stock-out order: confirm hides the host's dialog and has the order info
 * dialog that opened this one cancel its order; close only hides.
 */
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Stock
{
    /// <summary>
    /// StockOutCancelConfirmDialog.xaml 的交互逻辑
    /// </summary>
    public partial class StockOutCancelConfirmDialog : Border
    {
        private StockOutOrderInfoDialog stockOutOrderInfoDialog;

        /// <summary>
        /// The info dialog passed in is the one whose order is cancelled on confirm.
        /// </summary>
        public StockOutCancelConfirmDialog(StockOutOrderInfoDialog stockOutOrderInfoDialog)
        {
            InitializeComponent();
            this.stockOutOrderInfoDialog = stockOutOrderInfoDialog;
        }

        private void BtnConfirm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            stockOutOrderInfoDialog.CancelStockOutOrder();
        }

        private void BtnClose_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
