/*
 * Deletes one collect order from a confirmation dialog and then notifies whoever opened it.
 * LoadOrder must run first, because it stores the order id on the view model that the delete
 * button reads. The removal runs on a queued work item, and its result is handed back to the UI
 * thread. On success the dialog closes, the callback gets true and the opener is refreshed. On
 * failure the remote result is shown and the callback gets false.
 */
using System;
using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.Pages.Manage.Account;
using Syrenix.Pages.PurchaseSale.Remain;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.PurchaseSale.Collect;

namespace Syrenix.Pages.PurchaseSale.Collect {
    public partial class CollectOrderDeleteDialog {
        /// <summary>
        /// The page or dialog that opened this one. After a successful delete it is refreshed only
        /// if it is one of the five types checked below.
        /// </summary>
        private readonly object own;
        /// <summary>
        /// Gets the order id and whether the removal succeeded. It may be left null.
        /// </summary>
        public System.Action<string, bool> OnPostDeleteAction;

        public CollectOrderDeleteDialog(object own) {
            this.own = own;
            this.InitializeComponent();
        }

        /// <summary>
        /// Assumes the DataContext is a CollectOrderDeleteViewModel. Any other context throws a
        /// null reference here.
        /// </summary>
        public void LoadOrder(string orderId) {
            (base.DataContext as CollectOrderDeleteViewModel).OrderId = orderId;
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e) {
            CollectOrderDeleteViewModel vm = base.DataContext as CollectOrderDeleteViewModel;
            // Runs the remote call off the UI thread, so each later UI update goes back through
            // Dispatcher.Invoke.
            FutureUtils.QueueWorkItem(
                new Syrenix.SDK.Future.Action(() => {
                    var result = GBiz.ExchangeCollectOrderService.RemoveCollectOrder(vm.OrderId);
                    if (result.Flag) {
                        this.Dispatcher.Invoke((System.Action)(() => {
                            Growl.Success("删除成功");
                            DialogHost.Hide("MainDialogHost");
                            if (this.OnPostDeleteAction != null) {
                                this.OnPostDeleteAction(vm.OrderId, true);
                            }

                            if (this.own is CollectOrderMainPage) {
                                ((CollectOrderMainPage)this.own).RefreshData();
                            } else if (this.own is RemainShipperExOrderDialog) {
                                ((RemainShipperExOrderDialog)this.own).RefreshData();
                            } else if (this.own is RemainProductExOrderDialog) {
                                ((RemainProductExOrderDialog)this.own).RefreshData();
                            } else if (this.own is RemainOrderPage) {
                                ((RemainOrderPage)this.own).RefreshData();
                            } else if (this.own is AccountOrderRecordDialog) {
                                ((AccountOrderRecordDialog)this.own).RefreshData();
                            }
                        }));
                    } else {
                        // On failure the dialog is not hidden, so the user can retry or close it.
                        this.Dispatcher.Invoke((System.Action)(() => {
                            UIHelper.HandleRemoteResult(result);
                            if (this.OnPostDeleteAction != null) {
                                this.OnPostDeleteAction(vm.OrderId, false);
                            }
                        }));
                    }
                }),
                WorkItemPriority.Normal
            );
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e) {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
