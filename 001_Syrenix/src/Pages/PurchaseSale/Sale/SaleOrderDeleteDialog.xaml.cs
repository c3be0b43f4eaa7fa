/*
 * Deletes a sale order on a worker thread and then updates the screen that opened the dialog.
 * LoadOrder puts the order id on the view model in DataContext. The delete button sends that id to
 * the remote service and reports the outcome on the UI thread through OnPostDeleteAction. On
 * success it also hides the main dialog host and refreshes the owner. The owner is held as object
 * and matched against five known page and dialog types.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Pages.PurchaseSale.Remain;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.PurchaseSale.Sale;

namespace Syrenix.Pages.PurchaseSale.Sale {
    public partial class SaleOrderDeleteDialog : Border {
        private readonly object own;
        /// <summary>
        /// Optional callback taking the order id and whether removal succeeded; it is invoked on
        /// the UI thread after both failure and success.
        /// </summary>
        public Action<string, bool> OnPostDeleteAction;

        public SaleOrderDeleteDialog(object own) {
            this.own = own;
            InitializeComponent();
        }

        public void LoadOrder(string orderId) {
            var saleOrderDeleteViewModel = this.DataContext as SaleOrderDeleteViewModel;
            saleOrderDeleteViewModel.OrderId = orderId;
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e) {
            var saleOrderDeleteViewModel = this.DataContext as SaleOrderDeleteViewModel;
            // The remote removal runs off the UI thread; every UI step, including the callback, is
            // marshalled back through Dispatcher.Invoke.
            FutureUtils.QueueWorkItem(() => {
                var bizVo = GBiz.ExchangeSaleOrderService.RemoveSaleOrder(saleOrderDeleteViewModel.OrderId);
                // On failure the error is shown and the callback gets false, but the dialog is not
                // hidden.
                if (!bizVo.Flag) {
                    this.Dispatcher.Invoke(() => {
                        UIHelper.HandleRemoteResult(bizVo);
                        if (this.OnPostDeleteAction != null) {
                            this.OnPostDeleteAction(saleOrderDeleteViewModel.OrderId, false);
                        }
                    });
                    return;
                }
                // On success the dialog is hidden first, then the callback runs with true, and
                // only after that is the owner refreshed.
                this.Dispatcher.Invoke(() => {
                    Growl.Success("删除成功");
                    DialogHost.Hide("MainDialogHost");
                    if (this.OnPostDeleteAction != null) {
                        this.OnPostDeleteAction(saleOrderDeleteViewModel.OrderId, true);
                    }
                    // Each known owner type is tried in order and the first match is refreshed,
                    // then the action returns; an owner of any other type gets no refresh.
                    var saleOrderMainPage = this.own as SaleOrderMainPage;
                    if (saleOrderMainPage != null) {
                        saleOrderMainPage.RefreshData();
                        return;
                    }
                    var remainShipperExOrderDialog = this.own as RemainShipperExOrderDialog;
                    if (remainShipperExOrderDialog != null) {
                        remainShipperExOrderDialog.RefreshData();
                        return;
                    }
                    var remainProductExOrderDialog = this.own as RemainProductExOrderDialog;
                    if (remainProductExOrderDialog != null) {
                        remainProductExOrderDialog.RefreshData();
                        return;
                    }
                    var remainOrderPage = this.own as RemainOrderPage;
                    if (remainOrderPage != null) {
                        remainOrderPage.RefreshData();
                        return;
                    }
                    var accountOrderRecordDialog = this.own as Manage.Account.AccountOrderRecordDialog;
                    if (accountOrderRecordDialog != null) {
                        accountOrderRecordDialog.RefreshData();
                    }
                });
            });
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e) {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
