/*
 * Lists stock-in order lines matching the search held in the view model, loading page 1 with its
 * totals and each further page as the grid is scrolled to its bottom. LoadPage keeps pageIndex and
 * hasNextPage, which the scroll handler reads to ask for the next page. Row buttons read the row's
 * order id. Detail and delete open dialogs that are created once and reused, while fetch and copy
 * load the order on a worker thread and go with it, serialized, to the stock-in page of the stock
 * frame. Every remote call runs through FutureUtils.QueueWorkItem and touches the view model only
 * inside Dispatcher.Invoke.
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
    /// 入库明细: the lines of the stock-in orders searched, a page at a time as the list scrolls.
    /// </summary>
    public partial class StockInDetailPage : Border
    {
        /// <summary>
        /// Both dialogs are created on first use with this page as their owner and reused for later
        /// rows.
        /// </summary>
        private StockInOrderInfoDialog stockInOrderInfoDialog;
        private StockInDelConfirmDialog stockInDelConfirmDialog;

        // The page loaded last, and whether another may follow it.
        private int pageIndex;
        private bool hasNextPage;

        /// <summary>
        /// Set when a stock-in order was saved: the list loads again when it is shown.
        /// </summary>
        public static bool NeedReset { get; set; }

        public StockInDetailPage()
        {
            InitializeComponent();
        }

        private void StockInDetailPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // pageIndex is 0 only before the first load, so later showings keep the loaded list
            // unless an order was saved.
            if (NeedReset || pageIndex == 0)
            {
                NeedReset = false;
                RefreshData();
            }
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
            // The filters are read from the view model for every page, on the UI thread; a date
            // not chosen is passed as null, others as yyyy-MM-dd.
            string sTime = viewModel.StartDateTime?.ToString("yyyy-MM-dd"), eTime = viewModel.EndDateTime?.ToString("yyyy-MM-dd"), keyword = viewModel.Keyword;
            int status = viewModel.Status;
            // hasNextPage is cleared before the query so that scrolling cannot request another
            // page while this one loads; it is set again only when the result arrives.
            pageIndex = index;
            hasNextPage = false;
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<StockInOrderDescVo>> bizVo = GBiz.StockInOrderService.GetAllByPage(sTime, eTime, keyword, status, null, null, null, index);
                // Totals are fetched only with page 1; for later pages summaryVo stays null and is
                // never read.
                BizVo<StockInOrderDescSummaryVo> summaryVo = index == 1 ? GBiz.StockInOrderService.GetAllSummary(sTime, eTime, keyword, status, null, null, null) : null;
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // Page 1 replaces the list and the totals; later pages append to the list.
                    if (index == 1)
                    {
                        viewModel.Items.Clear();
                        viewModel.Summary = summaryVo.Data;
                    }
                    bizVo.Data.ForEach(viewModel.Items.Add);
                    // An empty page ends paging: if page 4 returns no rows, scrolling to the
                    // bottom asks for nothing more until a new search starts again at page 1.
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
            // Only a downward scroll that reaches the bottom loads more; ScrollableHeight is the
            // largest offset the viewer allows.
            if (e.VerticalChange > 0 && e.VerticalOffset >= ((ScrollViewer)e.OriginalSource).ScrollableHeight && hasNextPage)
            {
                LoadPage(pageIndex + 1);
            }
        }

        // The order of the row whose button was clicked.
        private static string RowId(object sender)
        {
            // The button's DataContext is the row's StockInOrderDescVo.
            return ((sender as Button).DataContext as StockInOrderDescVo).Id;
        }

        private void BtnDetail_Click(object sender, RoutedEventArgs e)
        {
            if (stockInOrderInfoDialog == null)
            {
                stockInOrderInfoDialog = new StockInOrderInfoDialog(this);
            }
            // The reused dialog is given the new row's id each time before it is shown.
            stockInOrderInfoDialog.Load(RowId(sender));
            DialogHost.Show(stockInOrderInfoDialog);
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            if (stockInDelConfirmDialog == null)
            {
                stockInDelConfirmDialog = new StockInDelConfirmDialog(this);
            }
            (stockInDelConfirmDialog.DataContext as StockInOrderDescViewModel).Id = RowId(sender);
            // The dialog's view model, set just above, carries the id of the order to delete for
            // this row.
            DialogHost.Show(stockInDelConfirmDialog);
        }

        private void BtnFetch_Click(object sender, RoutedEventArgs e)
        {
            string id = RowId(sender);
            OpenOrder(() => GBiz.StockInOrderService.FetchStockInOrder(id), 1);
        }

        private void BtnCopy_Click(object sender, RoutedEventArgs e)
        {
            string id = RowId(sender);
            OpenOrder(() => GBiz.StockInOrderService.CopyStockInOrder(id), 2);
        }

        /// <summary>
        /// Opens the order that fetch gives on the stock-in page: mode 1 goes on with it, mode 2
        /// makes a new order of it.
        /// </summary>
        private void OpenOrder(Func<BizVo<StockInOrderVo>> fetch, int mode)
        {
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<StockInOrderVo> bizVo = fetch();
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // The order goes as Base64 of its UTF-8 JSON, so it travels as a plain string
                    // parameter; mode goes as its number in text, such as "2".
                    UIPage.GoToPage(UIPage.FRAME_STOCK_MASTER, this, UIPage.PAGE_URL_STOCK_IN, new Dictionary<string, string>
                    {
                        { "stockOrder", Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(bizVo.Data))) },
                        { "mode", Convert.ToString(mode) }
                    });
                });
            });
        }
    }
}
