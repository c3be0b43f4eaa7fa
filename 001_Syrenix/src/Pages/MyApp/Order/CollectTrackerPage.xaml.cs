/*
 * Loads one order's change-tracking records into the page's view model, and clears them whenever
 * the page loads. RefreshData reads the search keyword from the owning OrderTrackerMainPage's view
 * model. It then queries GBiz.ExchangeOrderRecordService in a background work item and sends every
 * UI change back through the Dispatcher. Each returned record becomes an
 * ExchangeOrderTrackerViewModel appended to ExchangeOrderTrackers, the collection that both
 * RefreshData and ClearData reset. Before either method runs, DataContext must already hold a
 * CollectTrackerViewModel and the parent page must hold an OrderTrackerMainViewModel.
 */
using System;
using System.Windows;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.SDK.Future;
using Syrenix.ViewModels.MyApp.Order;

// namespace for current class
namespace Syrenix.Pages.MyApp.Order
{
    /// <summary>
    /// CollectTrackerPage
    /// </summary>
    public partial class CollectTrackerPage
    {
        /// <summary>
        /// The parent page, supplied at construction. Its view model holds the keyword, so the two
        /// pages share that search state and this page keeps none of its own.
        /// </summary>
        private OrderTrackerMainPage _orderTrackerMainPage;

        /// <summary>
        /// construct
        /// </summary>
        /// <param name="orderTrackerMainPage"></param>
        public CollectTrackerPage(OrderTrackerMainPage orderTrackerMainPage)
        {
            // Builds the XAML-defined controls, including BusyIndicator, which RefreshData uses
            // later.
            InitializeComponent();

            _orderTrackerMainPage = orderTrackerMainPage;
        }

