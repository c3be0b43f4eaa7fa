/*
 * Dialog that asks whether to delete a whole collect order or only one of its items, then hands
 * that choice to the main page's delete dialog. LoadOrder must be called first to put both ids on
 * the view model, and this dialog stays open until the main page reports a successful delete
 * through the callback.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.ViewModels.PurchaseSale.Collect;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.PurchaseSale.Collect
{
    public partial class CollectOrderConfirmDeleteDataDialog : Border
    {
        private readonly CollectOrderMainPage collectOrderMainPage;

        public CollectOrderConfirmDeleteDataDialog(CollectOrderMainPage collectOrderMainPage)
        {
            this.collectOrderMainPage = collectOrderMainPage;
            InitializeComponent();
        }

        /// <summary>
        /// Expects DataContext to already be a CollectOrderConfirmDeleteDataViewModel; the ids wait
        /// there until BtnConfirm reads them.
        /// </summary>
        public void LoadOrder(string orderId, string orderItemId)
        {
            var collectOrderConfirmDeleteDataViewModel = this.DataContext as CollectOrderConfirmDeleteDataViewModel;
            collectOrderConfirmDeleteDataViewModel.OrderId = orderId;
            collectOrderConfirmDeleteDataViewModel.OrderItemId = orderItemId;
        }

        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            var collectOrderConfirmDeleteDataViewModel = this.DataContext as CollectOrderConfirmDeleteDataViewModel;
            // IsChecked is a nullable bool, so an undetermined state counts as unchecked; when
            // checked, a null item id is passed so the whole order is targeted.
            if (this.RioBtnDeleteOrder.IsChecked != null && this.RioBtnDeleteOrder.IsChecked.Value)
            {
                this.collectOrderMainPage.ShowDeleteDialog(collectOrderConfirmDeleteDataViewModel.OrderId, null,
                    this.DeleteConfirmOrderAction);
            }
            else
            {
                this.collectOrderMainPage.ShowDeleteDialog(collectOrderConfirmDeleteDataViewModel.OrderId,
                    collectOrderConfirmDeleteDataViewModel.OrderItemId, this.DeleteConfirmOrderAction);
            }
        }

        /// <summary>
        /// Callback from the main page's delete dialog; a false result leaves this dialog open.
        /// </summary>
        private void DeleteConfirmOrderAction(string orderId, bool result)
        {
            if (result)
            {
                DialogHost.Hide("MainDialogHost");
            }
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
