/*
 * Shows a scrollable, paged list of account order log entries for one account and date range
 * inside a dialog, with totals for the whole range. On load it sets both dates to today and
 * fetches the account list on a worker thread. It then fills the account picker on the UI thread,
 * selects the id given earlier through PrepareOrderAccount, and runs the first query. RefreshData
 * restarts at page 1 and queues two work items: one loads the rows, and the other loads the
 * summary, then waits for the first before reporting errors or filling totals. Scrolling to the
 * bottom appends further pages, and row buttons open detail dialogs that are created once and
 * reused.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Pages.PurchaseSale.Collect;
using Syrenix.Pages.PurchaseSale.Sale;
using Syrenix.Pages.Stock;
using Syrenix.SDK.Future;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Account;

namespace Syrenix.Pages.Manage.Account
{
    /// <summary>
    /// AccountOrderRecordDialog.xaml
    /// </summary>
    public partial class AccountOrderRecordDialog
    {

        // 账户主界面
        private readonly AccountMainPage accountMainPage;

        /// <summary>
        /// The owning account page is kept for the dialog's lifetime, while this dialog itself is
        /// what gets passed as owner to every child dialog it opens.
        /// </summary>
        public AccountOrderRecordDialog(AccountMainPage accountMainPage)
        {
            InitializeComponent();
            this.accountMainPage = accountMainPage;
        }

        /// <summary>
        /// Cached inner ScrollViewer of the order log grid, looked up lazily because the grid's
        /// template children are not available before it is laid out.
        /// </summary>
        private ScrollViewer dataGridScrollViewer;
        private ScrollViewer GetDataGridScrollViewer()
        {
            // Searched only while the cache is null, so a failed early lookup is retried on the
            // next call and a found viewer is reused afterwards.
            if (dataGridScrollViewer == null)
            {
                dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(DgOrderRecord);
            }

            return dataGridScrollViewer;
        }

        /// <summary>
        /// Gate for loading on scroll: RefreshData sets it true and RefreshPageData sets it false
        /// once a page comes back empty, so scrolling past the end stops issuing queries until the
        /// next search.
        /// </summary>
        private bool canNextRefreshPage = true;

        private void AccountOrderLogDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // DataContext must already be an AccountOrderRecordViewModel here; the lambdas below
            // all capture this one instance.
            AccountOrderRecordViewModel accountOrderRecordViewModel = this.DataContext as AccountOrderRecordViewModel;

            // Both dates default to today, so the first query covers only today's entries until
            // the user changes the range.
            accountOrderRecordViewModel.StartDateTime = DateUtils.ToDay();
            accountOrderRecordViewModel.EndDateTime = DateUtils.ToDay();

            // The account list is fetched off the UI thread; if the call fails (Flag false),
            // nothing further runs, so the picker stays empty and no log query is made.
            FutureUtils.QueueWorkItem(() =>
            {
                //获取账号列表
                BizVo<List<AccountVo>> accountListResult;

                accountListResult = GBiz.AccountService.GetSimpleList();
                if (accountListResult.Flag)
                {
                    List<AccountVo> accountVoList = accountListResult.Data;

                    // Changes to the bound collections go through the Dispatcher because they are
                    // owned by the UI thread.
                    this.Dispatcher.Invoke(() =>
                    {
                        //给账号加载数据选项
                        accountOrderRecordViewModel.AccountCollection.Clear();
                        foreach (AccountVo item in accountVoList)
                        {
                            // Each account becomes a view model carrying only its Id and Name.
                            AccountViewModel accountViewModel = new AccountViewModel();

                            accountViewModel.Id = item.Id;
                            accountViewModel.Name = item.Name;

                            accountOrderRecordViewModel.AccountCollection.Add(accountViewModel);
                        }

                        //根据传入的账号ID设置选中
                        accountOrderRecordViewModel.AccountId = this.searchAccountId;
                        //日志table初始化
                        RefreshData();
                    });
                }
            });
        }

        //查询
        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            // A search always restarts from the first page with the filters currently in the view
            // model.
            RefreshData();
        }

        /// <summary>
        /// Account to preselect when the dialog loads; it stays "-1" unless PrepareOrderAccount is
        /// called first.
        /// </summary>
        private string searchAccountId = "-1";

        /// <summary>
        /// The stored id is only read in the Loaded handler, so this must be called before the
        /// dialog is shown to affect the initial selection.
        /// </summary>
        public void PrepareOrderAccount(string accountId)
        {
            AccountOrderRecordViewModel accountOrderRecordViewModel = this.DataContext as AccountOrderRecordViewModel;

            this.searchAccountId = accountId;
        }



        public void RefreshData()
        {
            AccountOrderRecordViewModel accountOrderRecordViewModel = this.DataContext as AccountOrderRecordViewModel;

            // Re-enables paging on scroll, since a new search may have more pages than the
            // previous one ran out of.
            this.canNextRefreshPage = true;

            //查询条件
            string accountId = accountOrderRecordViewModel.AccountId;

            // Dates are sent as yyyy-MM-dd strings; a cleared date leaves the matching string
            // null.
            string sTime = null;
            string eTime = null;

            // RefreshPageData increments from this reset value, so the first bottom hit after a
            // search asks for page 2.
            accountOrderRecordViewModel.PageIndex = 1; //索引
            int pageIndex = accountOrderRecordViewModel.PageIndex;

            int pageSize = accountOrderRecordViewModel.PageSize;

            if (accountOrderRecordViewModel.StartDateTime != null)
            {
                if (accountOrderRecordViewModel.StartDateTime.HasValue)
                {
                    sTime = DateUtils.Format(accountOrderRecordViewModel.StartDateTime.Value,
                        "yyyy-MM-dd");
                }
            }

            if (accountOrderRecordViewModel.EndDateTime != null)
            {
                if (accountOrderRecordViewModel.EndDateTime.HasValue)
                {
                    eTime = DateUtils.Format(accountOrderRecordViewModel.EndDateTime.Value,
                        "yyyy-MM-dd");
                }
            }

            //主查询
            IWorkItemResult mainWir = FutureUtils.QueueWorkItem((state) =>
            {
                // Runs on a worker thread; the returned BizVo becomes this work item's result,
                // which the summary task reads through GetResult.
                BizVo<List<AccountOrderLogVo>> bizVo =
                    GBiz.AccountOrderLogService.GetAllPage(accountId, sTime, eTime, pageIndex, pageSize);

                // The grid is cleared even when the query fails, so an error leaves it empty
                // rather than showing the previous search.
                this.Dispatcher.Invoke(() =>
                {
                    accountOrderRecordViewModel.AccountOrderLogCollection.Clear();
                });

                if (bizVo.Flag)
                {
                    List<AccountOrderLogVo> accountOrderLogVoList = bizVo.Data;
                    // Each returned entry is copied field by field into a new row view model and
                    // appended in the order the service returned it.
                    this.Dispatcher.Invoke(() =>
                    {
                        foreach (var item in accountOrderLogVoList)
                        {
                            AccountOrderLogViewModel accountOrderLogViewModel = new AccountOrderLogViewModel();
                            accountOrderLogViewModel.Id = item.Id;
                            accountOrderLogViewModel.AccountName = item.AccountName;
                            accountOrderLogViewModel.AccountId = item.AccountId;
                            accountOrderLogViewModel.AccountOriginPrice = item.AccountOriginPrice;
                            accountOrderLogViewModel.Description = item.Description;
                            accountOrderLogViewModel.Remark = item.Remark;
                            accountOrderLogViewModel.Price = item.Price;
                            accountOrderLogViewModel.DataId = item.DataId;
                            accountOrderLogViewModel.DataNo = item.DataNo;
                            accountOrderLogViewModel.DataType = item.DataType;
                            accountOrderLogViewModel.OrderTypeCode = item.OrderTypeCode;
                            accountOrderLogViewModel.OrderTypeName = item.OrderTypeName;
                            accountOrderLogViewModel.AccumulatePrice = item.AccumulatePrice;
                            accountOrderLogViewModel.AddTime = item.AddTime;

                            accountOrderRecordViewModel.AccountOrderLogCollection.Add(accountOrderLogViewModel);
                        }
                    });
                }

                // Scrolls back to the top after every search, including failed ones, so the
                // reloaded first page is in view.
                this.Dispatcher.Invoke(() =>
                {
                    GetDataGridScrollViewer().ScrollToTop();
                });

                return bizVo;
            });
            // The busy indicator is shown once the row query is queued and hidden by the summary
            // task, which can only finish after the row query has.
            BusyIndicator.Show();
            //汇总等数据
            FutureUtils.QueueWorkItem(() =>
            {

                // The summary query runs in parallel with the row query; GetResult then blocks
                // this worker until the row query has returned.
                BizVo<AccountOrderLogSummaryVo> bizVo =
                    GBiz.AccountOrderLogService.GetAllSummary(accountId, sTime, eTime);


                BizVo<List<AccountOrderLogVo>> mainBizVo = mainWir.GetResult() as BizVo<List<AccountOrderLogVo>>;

                // The indicator is hidden before either result is checked, so it disappears on
                // success and failure alike.
                this.Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });

                // A failed row query is reported first and skips the summary, so at most one error
                // message is shown per search.
                if (!mainBizVo.Flag)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(mainBizVo);
                    });
                    return;
                }

                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                AccountOrderLogSummaryVo accountOrderLogSummaryVo = bizVo.Data;

                // Totals come only from GetAllSummary, which gets accountId and the dates but no
                // page index or size, so they cover the whole filtered range rather than the rows
                // loaded so far.
                this.Dispatcher.Invoke(() =>
                {

                    accountOrderRecordViewModel.OrderCount = accountOrderLogSummaryVo.OrderCount;
                    accountOrderRecordViewModel.ExpendPrice = accountOrderLogSummaryVo.ExpendPrice;
                    accountOrderRecordViewModel.InComePrice = accountOrderLogSummaryVo.InComePrice;
                    accountOrderRecordViewModel.RemainPrice = accountOrderLogSummaryVo.RemainPrice;

                });
            });



        }



        /// <summary>
        /// 滚动到底刷新数据
        /// </summary>
        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = e.OriginalSource as ScrollViewer;

            // Scroll events whose VerticalChange is 0, such as purely horizontal scrolling, are
            // ignored.
            if (e.VerticalChange != 0)
            {
                double offset = e.VerticalOffset;
                double height = scrollViewer.ScrollableHeight;

                // Exact equality means the view sits at the very bottom, e.g. offset 380 against
                // ScrollableHeight 380 loads the next page while 379.5 does not.
                if (offset == height)
                {
                    // Once an empty page has been seen, bottom hits do nothing until RefreshData
                    // runs again.
                    if (this.canNextRefreshPage)
                    {
                        RefreshPageData();
                    }
                }
            }
        }

        /// <summary>
        /// 加载下一页
        /// </summary>
        private void RefreshPageData()
        {
            AccountOrderRecordViewModel accountOrderRecordViewModel = this.DataContext as AccountOrderRecordViewModel;

            //查询条件
            string accountId = accountOrderRecordViewModel.AccountId;

            string sTime = null;
            string eTime = null;

            // Pre-increment writes the new index back before querying: index 1 after a search
            // becomes 2 here and 3 on the next bottom hit, and the index advances even if this
            // request then fails.
            int pageIndex = ++accountOrderRecordViewModel.PageIndex;
            int pageSize = accountOrderRecordViewModel.PageSize;

            // Same yyyy-MM-dd formatting as RefreshData, so appended pages use the same filters as
            // the first page.
            if (accountOrderRecordViewModel.StartDateTime != null)
            {
                sTime = DateUtils.Format(accountOrderRecordViewModel.StartDateTime.Value,
                    "yyyy-MM-dd");
            }

            if (accountOrderRecordViewModel.EndDateTime != null)
            {
                eTime = DateUtils.Format(accountOrderRecordViewModel.EndDateTime.Value,
                    "yyyy-MM-dd");
            }

            // Rows are only appended here, never cleared, so earlier pages stay in the grid.
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<AccountOrderLogVo>> bizVo =
                    GBiz.AccountOrderLogService.GetAllPage(accountId, sTime, eTime, pageIndex, pageSize);
                // On failure the error is shown and canNextRefreshPage stays true, so the next
                // bottom hit requests the following index.
                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                    });

                    return;
                }

                List<AccountOrderLogVo> accountOrderLogVoList = bizVo.Data;
                this.Dispatcher.Invoke(() =>
                {
                    foreach (var item in accountOrderLogVoList)
                    {
                        AccountOrderLogViewModel accountOrderLogViewModel = new AccountOrderLogViewModel();
                        accountOrderLogViewModel.Id = item.Id;
                        accountOrderLogViewModel.AccountName = item.AccountName;
                        accountOrderLogViewModel.AccountId = item.AccountId;
                        accountOrderLogViewModel.AccountOriginPrice = item.AccountOriginPrice;
                        accountOrderLogViewModel.Description = item.Description;
                        accountOrderLogViewModel.Remark = item.Remark;
                        accountOrderLogViewModel.Price = item.Price;
                        accountOrderLogViewModel.DataId = item.DataId;
                        accountOrderLogViewModel.DataNo = item.DataNo;
                        accountOrderLogViewModel.DataType = item.DataType;
                        accountOrderLogViewModel.OrderTypeCode = item.OrderTypeCode;
                        accountOrderLogViewModel.OrderTypeName = item.OrderTypeName;
                        accountOrderLogViewModel.AddTime = item.AddTime;
                        accountOrderLogViewModel.AccumulatePrice = item.AccumulatePrice;

                        accountOrderRecordViewModel.AccountOrderLogCollection.Add(accountOrderLogViewModel);
                    }
                });

                // Only a null or empty page stops further loading; a short but non-empty last page
                // leaves paging enabled, so one more bottom hit is needed to find there is nothing
                // left.
                if (accountOrderLogVoList == null || accountOrderLogVoList.Count == 0)
                {
                    this.canNextRefreshPage = false;
                }
            });
        }



        /// <summary>
        /// 关闭
        /// </summary>
        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            // Closing only hides the host; this dialog instance and its loaded rows stay as they
            // are for the next time it is shown.
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// 查看单据详情
        /// </summary>
        private void BtnScanDetail_OnClick(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext is the row view model of the grid row it sits in.
            Button btnScan = sender as Button;
            AccountOrderLogViewModel accountOrderLogViewModel = btnScan.DataContext as AccountOrderLogViewModel;

            string orderId = accountOrderLogViewModel.DataId;

            if (accountOrderLogViewModel != null)
            {
                // The code is compared in lower case, so "Sale" and "SALE" both match "sale"; a
                // code matching none of the four values opens nothing.
                string orderTypeCode = accountOrderLogViewModel.OrderTypeCode.ToLower();
                if ("collect" == orderTypeCode)
                {
                    //收款单
                    if (_collectOrderInfoDialog == null)
                    {
                        // Each detail dialog is built once with this dialog as owner and then
                        // reused; LoadOrder fills it with the clicked order's DataId before it is
                        // shown.
                        _collectOrderInfoDialog = new CollectOrderInfoDialog(this);
                    }
                    _collectOrderInfoDialog.LoadOrder(orderId);
                    DialogHost.Show(_collectOrderInfoDialog);
                }

                if ("sale" == orderTypeCode)
                {
                    if (_saleOrderInfoDialog == null)
                    {
                        _saleOrderInfoDialog = new SaleOrderInfoDialog(this);
                    }

                    _saleOrderInfoDialog.LoadOrder(orderId);

                    DialogHost.Show(
                        _saleOrderInfoDialog);
                }

                if ("stockin" == orderTypeCode)
                {
                    if (_stockInOrderInfoDialog == null)
                    {
                        _stockInOrderInfoDialog = new StockInOrderInfoDialog(this);
                    }

                    // The stock dialogs receive the order id through Load rather than LoadOrder.
                    _stockInOrderInfoDialog.Load(orderId);

                    DialogHost.Show(_stockInOrderInfoDialog);
                }

                if ("stockout" == orderTypeCode)
                {
                    if (_stockOutOrderInfoDialog == null)
                    {
                        _stockOutOrderInfoDialog = new StockOutOrderInfoDialog(this);
                    }

                    _stockOutOrderInfoDialog.Load(orderId);

                    DialogHost.Show(_stockOutOrderInfoDialog);
                }
            }
        }


        //相关的编辑和删除
        private Syrenix.Pages.PurchaseSale.Sale.SaleOrderDeleteDialog _saleOrderDeleteDialog;
        /// <summary>
        /// Edit and delete dialogs, created on first use by the public Show methods below and kept
        /// for reuse.
        /// </summary>
        private Syrenix.Pages.PurchaseSale.Sale.SaleOrderDetailEditDialog _saleOrderDetailEditDialog;

        private Syrenix.Pages.PurchaseSale.Collect.CollectOrderDeleteDialog _collectOrderDeleteDialog;
        private Syrenix.Pages.PurchaseSale.Collect.CollectOrderDetailEditDialog _collectOrderDetailEditDialog;

        /// <summary>
        /// Detail dialogs opened from the row buttons in BtnScanDetail_OnClick, each created on
        /// first use and then reused.
        /// </summary>
        private Syrenix.Pages.PurchaseSale.Collect.CollectOrderInfoDialog _collectOrderInfoDialog;
        private Syrenix.Pages.PurchaseSale.Sale.SaleOrderInfoDialog _saleOrderInfoDialog;
        private Syrenix.Pages.Stock.StockInOrderInfoDialog _stockInOrderInfoDialog;
        private Syrenix.Pages.Stock.StockOutOrderInfoDialog _stockOutOrderInfoDialog;


        #region 相关的编辑和删除 - 收款单的

        /// <summary>
        /// The reused edit dialog is prepared with the order id before it is shown, so it always
        /// displays the latest requested order.
        /// </summary>
        public void ShowCollectEditDetailDialog(string orderId)
        {
            if (_collectOrderDetailEditDialog == null)
            {
                _collectOrderDetailEditDialog = new CollectOrderDetailEditDialog(this);
            }

            _collectOrderDetailEditDialog.PrepareEditCollectOrder(orderId);

            DialogHost.Show(
                _collectOrderDetailEditDialog);
        }

        /// <summary>
        /// Builds the delete dialog once, then on each call sets its callback and loads the order
        /// before showing it.
        /// </summary>
        public void ShowCollectDeleteDialog(string orderId, string orderItemId,
            Action<string, bool> postDeleteAction = null)
        {
            if (_collectOrderDeleteDialog == null)
            {
                _collectOrderDeleteDialog = new CollectOrderDeleteDialog(this);
            }

            // The callback is reassigned on every call, so passing null clears any callback left
            // from an earlier deletion.
            _collectOrderDeleteDialog.OnPostDeleteAction = postDeleteAction;

            // Prepare 提前
            _collectOrderDeleteDialog.LoadOrder(orderId);

            DialogHost.Show(
                _collectOrderDeleteDialog);
        }

        #endregion

        #region 相关的编辑和删除 - 销售单的

        /// <summary>
        /// Same create-once, prepare, then show sequence as the collect edit dialog, using
        /// PrepareEditSaleOrder.
        /// </summary>
        public void ShowSaleEditDetailDialog(string orderId)
        {
            if (_saleOrderDetailEditDialog == null)
            {
                _saleOrderDetailEditDialog = new SaleOrderDetailEditDialog(this);
            }

            _saleOrderDetailEditDialog.PrepareEditSaleOrder(orderId);

            DialogHost.Show(
                _saleOrderDetailEditDialog);
        }

        /// <summary>
        /// Mirrors ShowCollectDeleteDialog for sale orders, without an order item id.
        /// </summary>
        public void ShowSaleDeleteDialog(string orderId, 
            Action<string, bool> postDeleteAction = null)
        {
            if (_saleOrderDeleteDialog == null)
            {
                _saleOrderDeleteDialog = new SaleOrderDeleteDialog(this);
            }

            // Reassigned on every call, so a null argument removes the callback from a previous
            // use of the shared dialog.
            _saleOrderDeleteDialog.OnPostDeleteAction = postDeleteAction;

            // Prepare 提前
            _saleOrderDeleteDialog.LoadOrder(orderId);

            DialogHost.Show(
                _saleOrderDeleteDialog);
        }
        #endregion
    }
}