        /// <summary>
        /// REFRESH-DATA
        /// </summary>
        public void RefreshData()
        {
            // data
            var viewData = DataContext as CollectTrackerViewModel;
            // Both view models are captured on the UI thread before work is queued, so the
            // background lambda never reads DataContext itself. viewData is reused inside the
            // later Dispatcher callback.
            var mainDataContext = _orderTrackerMainPage.DataContext as OrderTrackerMainViewModel;
            var keyword = mainDataContext.Keyword;

            // validate
            if (String.IsNullOrWhiteSpace(keyword))
            {
                // An empty or whitespace-only keyword stops here with an error notification. No
                // remote call is made and the current list is left untouched.
                Growl.Error("订单编号不能为空!", 3);
                return;
            }

            // start
            BusyIndicator.Show();

            // The remote query runs off the UI thread at the highest work-item priority, so every
            // later touch of controls or the observable collection goes through Dispatcher.Invoke.
            // The busy indicator is hidden before the result is checked, so it is removed on the
            // failure path and the success path alike.
            FutureUtils.QueueWorkItem(() =>
            {
                // remote call
                var resultVo = GBiz.ExchangeOrderRecordService.GetAllByPage(1, keyword);

                // stop busy
                this.Dispatcher.Invoke(() => BusyIndicator.Hide());

                // check remote result
                if (!resultVo.Flag)
                {
                    // show
                    this.Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(resultVo));

                    // On a failed result the handler reports it and returns before the clear, so
                    // rows from the previous search stay visible.
                    return;
                }

                // data
                var data = resultVo.Data;

                // ui thread
                this.Dispatcher.Invoke(() =>
                {
                    // clear
                    viewData.ExchangeOrderTrackers.Clear();

                    // data
                    if (null != data)
                    {
                        // index counts from 1 so the first and last items can be flagged. With
                        // three records, the first gets FirstIndex true and the third gets
                        // LastIndex true because 3 equals data.Count. A single record gets both
                        // flags.
                        int index = 0;
                        // Records are appended in the order the service returns them, and null
                        // Data leaves the list empty after the clear. A missing PoundBottom or
                        // TotalVolume becomes 0. TotalTonnage is derived through CalcUtils from
                        // TotalVolume, and JinWeight from NetVolume.
                        foreach (var exchangeOrderTrackerVo in data)
                        {
                            // The increment comes before the flags are computed, so the
                            // comparisons see the 1-based position of the current record.
                            index++;
                            // view model
                            var itemViewModel = new ExchangeOrderTrackerViewModel
                            {
                                // flags
                                FirstIndex = (index == 1),
                                LastIndex = (data.Count == index),

                                Id = exchangeOrderTrackerVo.Id,
                                Sn = exchangeOrderTrackerVo.Sn,
                                DataTemplateId = exchangeOrderTrackerVo.DataTemplateId,
                                OrderId = exchangeOrderTrackerVo.OrderId,
                                ActionMode = exchangeOrderTrackerVo.ActionMode,
                                Description = exchangeOrderTrackerVo.Description,
                                TraderId = exchangeOrderTrackerVo.TraderId,
                                TraderName = exchangeOrderTrackerVo.TraderName,
                                TraderPhone = exchangeOrderTrackerVo.TraderPhone,
                                ProductId = exchangeOrderTrackerVo.ProductId,
                                ProductName = exchangeOrderTrackerVo.ProductName,
                                AccountId = exchangeOrderTrackerVo.AccountId,
                                AccountName = exchangeOrderTrackerVo.AccountName,
                                OrderTime = Convert.ToDateTime(exchangeOrderTrackerVo.OrderTime),
                                ShipperId = exchangeOrderTrackerVo.ShipperId,
                                ShipperName = exchangeOrderTrackerVo.ShipperName,
                                WorkerId = exchangeOrderTrackerVo.WorkerId,
                                WorkerName = exchangeOrderTrackerVo.WorkerName,
                                OrderWorkerName = exchangeOrderTrackerVo.OrderWorkerName,
                                UnitPrice = exchangeOrderTrackerVo.UnitPrice,
                                PoundBottom = exchangeOrderTrackerVo.PoundBottom ?? 0,
                                RoughVolume = exchangeOrderTrackerVo.RoughVolume,
                                TareVolume = exchangeOrderTrackerVo.TareVolume,
                                NetVolume = exchangeOrderTrackerVo.NetVolume,
                                JinWeight = CalcUtils.KgToShiJin(exchangeOrderTrackerVo.NetVolume),
                                AddTime = Convert.ToDateTime(exchangeOrderTrackerVo.AddTime),
                                TotalVolume = exchangeOrderTrackerVo.TotalVolume ?? 0,
                                TotalPrice = exchangeOrderTrackerVo.TotalPrice,
                                TotalTonnage = CalcUtils.Ton(exchangeOrderTrackerVo.TotalVolume ?? 0),

                                // flag
                                TraderPhoneChanged = exchangeOrderTrackerVo.TraderPhoneChanged,
                                TraderNameChanged = exchangeOrderTrackerVo.TraderNameChanged,
                                OrderTimeChanged = exchangeOrderTrackerVo.OrderTimeChanged,
                                AccountNameChanged = exchangeOrderTrackerVo.AccountNameChanged,
                                ProductNameChanged = exchangeOrderTrackerVo.ProductNameChanged,
                                ShipperNameChanged = exchangeOrderTrackerVo.ShipperNameChanged,
                                UnitPriceChanged = exchangeOrderTrackerVo.UnitPriceChanged,
                                RoughVolumeChanged = exchangeOrderTrackerVo.RoughVolumeChanged,
                                TareVolumeChanged = exchangeOrderTrackerVo.TareVolumeChanged,
                                NetVolumeChanged = exchangeOrderTrackerVo.NetVolumeChanged,
                                PoundBottomChanged = exchangeOrderTrackerVo.PoundBottomChanged,
                                TotalVolumeChanged = exchangeOrderTrackerVo.TotalVolumeChanged,
                                TotalPriceChanged = exchangeOrderTrackerVo.TotalPriceChanged,
                                DescriptionChanged = exchangeOrderTrackerVo.DescriptionChanged,
                            };

                            // add
                            viewData.ExchangeOrderTrackers.Add(itemViewModel);
                        }
                    }
                });
            }, WorkItemPriority.Highest);
        }

        /// <summary>
        /// CollectTrackerPage_OnLoaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CollectTrackerPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Every load empties the list, so a page shown again starts blank until RefreshData is
            // called.
            ClearData();
        }

        /// <summary>
        /// CLEAR-DATA
        /// </summary>
        public void ClearData()
        {
            // data
            var viewData = (DataContext as CollectTrackerViewModel);

            // clear
            viewData.ExchangeOrderTrackers.Clear();
        }
    }
}
