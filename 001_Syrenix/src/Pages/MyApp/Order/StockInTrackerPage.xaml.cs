/*
 * Code-behind for a Border-based page that fetches stock order tracker records, with their nested
 * item lists, for the keyword entered on the owning OrderTrackerMainPage. RefreshData validates
 * the keyword on the UI thread and runs GBiz.StockOrderRecordService.GetAllByPage on a background
 * work item. It then uses Dispatcher.Invoke to hide the busy indicator and either hand a failed
 * result to UIHelper or rebuild StockOrderTrackers. Each new StockOrderTrackerViewModel has its
 * StockOrderItemList filled with StockOrderTrackerItemViewModel children. ClearData empties the
 * list and runs on every Loaded event.
 */
using System;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.SDK.Future;
using Syrenix.ViewModels.MyApp.Order;
using System.Windows;

namespace Syrenix.Pages.MyApp.Order
{
    /// <summary>
    /// StockInTrackerPage.xaml 的交互逻辑
    /// </summary>
    public partial class StockInTrackerPage : Border
    {
        /// <summary>
        /// Owning page, assigned once in the constructor and used only to reach its view model's
        /// Keyword.
        /// </summary>
        OrderTrackerMainPage _orderTrackerMainPage;

        public StockInTrackerPage(OrderTrackerMainPage orderTrackerMainPage)
        {
            InitializeComponent();
            _orderTrackerMainPage = orderTrackerMainPage;
        }

        private void StockInTrackerPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Every load drops earlier results, so a page that is shown again starts with an empty
            // list.
            ClearData();
        }

