/*
 * Lets the user confirm deleting sale data for an order. LoadOrder stores the order and item ids
 * on the view model held as DataContext. Confirming opens the main page's delete dialog for that
 * order id and passes a callback. Through that callback the delete dialog reports back, and this
 * dialog closes itself only when deletion succeeded.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.PurchaseSale.Sale;

namespace Syrenix.Pages.PurchaseSale.Sale {
    public partial class SaleOrderConfirmDeleteDataDialog : Border {
        private readonly SaleOrderMainPage saleOrderMainPage;

        public SaleOrderConfirmDeleteDataDialog(SaleOrderMainPage saleOrderMainPage) {
            this.saleOrderMainPage = saleOrderMainPage;
            InitializeComponent();
        }

        /// <summary>
        /// The DataContext must already be a SaleOrderConfirmDeleteDataViewModel; with any other
        /// value the as-cast yields null and the assignments throw.
        /// </summary>
        public void LoadOrder(string orderId, string orderItemId) {
            var saleOrderConfirmDeleteDataViewModel = this.DataContext as SaleOrderConfirmDeleteDataViewModel;
            saleOrderConfirmDeleteDataViewModel.OrderId = orderId;
            saleOrderConfirmDeleteDataViewModel.OrderItemId = orderItemId;
        }

        /// <summary>
        /// Whatever the radio button state, the stored order id goes to the main page's delete
        /// dialog with DeleteConfirmOrderAction as its result callback.
        /// </summary>
        private void BtnConfirm_Click(object sender, RoutedEventArgs e) {
            var saleOrderConfirmDeleteDataViewModel = this.DataContext as SaleOrderConfirmDeleteDataViewModel;
            if (this.RioBtnDeleteOrder.IsChecked != null) {
                if (this.RioBtnDeleteOrder.IsChecked.Value) {
                    this.saleOrderMainPage.ShowDeleteDialog(saleOrderConfirmDeleteDataViewModel.OrderId,
                        this.DeleteConfirmOrderAction);
                } else {
                    this.saleOrderMainPage.ShowDeleteDialog(saleOrderConfirmDeleteDataViewModel.OrderId,
                        this.DeleteConfirmOrderAction);
                }
            } else {
                this.saleOrderMainPage.ShowDeleteDialog(saleOrderConfirmDeleteDataViewModel.OrderId,
                    this.DeleteConfirmOrderAction);
            }
        }

        /// <summary>
        /// Receives the delete outcome; on false nothing happens, so after a failed delete this
        /// dialog stays open for another try or for closing.
        /// </summary>
        private void DeleteConfirmOrderAction(string orderId, bool result) {
            if (result) {
                DialogHost.Hide("MainDialogHost");
            }
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e) {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
