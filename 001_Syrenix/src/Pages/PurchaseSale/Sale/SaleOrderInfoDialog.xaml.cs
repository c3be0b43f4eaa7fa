/*
 * Shows one sale order's details in a dialog and lets the user delete, edit, print or copy its
 * serial number. LoadOrder clears the SaleOrderInfoViewModel in DataContext, fetches the order on
 * a worker item and copies the result into the view model on the UI thread through
 * Dispatcher.Invoke. Delete and edit do not act on the order here: they pass OrderId back to the
 * page or dialog stored in own, which must be one of five known types. Printing builds a print
 * object from the view model, so it reflects whatever LoadOrder last filled in.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Pages.Manage.Account;
using Syrenix.Pages.PurchaseSale.Remain;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.PurchaseSale.Sale;
using Action = Syrenix.SDK.Future.Action;

namespace Syrenix.Pages.PurchaseSale.Sale
{
    public partial class SaleOrderInfoDialog
    {
        /// <summary>
        /// The page or dialog that opened this one; delete and edit are routed back to it by
        /// runtime type checks, and an owner of any other type makes those buttons do nothing after
        /// the permission check.
        /// </summary>
        private readonly object own;

        public SaleOrderInfoDialog(object own)
        {
            this.own = own;
            InitializeComponent();
        }

        /// <summary>
        /// Requires DataContext to be a SaleOrderInfoViewModel, otherwise svm is null and the first
        /// call throws. Returns at once; the fields fill in later on the UI thread.
        /// </summary>
        public void LoadOrder(string orderId)
        {
            var svm = DataContext as SaleOrderInfoViewModel;
            // Reset comes before setting OrderId so values from a previously shown order do not
            // stay visible while the new one loads.
            svm.Reset();
            svm.OrderId = orderId;

            BusyIndicator.Show();
            // The service call runs off the UI thread, so every view model or control change
            // inside the work item goes through Dispatcher.Invoke.
            FutureUtils.QueueWorkItem(
                new Action(
                    () =>
                    {
                        var bizVo = GBiz.ExchangeSaleOrderService.GetOrderDetail(orderId);
                        // The indicator is hidden before Flag is checked, so it goes away on both
                        // success and failure.
                        Dispatcher.Invoke(() => { BusyIndicator.Hide(); });

                        if (!bizVo.Flag)
                        {
                            // On failure the remote result is handed to UIHelper for display and
                            // the view model keeps only the OrderId set before the call.
                            Dispatcher.Invoke(
                                () => { return UIHelper.HandleRemoteResult(bizVo); }
                            );
                            return;
                        }
                        var orderVo = bizVo.Data;

                        Dispatcher.Invoke(() =>
                                          {
                                              // OrderId is replaced by the Id the service
                                              // returned, so later delete, edit and print use the
                                              // server's value.
                                              svm.OrderId = orderVo.Id;
                                              svm.OrderSn = orderVo.Sn;
                                              svm.ProductId = orderVo.ProductId;
                                              svm.ProductName = orderVo.ProductName;
                                              svm.AccountId = orderVo.AccountId;
                                              svm.AccountName = orderVo.AccountName;
                                              svm.ShipperId = orderVo.ShipperId;
                                              svm.ShipperName = orderVo.ShipperName;
                                              svm.WorkerName = orderVo.WorkerName;
                                              svm.BuyerName = orderVo.BuyerName;
                                              svm.BuyerPhone = orderVo.BuyerPhone;
                                              svm.BuyerId = orderVo.BuyerId;
                                              // Null modes become the default value of their
                                              // underlying type rather than staying null in the
                                              // view model.
                                              svm.ClearingMoneyMode = orderVo.ClearingMoneyMode.GetValueOrDefault();
                                              svm.ClearingVolumeMode = orderVo.ClearingVolumeMode.GetValueOrDefault();
                                              svm.OrderTime = orderVo.OrderTime;
                                              svm.Remark = orderVo.Remark;
                                              svm.UnitPrice = orderVo.UnitPrice;
                                              svm.PoundBottom = orderVo.PoundBottom;
                                              svm.RoughVolume = orderVo.RoughVolume;
                                              svm.TareVolume = orderVo.TareVolume;
                                              svm.NetVolume = orderVo.NetVolume;
                                              svm.JinWeight = orderVo.TotalVolume;
                                              svm.TotalVolume = orderVo.TotalVolume;
                                              svm.TotalTonnage = orderVo.TotalTonnage;
                                              svm.TotalPrice = orderVo.TotalPrice;
                                              svm.PoundBottomStatus = orderVo.PoundBottomStatus;
                                          });
                    }
                ), WorkItemPriority.Normal
            );
        }

        /// <summary>
        /// Nothing happens unless the user holds the delete permission. The owner shows its own
        /// confirmation; this dialog closes only when that callback reports success.
        /// </summary>
        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("purchaserSale:sale:delete"))
            {
                return;
            }
            var svm = DataContext as SaleOrderInfoViewModel;

            if (own is SaleOrderMainPage)
            {
                var page = own as SaleOrderMainPage;
                page.ShowDeleteDialog(
                    svm.OrderId,
                    (orderId, result) =>
                    {
                        // When result is false, for example a cancelled or failed delete, this
                        // dialog stays open on the same order.
                        if (result)
                        {
                            DialogHost.Hide("MainDialogHost");
                        }
                    }
                );
                return;
            }

            // The remain-style owners take an explicit OrderType.SALE, since their delete dialog
            // is shared with other order kinds.
            if (own is RemainShipperExOrderDialog)
            {
                var page = own as RemainShipperExOrderDialog;
                page.ShowDeleteDialog(
                    svm.OrderId, OrderType.SALE,
                    (orderId, result) =>
                    {
                        if (result)
                        {
                            DialogHost.Hide("MainDialogHost");
                        }
                    }
                );
                return;
            }
            if (own is RemainProductExOrderDialog)
            {
                var page = own as RemainProductExOrderDialog;
                page.ShowDeleteDialog(
                    svm.OrderId,
                    OrderType.SALE,
                    (orderId, result) =>
                    {
                        if (result)
                        {
                            DialogHost.Hide("MainDialogHost");
                        }
                    }
                );
                return;
            }
            if (own is RemainOrderPage)
            {
                var page = own as RemainOrderPage;
                page.ShowDeleteDialog(
                    svm.OrderId,
                    OrderType.SALE,
                    (orderId, result) =>
                    {
                        if (result)
                        {
                            DialogHost.Hide("MainDialogHost");
                        }
                    }
                );
                return;
            }

            // This owner exposes a sale-specific method, so no order type is passed.
            if (own is AccountOrderRecordDialog)
            {
                var page = own as AccountOrderRecordDialog;
                page.ShowSaleDeleteDialog(
                    svm.OrderId,
                    (orderId, result) =>
                    {
                        if (result)
                        {
                            DialogHost.Hide("MainDialogHost");
                        }
                    }
                );
            }
        }

        /// <summary>
        /// Needs the update permission. Unlike delete, this dialog is hidden before the owner is
        /// checked, so the owner's edit dialog can take the shared MainDialogHost; with an unknown
        /// owner the dialog still closes and no editor opens.
        /// </summary>
        private void BtnEdit_Click(object sender, RoutedEventArgs e)
        {
            if (!UI.CheckPerms("purchaserSale:sale:update"))
            {
                return;
            }

            var svm = DataContext as SaleOrderInfoViewModel;
            DialogHost.Hide("MainDialogHost");

            if (own is SaleOrderMainPage)
            {
                var page = own as SaleOrderMainPage;
                page.ShowEditDetailDialog(svm.OrderId);
                return;
            }


            if (own is RemainShipperExOrderDialog)
            {
                var page = own as RemainShipperExOrderDialog;
                page.ShowEditDetailDialog(svm.OrderId, OrderType.SALE);
                return;
            }
            if (own is RemainProductExOrderDialog)
            {
                var page = own as RemainProductExOrderDialog;
                page.ShowEditDetailDialog(svm.OrderId, OrderType.SALE);
                return;
            }
            if (own is RemainOrderPage)
            {
                var page = own as RemainOrderPage;
                page.ShowEditDetailDialog(svm.OrderId, OrderType.SALE);
                return;
            }
            if (own is AccountOrderRecordDialog)
            {
                var page = own as AccountOrderRecordDialog;
                page.ShowSaleEditDetailDialog(svm.OrderId);
            }
        }

        /// <summary>
        /// Copies the loaded view model fields into a print object on the UI thread, then sends it
        /// from a worker item so the UI is not blocked; nothing is shown on success.
        /// </summary>
        private void BtnPrint_OnClick(object sender, RoutedEventArgs e)
        {
            var svm = DataContext as SaleOrderInfoViewModel;
            var exchangeSaleOrderPrintVo = new ExchangeSaleOrderPrintVo();
            exchangeSaleOrderPrintVo.BuyerName = svm.BuyerName;
            exchangeSaleOrderPrintVo.BuyerPhone = svm.BuyerPhone;

            exchangeSaleOrderPrintVo.ProductName = svm.ProductName;
            exchangeSaleOrderPrintVo.Sn = svm.OrderSn;
            // OrderTime is converted with Convert.ToDateTime and formatted as a 24-hour timestamp
            // with seconds.
            exchangeSaleOrderPrintVo.OrderTime = DateUtils.Format(Convert.ToDateTime(svm.OrderTime), "yyyy-MM-dd HH:mm:ss");
            exchangeSaleOrderPrintVo.UnitPrice = svm.UnitPrice;
            exchangeSaleOrderPrintVo.PoundBottom = svm.PoundBottom;
            // Rough and tare weights are nullable in the view model and print as zero when unset.
            exchangeSaleOrderPrintVo.RoughVolume = svm.RoughVolume.GetValueOrDefault();
            exchangeSaleOrderPrintVo.TareVolume = svm.TareVolume.GetValueOrDefault();
            exchangeSaleOrderPrintVo.NetVolume = svm.NetVolume;
            exchangeSaleOrderPrintVo.TotalPrice = svm.TotalPrice;
            // The printed TotalVolume is computed here as twice NetVolume instead of taken from
            // svm.TotalVolume; a NetVolume of 150 prints a TotalVolume of 300.
            exchangeSaleOrderPrintVo.TotalVolume = svm.NetVolume * 2;
            exchangeSaleOrderPrintVo.PoundBottomStatus = svm.PoundBottomStatus;
            exchangeSaleOrderPrintVo.Remark = svm.Remark;
            FutureUtils.QueueWorkItem(
                new Action(
                    () =>
                    {
                        var vo = GBiz.ExchangeSaleOrderService.PrintOrder(exchangeSaleOrderPrintVo);
                        // Only failures are reported, through UIHelper on the UI thread.
                        if (!vo.Flag)
                        {
                            Dispatcher.Invoke(
                                () => { return UIHelper.HandleRemoteResult(vo); }
                            );
                        }
                    }
                ), WorkItemPriority.Normal
            );
        }

        private void SaleOrderInfoDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnCopySn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Clipboard access can throw, for instance while another process holds the
                // clipboard, so any exception becomes an error toast showing its message.
                Clipboard.SetDataObject(
                    (DataContext as SaleOrderInfoViewModel).OrderSn
                );
            }
            catch (Exception ex)
            {
                Growl.Error("复制失败,原因：" + ex.Message);
                return;
            }
            // Reached only when the copy did not throw, since the catch block returns first.
            Growl.Success("复制成功");
        }
    }
}
