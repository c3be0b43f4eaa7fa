/*
 * Code-behind for a Border-based page that looks up tracker records for the keyword entered on the
 * owning OrderTrackerMainPage and shows them as a list of ExchangeOrderTrackerViewModel rows.
 * RefreshData reads and checks the keyword on the UI thread, then queues the remote query as a
 * background work item. When the query finishes, it goes back through Dispatcher.Invoke to hide
 * the busy indicator and then either report a failed result or rebuild the bound
 * ExchangeOrderTrackers collection. ClearData empties that collection and runs on every Loaded
 * event, so the page stays blank until RefreshData is called.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.SDK.Future;
using Syrenix.ViewModels.MyApp.Order;

namespace Syrenix.Pages.MyApp.Order
{
    /// <summary>
    /// SaleTrackerPage.xaml 的交互逻辑
    /// </summary>
    public partial class SaleTrackerPage : Border
    {

        /// <summary>
        /// Owning page, set once in the constructor; only its DataContext is used, as the source of
        /// the search keyword.
        /// </summary>
        OrderTrackerMainPage _orderTrackerMainPage;

        public SaleTrackerPage(OrderTrackerMainPage orderTrackerMainPage)
        {
            InitializeComponent();
            _orderTrackerMainPage = orderTrackerMainPage;
        }

        public void RefreshData()
        {
            // Read here on the UI thread and captured by the closures below, so the worker never
            // reads the page's DataContext itself. If it is not a SaleTrackerViewModel,
            // dataContext is null and the later Clear throws inside the dispatched callback.
            SaleTrackerViewModel dataContext = this.DataContext as SaleTrackerViewModel;

            var vm = _orderTrackerMainPage.DataContext as OrderTrackerMainViewModel;
            // The keyword is captured now, so edits made while the query runs do not affect it.
            // The main page's DataContext must be an OrderTrackerMainViewModel, or vm is null and
            // this line throws.
            string keyword = vm.Keyword;

            // A null, empty or whitespace-only keyword stops here with an error toast, before any
            // busy indicator is shown or query is queued.
            if (string.IsNullOrWhiteSpace(keyword))
            {
                Growl.Error("订单编号不能为空!", 3);
                return;
            }

            BusyIndicator.Show(null, null);
            // The remote call runs off the UI thread; each UI change afterwards goes through
            // Dispatcher.Invoke, which blocks this worker until the UI thread has run the
            // callback.
            FutureUtils.QueueWorkItem(() =>
            {
                var exchangeOrderTrackerData = GBiz.ExchangeOrderRecordService.GetAllByPage(2, keyword);
                // Hidden before Flag is checked, so the indicator is closed on both the failure
                // path and the success path.
                Dispatcher.Invoke(() =>
                {
                    //关闭忙碌指示器
                    BusyIndicator.Hide(null);
                });
                // On failure the result goes to UIHelper.HandleRemoteResult on the UI thread, and
                // the rows already shown stay as they were.
                if (!exchangeOrderTrackerData.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        return UIHelper.HandleRemoteResult(exchangeOrderTrackerData);
                    });
                    return;
                }
                var exchangeOrderTrackerList = exchangeOrderTrackerData.Data;

                Dispatcher.Invoke(() =>
                {
                    // Cleared first, so a successful call with null Data or an empty list leaves
                    // the page empty instead of showing earlier rows.
                    dataContext.ExchangeOrderTrackers.Clear();
                    if (exchangeOrderTrackerList != null)
                    {
                        // index counts from 1. With three records, the first gets FirstIndex true,
                        // the third gets LastIndex true and the middle one gets neither; a single
                        // record gets both.
                        int index = 0;
                        foreach (var item in exchangeOrderTrackerList)
                        {
                            index++;
                            ExchangeOrderTrackerViewModel exchangeOrderTrackerViewModel = new ExchangeOrderTrackerViewModel();
                            exchangeOrderTrackerViewModel.FirstIndex = index == 1;
                            exchangeOrderTrackerViewModel.LastIndex = exchangeOrderTrackerList.Count == index;
                            exchangeOrderTrackerViewModel.Id = item.Id;
                            exchangeOrderTrackerViewModel.Sn = item.Sn;
                            exchangeOrderTrackerViewModel.DataTemplateId = item.DataTemplateId;
                            exchangeOrderTrackerViewModel.OrderId = item.OrderId;
                            exchangeOrderTrackerViewModel.ActionMode = item.ActionMode;
                            exchangeOrderTrackerViewModel.Description = item.Description;
                            exchangeOrderTrackerViewModel.TraderId = item.TraderId;
                            exchangeOrderTrackerViewModel.TraderName = item.TraderName;
                            exchangeOrderTrackerViewModel.TraderPhone = item.TraderPhone;
                            exchangeOrderTrackerViewModel.ProductId = item.ProductId;
                            exchangeOrderTrackerViewModel.ProductName = item.ProductName;
                            exchangeOrderTrackerViewModel.AccountId = item.AccountId;
                            exchangeOrderTrackerViewModel.AccountName = item.AccountName;
                            // Convert.ToDateTime turns a null value into DateTime.MinValue; the
                            // same holds for AddTime below.
                            exchangeOrderTrackerViewModel.OrderTime = Convert.ToDateTime(item.OrderTime);
                            exchangeOrderTrackerViewModel.ShipperId = item.ShipperId;
                            exchangeOrderTrackerViewModel.ShipperName = item.ShipperName;
                            exchangeOrderTrackerViewModel.WorkerId = item.WorkerId;
                            exchangeOrderTrackerViewModel.WorkerName = item.WorkerName;
                            exchangeOrderTrackerViewModel.OrderWorkerName = item.OrderWorkerName;
                            exchangeOrderTrackerViewModel.UnitPrice = item.UnitPrice;
                            // A null PoundBottom becomes 0, and TotalVolume is defaulted the same
                            // way further down.
                            exchangeOrderTrackerViewModel.PoundBottom = item.PoundBottom ?? 0;
                            exchangeOrderTrackerViewModel.RoughVolume = item.RoughVolume;
                            exchangeOrderTrackerViewModel.TareVolume = item.TareVolume;
                            exchangeOrderTrackerViewModel.NetVolume = item.NetVolume;
                            // Derived from NetVolume through CalcUtils.KgToShiJin rather than
                            // copied from the record.
                            exchangeOrderTrackerViewModel.JinWeight = CalcUtils.KgToShiJin(item.NetVolume);
                            exchangeOrderTrackerViewModel.AddTime = Convert.ToDateTime(item.AddTime);
                            exchangeOrderTrackerViewModel.TotalVolume = item.TotalVolume ?? 0;
                            exchangeOrderTrackerViewModel.TotalPrice = item.TotalPrice;
                            // Computed from the already defaulted TotalVolume, so a null total
                            // gives CalcUtils.Ton(0).
                            exchangeOrderTrackerViewModel.TotalTonnage = CalcUtils.Ton(exchangeOrderTrackerViewModel.TotalVolume);
                            // The Changed flags are copied straight from the record without any
                            // processing.
                            exchangeOrderTrackerViewModel.TraderPhoneChanged = item.TraderPhoneChanged;
                            exchangeOrderTrackerViewModel.TraderNameChanged = item.TraderNameChanged;
                            exchangeOrderTrackerViewModel.OrderTimeChanged = item.OrderTimeChanged;
                            exchangeOrderTrackerViewModel.AccountNameChanged = item.AccountNameChanged;
                            exchangeOrderTrackerViewModel.ProductNameChanged = item.ProductNameChanged;
                            exchangeOrderTrackerViewModel.ShipperNameChanged = item.ShipperNameChanged;
                            exchangeOrderTrackerViewModel.UnitPriceChanged = item.UnitPriceChanged;
                            exchangeOrderTrackerViewModel.RoughVolumeChanged = item.RoughVolumeChanged;
                            exchangeOrderTrackerViewModel.TareVolumeChanged = item.TareVolumeChanged;
                            exchangeOrderTrackerViewModel.NetVolumeChanged = item.NetVolumeChanged;
                            exchangeOrderTrackerViewModel.PoundBottomChanged = item.PoundBottomChanged;
                            exchangeOrderTrackerViewModel.TotalVolumeChanged = item.TotalVolumeChanged;
                            exchangeOrderTrackerViewModel.TotalPriceChanged = item.TotalPriceChanged;
                            exchangeOrderTrackerViewModel.DescriptionChanged = item.DescriptionChanged;
                            dataContext.ExchangeOrderTrackers.Add(exchangeOrderTrackerViewModel);
                        }
                    }
                });
            }, WorkItemPriority.Normal);
        }

        private void SaleTrackerPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Each load empties the list, so a page that is shown again starts blank until
            // RefreshData runs.
            ClearData();
        }

        /// <summary>
        /// Needs DataContext to be a SaleTrackerViewModel; otherwise the as cast yields null and
        /// Clear throws.
        /// </summary>
        public void ClearData()
        {
            (this.DataContext as SaleTrackerViewModel).ExchangeOrderTrackers.Clear();
        }
    }
}