        public void RefreshData()
        {
            // Taken on the UI thread before queueing and captured by the callbacks. If DataContext
            // is not a StockInTrackerViewModel, this is null and the later Clear throws on the UI
            // thread.
            StockInTrackerViewModel dataContext = this.DataContext as StockInTrackerViewModel;

            var vm = _orderTrackerMainPage.DataContext as OrderTrackerMainViewModel;
            // Read once at call time, so typing during the query does not change what is searched.
            // A main page whose DataContext is not an OrderTrackerMainViewModel makes vm null and
            // throws here.
            string keyword = vm.Keyword;

            // Whitespace-only, empty or null keywords are rejected with an error toast before the
            // busy indicator appears.
            if (string.IsNullOrWhiteSpace(keyword))
            {
                Growl.Error("订单编号不能为空!", 3);
                return;
            }

            BusyIndicator.Show(null, null);
            // Only the remote call runs on the worker; the busy indicator and the bound collection
            // are touched through Dispatcher.Invoke, which waits for the UI thread to finish each
            // callback.
            FutureUtils.QueueWorkItem(() =>
            {
                // Passes 1 as the first argument; StockOutTrackerPage issues the same call with 2.
                var stockOrderTrackerData = GBiz.StockOrderRecordService.GetAllByPage(1, keyword);
                // Closed before Flag is tested, so both the failure and the success path leave the
                // indicator hidden.
                Dispatcher.Invoke(() =>
                {
                    //关闭忙碌指示器
                    BusyIndicator.Hide(null);
                });
                // A failed result is passed to UIHelper.HandleRemoteResult on the UI thread, and
                // the current list is not cleared.
                if (!stockOrderTrackerData.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        return UIHelper.HandleRemoteResult(stockOrderTrackerData);
                    });
                    return;
                }
                var stockOrderTrackerList = stockOrderTrackerData.Data;

                Dispatcher.Invoke(() =>
                {
                    // Emptied even when Data is null, so a successful call with no records shows
                    // an empty page rather than the previous order.
                    dataContext.StockOrderTrackers.Clear();
                    if (stockOrderTrackerList != null)
                    {
                        // Position counter starting at 1. With two records, the first has
                        // FirstIndex true and the second has LastIndex true; a lone record has
                        // both set.
                        int index = 0;
                        foreach (var item in stockOrderTrackerList)
                        {
                            index++;
                            StockOrderTrackerViewModel stockOrderTrackerViewModel = new StockOrderTrackerViewModel();
                            stockOrderTrackerViewModel.FirstIndex = index == 1;
                            stockOrderTrackerViewModel.LastIndex = stockOrderTrackerList.Count == index;
                            stockOrderTrackerViewModel.Id = item.Id;
                            stockOrderTrackerViewModel.Sn = item.Sn;
                            stockOrderTrackerViewModel.DataTemplateId = item.DataTemplateId;
                            stockOrderTrackerViewModel.OrderId = item.OrderId;
                            stockOrderTrackerViewModel.OrderType = item.OrderType;
                            stockOrderTrackerViewModel.ActionMode = item.ActionMode;
                            stockOrderTrackerViewModel.Remark = item.Remark;
                            stockOrderTrackerViewModel.StockId = item.StockId;
                            stockOrderTrackerViewModel.StockName = item.StockName;
                            stockOrderTrackerViewModel.StockCustomerId = item.StockCustomerId;
                            stockOrderTrackerViewModel.StockCustomerName = item.StockCustomerName;
                            stockOrderTrackerViewModel.StockCustomerPhone = item.StockCustomerPhone;
                            stockOrderTrackerViewModel.AccountId = item.AccountId;
                            stockOrderTrackerViewModel.AccountName = item.AccountName;
                            // A null OrderTime or AddTime becomes DateTime.MinValue through
                            // Convert.ToDateTime.
                            stockOrderTrackerViewModel.OrderTime = Convert.ToDateTime(item.OrderTime);
                            stockOrderTrackerViewModel.WorkerId = item.WorkerId;
                            stockOrderTrackerViewModel.WorkerName = item.WorkerName;
                            stockOrderTrackerViewModel.OrderWorkerName = item.OrderWorkerName;
                            stockOrderTrackerViewModel.AddTime = Convert.ToDateTime(item.AddTime);
                            stockOrderTrackerViewModel.OtherPrice = item.OtherPrice;
                            stockOrderTrackerViewModel.TotalProductCount = item.TotalProductCount;
                            // Copied as-is; unlike the sale page, no null defaulting or tonnage
                            // conversion happens here.
                            stockOrderTrackerViewModel.TotalVolume = item.TotalVolume;
                            stockOrderTrackerViewModel.TotalAmount = item.TotalAmount;
                            stockOrderTrackerViewModel.TotalProductCountChanged = item.TotalProductCountChanged;
                            stockOrderTrackerViewModel.TotalAmountChanged = item.TotalAmountChanged;
                            stockOrderTrackerViewModel.TotalVolumeChanged = item.TotalVolumeChanged;
                            stockOrderTrackerViewModel.OrderTimeChanged = item.OrderTimeChanged;
                            stockOrderTrackerViewModel.AccountNameChanged = item.AccountNameChanged;
                            stockOrderTrackerViewModel.StockCustomerPhoneChanged = item.StockCustomerPhoneChanged;
                            stockOrderTrackerViewModel.StockNameChanged = item.StockNameChanged;
                            stockOrderTrackerViewModel.StockCustomerNameChanged = item.StockCustomerNameChanged;
                            // Child items are copied only when the list is non-null and non-empty;
                            // otherwise StockOrderItemList keeps whatever the new view model
                            // starts with.
                            var stockOrderItemTrackerList = item.StockOrderItemList;
                            if (stockOrderItemTrackerList != null && stockOrderItemTrackerList.Count > 0)
                            {
                                foreach (var itemEx in stockOrderItemTrackerList)
                                {
                                    StockOrderTrackerItemViewModel stockOrderTrackerItemViewModel = new StockOrderTrackerItemViewModel();
                                    stockOrderTrackerItemViewModel.Id = itemEx.Id;
                                    stockOrderTrackerItemViewModel.Sequence = itemEx.Sequence;
                                    stockOrderTrackerItemViewModel.ProductId = itemEx.ProductId;
                                    stockOrderTrackerItemViewModel.ProductName = itemEx.ProductName;
                                    stockOrderTrackerItemViewModel.SingleVolume = itemEx.SingleVolume;
                                    stockOrderTrackerItemViewModel.Volume = itemEx.Volume;
                                    stockOrderTrackerItemViewModel.Amount = itemEx.Amount;
                                    stockOrderTrackerItemViewModel.Tonnage = itemEx.Tonnage;
                                    stockOrderTrackerItemViewModel.ProductNameChanged = itemEx.ProductNameChanged;
                                    stockOrderTrackerItemViewModel.AmountChanged = itemEx.AmountChanged;
                                    stockOrderTrackerItemViewModel.VolumeChanged = itemEx.VolumeChanged;
                                    stockOrderTrackerItemViewModel.SingleVolumeChanged = itemEx.SingleVolumeChanged;
                                    stockOrderTrackerItemViewModel.TonnageChanged = itemEx.TonnageChanged;
                                    // Children are appended in the order received and get no first
                                    // or last flags.
                                    stockOrderTrackerViewModel.StockOrderItemList.Add(stockOrderTrackerItemViewModel);
                                }
                            }
                            // The parent is added only after its children are filled in, so each
                            // row appears with its full item list.
                            dataContext.StockOrderTrackers.Add(stockOrderTrackerViewModel);
                        }
                    }
                });
            }, WorkItemPriority.Normal);
        }

        /// <summary>
        /// DataContext must be a StockInTrackerViewModel, or the as cast gives null and Clear
        /// throws.
        /// </summary>
        public void ClearData()
        {
            (this.DataContext as StockInTrackerViewModel).StockOrderTrackers.Clear();
        }
    }
}
