/*
 * Lists stock-out order lines for the search held in a StockListViewModel: page 1 comes with its
 * totals, and each following page is loaded when the grid is scrolled down to its end. LoadPage
 * records the page asked for and clears hasNextPage until its rows arrive, which keeps the scroll
 * handler from requesting pages twice. Row buttons use the row's order id to show a reused detail
 * dialog, or to fetch or copy the order on a worker thread and open it on the stock-out page of
 * the stock frame. Unlike the stock-in list, every load of the page refreshes the list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Stock;

namespace Syrenix.Pages.Stock
{
    /// <summary>
    /// 出库明细: the lines of the stock-out orders searched, a page at a time as the list scrolls.
    /// </summary>
    public partial class StockOutDetailPage : Border
    {
        /// <summary>
        /// Created on first use with this page as its owner, then reused and reloaded for each row.
        /// </summary>
        private StockOutOrderInfoDialog stockOutOrderInfoDialog;

        // The page loaded last, and whether another may follow it.
        private int pageIndex;
        private bool hasNextPage;

        public StockOutDetailPage()
        {
            InitializeComponent();
        }

        private void StockOutDetailPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Every load starts again at page 1, replacing the rows scrolled in earlier.
            RefreshData();
        }

        /// <summary>
        /// Loads the first page of the search, with its totals.
        /// </summary>
        public void RefreshData()
        {
            LoadPage(1);
        }

        private void LoadPage(int index)
        {
            StockListViewModel viewModel = DataContext as StockListViewModel;
            // Read on the UI thread for each page; a date not chosen is sent as null, others in
            // yyyy-MM-dd form.
            string sTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd"), eTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd"), keyword = viewModel.Keyword;
            int status = viewModel.Status;
            pageIndex = index;
            // Cleared until the reply arrives, so scrolling during the load asks for nothing more.
            hasNextPage = false;
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<StockOutOrderDescVo>> bizVo = GBiz.StockOutOrderService.GetAllByPage(sTime, eTime, keyword, status, null, null, null, index);
                // Summary only with page 1; later pages leave the totals shown as they are.
                BizVo<StockOutOrderDescSummaryVo> summaryVo = index == 1 ? GBiz.StockOutOrderService.GetAllSummary(sTime, eTime, keyword, status, null, null, null) : null;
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
                    // A page with rows allows one more request; an empty page stops paging until
                    // RefreshData starts over at page 1.
                    hasNextPage = bizVo.Data.Count > 0;
                });
            });
        }

        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Rows appended at the bottom change the extent with a VerticalChange of 0, so only a
            // scroll down to the end loads more.
            if (e.VerticalChange > 0 && e.VerticalOffset >= ((ScrollViewer)e.OriginalSource).ScrollableHeight && hasNextPage)
            {
                LoadPage(pageIndex + 1);
            }
        }

        // The order of the row whose button was clicked.
        private static string RowId(object sender)
        {
            // Row buttons sit in rows bound to StockOutOrderDescVo, whose Id names the order.
            return ((sender as Button).DataContext as StockOutOrderDescVo).Id;
        }

        private void BtnDetail_Click(object sender, RoutedEventArgs e)
        {
            if (stockOutOrderInfoDialog == null)
            {
                stockOutOrderInfoDialog = new StockOutOrderInfoDialog(this);
            }
            stockOutOrderInfoDialog.Load(RowId(sender));
            DialogHost.Show(stockOutOrderInfoDialog);
        }

        private void BtnFetch_Click(object sender, RoutedEventArgs e)
        {
            string id = RowId(sender);
            OpenOrder(() => GBiz.StockOutOrderService.FetchStockOutOrder(id), 1);
        }

        private void BtnCopy_Click(object sender, RoutedEventArgs e)
        {
            string id = RowId(sender);
            OpenOrder(() => GBiz.StockOutOrderService.CopyStockOutOrder(id), 2);
        }

        /// <summary>
        /// Opens the order that fetch gives on the stock-out page: mode 1 goes on with it, mode 2
        /// makes a new order of it.
        /// </summary>
        private void OpenOrder(Func<BizVo<StockOutOrderVo>> fetch, int mode)
        {
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<StockOutOrderVo> bizVo = fetch();
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // The same encoding that StockOutPage.OnNavigatedTo decodes: JSON, then UTF-8
                    // bytes, then Base64 text; mode goes as "1" or "2".
                    UIPage.GoToPage(UIPage.FRAME_STOCK_MASTER, this, UIPage.PAGE_URL_STOCK_OUT, new Dictionary<string, string>
                    {
                        { "stockOrder", Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bizVo.Data))) },
                        { "mode", Convert.ToString(mode) }
                    });
                });
            });
        }
    }
}
