/*
 * Lists stock remains a page at a time: loading fills the stock choices in the background and asks
 * for page 1, search asks for page 1 again, and scrolling to the bottom asks for the next page.
 * LoadPage reads the dates and chosen stocks on the UI thread, calls the services on a worker and
 * applies the result through the Dispatcher. Page 1 also brings the totals and replaces the rows,
 * while later pages append. pageIndex and hasNextPage are shared with the scroll handler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Stock;

namespace Syrenix.Pages.Stock
{
    /// <summary>
    /// 库存: what each customer has of each product in each stock, a page at a time as the list
    /// scrolls.
    /// </summary>
    public partial class StockRemainPage : Border
    {
        // The page loaded last, and whether another may follow it.
        private int pageIndex;
        private bool hasNextPage;

        public StockRemainPage()
        {
            InitializeComponent();
        }

        private void StockRemainPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            StockListViewModel viewModel = DataContext as StockListViewModel;
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<StockVo>> bizVo = GBiz.StockService.GetSimpleAll(null, -1);
                Dispatcher.Invoke(() =>
                {
                    if (bizVo.Flag)
                    {
                        // The stock choices are replaced only on success, and a failure here is
                        // not shown.
                        viewModel.Stocks.Clear();
                        bizVo.Data.ForEach(x => viewModel.Stocks.Add(new StockViewModel { Id = x.Id, Name = x.Name }));
                    }
                });
            });
            LoadPage(1);
        }

        // Loads a page of the search; the first one with the totals.
        private void LoadPage(int index)
        {
            StockListViewModel viewModel = DataContext as StockListViewModel;
            string sTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd"), eTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd");
            List<string> stockIdList = ChkCboStocks.SelectedItems.OfType<StockViewModel>().Select(x => x.Id).ToList();
            pageIndex = index;
            // Cleared at once so that further scrolling asks for nothing more until this page
            // arrives; a failed load leaves it false.
            hasNextPage = false;
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<StockProductVo>> bizVo = GBiz.StockRemainService.GetAllByPage(sTime, eTime, stockIdList, null, null, index);
                // Only page 1 asks for the totals; on later pages summaryVo stays null and is not
                // read.
                BizVo<StockProductSummaryVo> summaryVo = index == 1 ? GBiz.StockRemainService.GetStockProductSummary(sTime, eTime, stockIdList, null, null) : null;
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    if (index == 1)
                    {
                        viewModel.Items.Clear();
                        viewModel.Summary = summaryVo.Data;
                    }
                    bizVo.Data.ForEach(viewModel.Items.Add);
                    // An empty page ends paging: 20 rows keep it true, while 0 rows make it false.
                    hasNextPage = bizVo.Data.Count > 0;
                });
            });
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            LoadPage(1);
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Only a downward scroll that reaches the end counts, for example an offset of 500
            // with a ScrollableHeight of 500.
            if (e.VerticalChange > 0 && e.VerticalOffset >= ((ScrollViewer)e.OriginalSource).ScrollableHeight && hasNextPage)
            {
                LoadPage(pageIndex + 1);
            }
        }
    }
}
