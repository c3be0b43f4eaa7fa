/*
 * Runs a WPF stock-in order entry page. On navigation it fills the bound StockInViewModel with
 * stocks, shippers and accounts fetched on background work items, and it can preload an existing
 * order passed in the navigation parameters. The user then adds product rows and saves, hangs,
 * prints or clears the order. List, save, hang and print requests run on FutureUtils work items,
 * and what they change in the view model goes back through Dispatcher.Invoke. The private
 * haveInput flag ties editing to navigation: key presses and selections set it, while ClearData
 * and Loaded reset it. While it is set, a left-menu click is cancelled and a leave-confirmation
 * dialog is shown instead. Save and hang each use their own lock and busy flag to block
 * overlapping requests, and a successful one clears the form and stores the chosen account as the
 * default for the next blank order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using Syrenix.Pages.Main;
using Syrenix.Pages.Stock;
using Syrenix.Skin.Helper;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Main;
using Syrenix.ViewModels.Stock;
using Newtonsoft.Json;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.ViewModels;
using Action = Syrenix.SDK.Future.Action;

namespace Syrenix.Pages.Stock
{
    /// <summary>
    /// StockInPage.xaml 的交互逻辑
    /// </summary>
    public partial class StockInPage : Border, IPage
    {
        // The stock leave confirm dialog.
        private StockLeaveConfirmDialog stockLeaveConfirmDialog;

        // The order info dialog.
        private StockInOrderInfoDialog stockInOrderInfoDialog;

        // The have input.
        private bool haveInput;

        // The save lock.
        private object saveLock = new object();
        // The saving.
        private bool saving;

        // The hang lock.
        private object hangLock = new object();
        // The hanging.
        private bool hanging;

        /// <summary>
        /// Gets or sets the have input.
        /// </summary>
        /// <value>
        /// The have input.
        /// </value>
        public bool HaveInput
        {
            // The accessors only read and write the same field that
            // LeftMenuContentOnPreviewMenuClick checks, so setting it from outside directly turns
            // the leave-confirmation guard on or off; nothing else changes with it.
            get { return haveInput; }
            set { haveInput = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StockInPage"/> class.
        /// </summary>
        public StockInPage()
        {
            // Builds the controls from XAML; the named elements used throughout this page, such as
            // DgStockInOrders, ChkCboStocks, ChkCboShippers, BusyIndicator and DgScrollViewer, are
            // available only after this call.
            InitializeComponent();

            // Any KeyDown that reaches the page marks the form as edited, whatever the key, so
            // even a cursor key counts as input; the flag stays set until ClearData runs or the
            // page is loaded again.
            this.KeyDown += new KeyEventHandler((o, args) => { haveInput = true; });
        }

        /// <summary>
        /// Called when [fragment navigation].
        /// </summary>
        /// <param name="e">The <see cref="Skin.Windows.Controls.FragmentNavigationEventArgs" /> instance containing the event data.</param>
        public void OnFragmentNavigation(Skin.Windows.Controls.FragmentNavigationEventArgs e)
        {
        }

        /// <summary>
        /// Called when [navigated from].
        /// </summary>
        /// <param name="e">The <see cref="Skin.Windows.Controls.NavigationEventArgs" /> instance containing the event data.</param>
        public void OnNavigatedFrom(Skin.Windows.Controls.NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Called when [self navigated].
        /// </summary>
        /// <param name="e">The <see cref="Skin.Windows.Controls.NavigationEventArgs" /> instance containing the event data.</param>
        public void OnSelfNavigated(Skin.Windows.Controls.NavigationEventArgs e)
        {
            // Navigating to the page that is already shown goes through the same parameter
            // parsing, so the form is prepared again with whatever order and mode the new
            // navigation carries.
            OnNavigatedTo(e);
        }

        /// <summary>
        /// Called when [navigated to].
        /// </summary>
        /// <param name="e">The <see cref="Skin.Windows.Controls.NavigationEventArgs" /> instance containing the event data.</param>
        public void OnNavigatedTo(Skin.Windows.Controls.NavigationEventArgs e)
        {
            // Both stay at their defaults (null order, mode -1) when the navigation carries no
            // parameters or lacks these keys, and PrepareData then takes its blank-order branch.
            StockInOrderVo stockInOrderVo = null;
            int mode = -1;

            IDictionary<string, string> parameters = e.Parameters;
            if (parameters != null)
            {
                // An empty dictionary is treated like no dictionary: nothing is parsed and the
                // form is prepared blank.
                if (parameters.Count > 0)
                {
                    if (parameters.ContainsKey("stockOrder"))
                    {
                        string soJson = parameters["stockOrder"];
                        if (!string.IsNullOrWhiteSpace(soJson))
                        {
                            // The stockOrder value is Base64 text whose bytes are UTF-8 JSON of a
                            // StockInOrderVo; a blank value leaves the order null, while text that
                            // is not valid Base64 makes Convert.FromBase64String throw a
                            // FormatException.
                            stockInOrderVo = JsonConvert.DeserializeObject<StockInOrderVo>(Encoding.UTF8.GetString(Convert.FromBase64String(soJson)));
                        }
                    }
                    if (parameters.ContainsKey("mode"))
                    {
                        // Convert.ToInt32 on a string returns 0 for null and throws
                        // FormatException for non-numeric text; PrepareData only acts on the
                        // values 1 and 2.
                        mode = Convert.ToInt32(parameters["mode"]);
                    }
                }
            }

            // The order and the mode only matter together: PrepareData preloads the order only
            // when it is non-null and the mode is not -1, otherwise it prepares a blank form.
            PrepareData(stockInOrderVo, mode);
        }

        /// <summary>
        /// Called when [navigating from].
        /// </summary>
        /// <param name="e">The <see cref="Skin.Windows.Controls.NavigatingCancelEventArgs" /> instance containing the event data.</param>
        public void OnNavigatingFrom(Skin.Windows.Controls.NavigatingCancelEventArgs e)
        {
        }

        /// <summary>
        /// Handles the OnLoaded event of the StockInPage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void StockInPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Each load starts with a clean flag, so coming back to the page does not trigger the
            // leave dialog until something is edited again.
            haveInput = false;
            // Subscribing on Loaded and unsubscribing on Unloaded keeps the menu guard active only
            // while the page is in the visual tree, and the pairing keeps the handler from being
            // attached twice across a load/unload cycle.
            UI.MainForm.LeftMenuContent.PreviewMenuClick += OnPreviewMenuClick;
        }

        /// <summary>
        /// Handles the OnUnloaded event of the StockInPage control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void StockInPage_OnUnloaded(object sender, RoutedEventArgs e)
        {
            UI.MainForm.LeftMenuContent.PreviewMenuClick -= OnPreviewMenuClick;
        }

        // The main window's left menu, while this page is shown; a click it refused stays refused.
        private void OnPreviewMenuClick(LeftMenuContent leftMenuContent, MenuDataViewModel menuDataViewModel, LeftMenuEventArgs leftMenuEventArgs)
        {
            if (!leftMenuEventArgs.Handled) LeftMenuContentOnPreviewMenuClick(leftMenuContent, leftMenuEventArgs);
        }

        /// <summary>
        /// Left menu content preview menu click.
        /// </summary>
        /// <param name="leftMenuContent">The left menu content.</param>
        /// <param name="leftMenuEventArgs">The left menu event arguments.</param>
        private void LeftMenuContentOnPreviewMenuClick(LeftMenuContent leftMenuContent, LeftMenuEventArgs leftMenuEventArgs)
        {
            // With nothing edited, the click is left untouched and the menu navigates normally.
            if (haveInput)
            {
                // Marking the event handled is what stops the menu from navigating; the clicked
                // menu's ids are then passed to the dialog through its Parameters.
                leftMenuEventArgs.Handled = true;

                // The ids are read from the left menu's view model at click time; the cast expects
                // that control's DataContext to be a LeftMenuViewModel.
                LeftMenuViewModel menuViewModel = (leftMenuContent.DataContext as LeftMenuViewModel);
                int menuDataId = menuViewModel.MenuDataId;
                int finalMenuDataId = menuViewModel.FinalMenuDataId;

                if (stockLeaveConfirmDialog == null)
                {
                    // The dialog is created once, with the leftMenuContent and page of the first
                    // guarded click, and then reused; later clicks only overwrite the two
                    // parameter entries before it is shown again.
                    stockLeaveConfirmDialog = new StockLeaveConfirmDialog(leftMenuContent, this);
                }
                stockLeaveConfirmDialog.Parameters["menuId"] = menuDataId;
                stockLeaveConfirmDialog.Parameters["finalMenuId"] = finalMenuDataId;
                DialogHost.Show(stockLeaveConfirmDialog);
            }
        }

        /// <summary>
        /// Prepares the data.
        /// </summary>
        /// <param name="stockInOrderVo">The stock in order vo.</param>
        /// <param name="mode">The mode.</param>
        public void PrepareData(StockInOrderVo stockInOrderVo, int mode = -1)
        {
            // The page's DataContext must already be a StockInViewModel. OrderTime starts at the
            // current time and is replaced later when an order is preloaded.
            StockInViewModel stockInViewModel = DataContext as StockInViewModel;
            stockInViewModel.OrderTime = DateTime.Now;
            
            // The shipper, stock and account lists are queued as three separate work items so they
            // can load at the same time. Each returns its BizVo so that the follow-up work item
            // further down can collect the results and check Flag.
            IWorkItemResult shipperWir = FutureUtils.QueueWorkItem(state =>
            {
                BizVo<List<ShipperVo>> bizVo = GBiz.ShipperService.GetSimpleList(1);
                // On a failed call nothing is changed here, and the BizVo is still returned so
                // that the waiting work item can report the failure.
                if (bizVo.Flag)
                {
                    List<ShipperVo> shipperVoList = bizVo.Data;
                    Dispatcher.Invoke(new Action(() =>
                    {
                        // Clearing first and then refilling replaces the whole list; a null or
                        // empty result leaves it empty. Phone is copied along with Id and Name
                        // because printing reads it.
                        stockInViewModel.Shippers.Clear();
                        if (shipperVoList != null && shipperVoList.Count > 0)
                        {
                            foreach (ShipperVo shipperVo in shipperVoList)
                            {
                                ShipperViewModel shipperViewModel = new ShipperViewModel();
                                shipperViewModel.Id = shipperVo.Id;
                                shipperViewModel.Name = shipperVo.Name;
                                shipperViewModel.Phone = shipperVo.Phone;

                                stockInViewModel.Shippers.Add(shipperViewModel);
                            }
                        }
                    }));
                }
                return bizVo;
            });

            IWorkItemResult stockWir = FutureUtils.QueueWorkItem(state =>
            {
                // Mirrors the shipper load for the stock list; only Id and Name are copied into
                // each StockViewModel.
                BizVo<List<StockVo>> bizVo = GBiz.StockService.GetSimpleAll(null, 1);
                if (bizVo.Flag)
                {
                    List<StockVo> stockVoList = bizVo.Data;
                    Dispatcher.Invoke(new Action(() =>
                    {
                        stockInViewModel.Stocks.Clear();
                        if (stockVoList != null && stockVoList.Count > 0)
                        {
                            foreach (StockVo stockVo in stockVoList)
                            {
                                StockViewModel stockViewModel = new StockViewModel();
                                stockViewModel.Id = stockVo.Id;
                                stockViewModel.Name = stockVo.Name;

                                stockInViewModel.Stocks.Add(stockViewModel);
                            }
                        }
                    }));
                }
                return bizVo;
            });

            IWorkItemResult accountWir = FutureUtils.QueueWorkItem(state =>
            {
                // Mirrors the other two loads for the account list; the default-account choice in
                // the blank-order branch picks from this list.
                BizVo<List<AccountVo>> bizVo = GBiz.AccountService.GetSimpleList(1);
                if (bizVo.Flag)
                {
                    List<AccountVo> accountVoList = bizVo.Data;
                    Dispatcher.Invoke(new Action(() =>
                    {
                        stockInViewModel.Accounts.Clear();
                        if (accountVoList != null && accountVoList.Count > 0)
                        {
                            foreach (AccountVo accountVo in accountVoList)
                            {
                                AccountViewModel accountViewModel = new AccountViewModel();
                                accountViewModel.Id = accountVo.Id;
                                accountViewModel.Name = accountVo.Name;

                                stockInViewModel.Accounts.Add(accountViewModel);
                            }
                        }
                    }));
                }
                return bizVo;
            });
            
            // Copies the logged-in worker and company details from LocalSession.Authority into the
            // form. No other step waits for this work item.
            FutureUtils.QueueWorkItem(new Action(() =>
            {
                AuthorityLite authority = LocalSession.Authority;
                Dispatcher.Invoke(new Action(() =>
                {
                    stockInViewModel.WorkerName = authority.WorkerName;
                    stockInViewModel.WorkerId = authority.WorkerId;
                    stockInViewModel.CompanyName = authority.CompanyName;
                    stockInViewModel.CompanyAddress = authority.CompanyFullAddress;
                    stockInViewModel.CompanyPhone = authority.CompanyContactPhone;
                }));
            }));

            // Preloading needs both an order and a mode. ClearData runs first, synchronously on
            // the UI thread, so rows and selections from a previous order are gone before the
            // lists arrive. Mode 1 reopens the order under its own Id and Sn, mode 2 copies its
            // content into a new order without an Id, and any other mode with an order only clears
            // the form.
            if (stockInOrderVo != null && mode != -1)
            {
                ClearData();
                if (mode == 1)
                {
                    FutureUtils.QueueWorkItem(new Action(() =>
                    {
                        // The lookups below rely on the three lists already being filled, which
                        // each load does through Dispatcher.Invoke before it returns its BizVo.
                        BizVo<List<StockVo>> stockBizVo = stockWir.GetResult() as BizVo<List<StockVo>>;
                        BizVo<List<ShipperVo>> shipperBizVo = shipperWir.GetResult() as BizVo<List<ShipperVo>>;
                        BizVo<List<AccountVo>> accountBizVo = accountWir.GetResult() as BizVo<List<AccountVo>>;

                        // The results are checked in the order stock, shipper, account; only the
                        // first failure is shown, and the order is then not preloaded at all.
                        if (!stockBizVo.Flag)
                        {
                            Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(stockBizVo));
                            return;
                        }
                        if (!shipperBizVo.Flag)
                        {
                            Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(shipperBizVo));
                            return;
                        }
                        if (!accountBizVo.Flag)
                        {
                            Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(accountBizVo));
                            return;
                        }

                        Dispatcher.Invoke(new Action(() =>
                        {
                            // Each selection is set only if the order's id is found in the freshly
                            // loaded list. A missing id leaves the selection as ClearData left it:
                            // stock and shipper null, account unchanged.
                            StockViewModel stockViewModel = stockInViewModel.Stocks.FirstOrDefault(x => x.Id == stockInOrderVo.StockId);
                            if (stockViewModel != null)
                            {
                                stockInViewModel.SelectedStockId = stockViewModel.Id;
                            }

                            ShipperViewModel shipperViewModel = stockInViewModel.Shippers.FirstOrDefault(x => x.Id == stockInOrderVo.StockCustomerId);
                            if (shipperViewModel != null)
                            {
                                stockInViewModel.SelectedCustomerId = shipperViewModel.Id;
                            }

                            AccountViewModel accountViewModel = stockInViewModel.Accounts.FirstOrDefault(x => x.Id == stockInOrderVo.AccountId);
                            if (accountViewModel != null)
                            {
                                stockInViewModel.SelectedAccountId = accountViewModel.Id;
                            }

                            // Mode 1 keeps the order's Id and Sn, so a later hang from this form
                            // sends them back with the order.
                            stockInViewModel.OrderId = stockInOrderVo.Id;
                            stockInViewModel.Sn = stockInOrderVo.Sn;
                            // The order time is carried as text and parsed back with the
                            // "yyyy-MM-dd HH:mm:ss" pattern.
                            stockInViewModel.OrderTime = DateUtils.ToDateTime(stockInOrderVo.OrderTime, "yyyy-MM-dd HH:mm:ss");
                            stockInViewModel.Remark = stockInOrderVo.Remark;
                            stockInViewModel.OtherPrice = stockInOrderVo.OtherPrice;
                            stockInViewModel.WorkerId = stockInOrderVo.WorkerId;
                            stockInViewModel.WorkerName = stockInOrderVo.WorkerName;

                            // Rows are rebuilt from the order's items. When a product appears
                            // twice, only its first item is kept, and index only advances for rows
                            // that are added, so sequence numbers stay continuous: items for
                            // products A, B, A become rows 1 and 2.
                            List<StockInOrderItemVo> siList = stockInOrderVo.StockInOrderItemList;
                            stockInViewModel.StockProductItems.Clear();
                            int index = 1;
                            foreach (StockInOrderItemVo stockInOrderItemVo in siList)
                            {
                                StockInItemViewModel stockInItemViewModel = stockInViewModel.StockProductItems.FirstOrDefault(spi => spi.ProductId == stockInOrderItemVo.ProductId);
                                if (stockInItemViewModel == null)
                                {
                                    stockInItemViewModel = new StockInItemViewModel(stockInViewModel);
                                    // The item Id is kept only in this mode, so hanging the
                                    // reopened order sends each row's Id back.
                                    stockInItemViewModel.Id = stockInOrderItemVo.Id;
                                    stockInItemViewModel.Sequence = Convert.ToString(index);
                                    stockInItemViewModel.ProductId = stockInOrderItemVo.ProductId;
                                    stockInItemViewModel.ProductName = stockInOrderItemVo.ProductName;
                                    stockInItemViewModel.Amount = stockInOrderItemVo.Amount;
                                    stockInItemViewModel.Volume = stockInOrderItemVo.Volume;
                                    stockInItemViewModel.SingleVolume = stockInOrderItemVo.SingleVolume;

                                    stockInViewModel.StockProductItems.Add(stockInItemViewModel);

                                    index++;
                                }
                            }
                            // Summary runs after every change this page makes to
                            // StockProductItems, here once all rows are in place.
                            stockInViewModel.Summary();
                        }));
                    }));
                }
                else if (mode == 2)
                {
                    // Mode 2 follows the same steps as mode 1 with three differences: OrderId is
                    // set to null, Sn is not copied and so stays null from ClearData, and item Ids
                    // are not copied. The loaded content therefore goes out as a new order.
                    FutureUtils.QueueWorkItem(new Action(() =>
                    {
                        BizVo<List<StockVo>> stockBizVo = stockWir.GetResult() as BizVo<List<StockVo>>;
                        BizVo<List<ShipperVo>> shipperBizVo = shipperWir.GetResult() as BizVo<List<ShipperVo>>;
                        BizVo<List<AccountVo>> accountBizVo = accountWir.GetResult() as BizVo<List<AccountVo>>;

                        if (!stockBizVo.Flag)
                        {
                            Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(stockBizVo));
                            return;
                        }
                        if (!shipperBizVo.Flag)
                        {
                            Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(shipperBizVo));
                            return;
                        }
                        if (!accountBizVo.Flag)
                        {
                            Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(accountBizVo));
                            return;
                        }

                        Dispatcher.Invoke(new Action(() =>
                        {
                            StockViewModel stockViewModel = stockInViewModel.Stocks.FirstOrDefault(x => x.Id == stockInOrderVo.StockId);
                            if (stockViewModel != null)
                            {
                                stockInViewModel.SelectedStockId = stockViewModel.Id;
                            }

                            ShipperViewModel shipperViewModel = stockInViewModel.Shippers.FirstOrDefault(x => x.Id == stockInOrderVo.StockCustomerId);
                            if (shipperViewModel != null)
                            {
                                stockInViewModel.SelectedCustomerId = shipperViewModel.Id;
                            }

                            AccountViewModel accountViewModel = stockInViewModel.Accounts.FirstOrDefault(x => x.Id == stockInOrderVo.AccountId);
                            if (accountViewModel != null)
                            {
                                stockInViewModel.SelectedAccountId = accountViewModel.Id;
                            }
                            
                            // A null OrderId is what separates this copy from the order it came
                            // from.
                            stockInViewModel.OrderId = null;
                            stockInViewModel.OrderTime = DateUtils.ToDateTime(stockInOrderVo.OrderTime, "yyyy-MM-dd HH:mm:ss");
                            stockInViewModel.Remark = stockInOrderVo.Remark;
                            stockInViewModel.OtherPrice = stockInOrderVo.OtherPrice;
                            stockInViewModel.WorkerId = stockInOrderVo.WorkerId;
                            stockInViewModel.WorkerName = stockInOrderVo.WorkerName;

                            List<StockInOrderItemVo> siList = stockInOrderVo.StockInOrderItemList;
                            stockInViewModel.StockProductItems.Clear();
                            int index = 1;
                            foreach (StockInOrderItemVo stockInOrderItemVo in siList)
                            {
                                StockInItemViewModel stockInItemViewModel = stockInViewModel.StockProductItems.FirstOrDefault(spi => spi.ProductId == stockInOrderItemVo.ProductId);
                                if (stockInItemViewModel == null)
                                {
                                    stockInItemViewModel = new StockInItemViewModel(stockInViewModel);
                                    stockInItemViewModel.Sequence = Convert.ToString(index);
                                    stockInItemViewModel.ProductId = stockInOrderItemVo.ProductId;
                                    stockInItemViewModel.ProductName = stockInOrderItemVo.ProductName;
                                    stockInItemViewModel.Amount = stockInOrderItemVo.Amount;
                                    stockInItemViewModel.Volume = stockInOrderItemVo.Volume;
                                    stockInItemViewModel.SingleVolume = stockInOrderItemVo.SingleVolume;

                                    stockInViewModel.StockProductItems.Add(stockInItemViewModel);

                                    index++;
                                }
                            }
                            stockInViewModel.Summary();
                        }));
                    }));
                }
            }
            else
            {
                FutureUtils.QueueWorkItem(new Action(() =>
                {
                    // The stored "UsedStockInAccount" value is read on the worker thread; a
                    // successful save or hang writes the selected account id under the same key.
                    string defaultAccountId = GBiz.DataConfigService.GetDataConfigValue("UsedStockInAccount");

                    BizVo<List<StockVo>> stockBizVo = stockWir.GetResult() as BizVo<List<StockVo>>;
                    BizVo<List<ShipperVo>> shipperBizVo = shipperWir.GetResult() as BizVo<List<ShipperVo>>;
                    BizVo<List<AccountVo>> accountBizVo = accountWir.GetResult() as BizVo<List<AccountVo>>;

                    if (!stockBizVo.Flag)
                    {
                        Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(stockBizVo));
                        return;
                    }
                    if (!shipperBizVo.Flag)
                    {
                        Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(shipperBizVo));
                        return;
                    }
                    if (!accountBizVo.Flag)
                    {
                        Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(accountBizVo));
                        return;
                    }

                    Dispatcher.Invoke(new Action(() =>
                    {
                        AccountViewModel accountViewModel = null;
                        // Account choice for a blank order: the stored id if it is still in the
                        // loaded list, otherwise the first account, otherwise none. For example,
                        // if the stored account was removed, the first account in the list is
                        // selected.
                        if (!string.IsNullOrWhiteSpace(defaultAccountId))
                        {
                            accountViewModel = stockInViewModel.Accounts.FirstOrDefault(a => a.Id == defaultAccountId);
                        }
                        if (accountViewModel == null)
                        {
                            accountViewModel = stockInViewModel.Accounts.FirstOrDefault();
                        }
                        if (accountViewModel != null)
                        {
                            stockInViewModel.SelectedAccountId = accountViewModel.Id;
                        }
                    }));
                }));
            }
        }

        /// <summary>
        /// Handles the ItemSelectionChanged event of the ProductItem control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ItemSelectionChangedEventArgs"/> instance containing the event data.</param>
        private void ProductItem_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            if (e.Item != null)
            {
                // Picking a product adds a row only when that product has no row yet; picking an
                // existing product again adds nothing and just runs Summary.
                ProductViewModel productViewModel = e.Item as ProductViewModel;
                DropDownBox chkCboProductItem = sender as DropDownBox;
                if (chkCboProductItem != null)
                {
                    StockInViewModel stockInViewModel = DataContext as StockInViewModel;
                    haveInput = true;

                    if (productViewModel != null)
                    {
                        // The new sequence is one above the highest existing one, not the row
                        // count: sequences 1, 2, 4 give 5, and with no rows the first gets 1.
                        // Every Sequence string must parse as an integer.
                        int maxNum = 0;
                        if (stockInViewModel.StockProductItems.Count > 0)
                        {
                            maxNum = stockInViewModel.StockProductItems.Max(x => Convert.ToInt32(x.Sequence));
                        }
                        StockInItemViewModel stockInItemViewModel = stockInViewModel.StockProductItems.FirstOrDefault(spi => spi.ProductId == productViewModel.Id);
                        if (stockInItemViewModel == null)
                        {
                            maxNum++;

                            stockInItemViewModel = new StockInItemViewModel(stockInViewModel);
                            stockInItemViewModel.Sequence = Convert.ToString(maxNum);
                            stockInItemViewModel.ProductId = productViewModel.Id;
                            stockInItemViewModel.ProductName = productViewModel.Name;
                            // New rows start with Amount and SingleVolume at 0 and Volume not set.
                            // Saving requires a positive Volume on every named row, so it has to
                            // be filled in first.
                            stockInItemViewModel.Amount = 0;
                            stockInItemViewModel.SingleVolume = 0;

                            stockInViewModel.StockProductItems.Add(stockInItemViewModel);
                        }
                    }
                    stockInViewModel.Summary();

                    // Clearing the selection and closing the drop-down lets the same product be
                    // picked again later, because the next pick is a fresh selection.
                    chkCboProductItem.SelectedItem = null;
                    chkCboProductItem.IsDropDownOpen = false;

                    // When rows exist but none is selected, the first row is selected so that the
                    // grid has a current row to edit.
                    if (DgStockInOrders.SelectedIndex < 0 && DgStockInOrders.Items.Count > 0)
                    {
                        DgStockInOrders.SelectedIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the DropDownOpened event of the ChkCboProducts control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ChkCboProducts_OnDropDownOpened(object sender, EventArgs e)
        {
            DropDownBox chkCboProducts = sender as DropDownBox;
            StockInViewModel stockInViewModel = DataContext as StockInViewModel;

            // The loading state stays on while the worker fetches and is switched off as soon as
            // the call returns, whether or not it succeeded.
            chkCboProducts.IsLoading = true;

            FutureUtils.QueueWorkItem(new Action(() =>
            {
                BizVo<List<ProductVo>> bizVo = GBiz.ProductService.GetSimpleList(null, 1);
                // Func<bool> is used because the assignment expression itself returns a bool.
                Dispatcher.Invoke(new Func<bool>(() => chkCboProducts.IsLoading = false));
                if (!bizVo.Flag)
                {
                    return;
                }

                List<ProductVo> productVoList = bizVo.Data;
                // A copy of the current product view models is taken so that the comparison below
                // works on a fixed list.
                List<ProductViewModel> productViewModelList = stockInViewModel.Products.ToList();
                // Only ids are compared, in both directions: a new id or a missing id marks the
                // list as changed, while a product renamed under the same id does not. For
                // example, current {1,2} and fetched {2,3} is a change, but fetched {2,1} is not,
                // so the list is left alone.
                bool changed = false;
                if (productVoList != null && productVoList.Count > 0)
                {
                    foreach (ProductVo productVo in productVoList)
                    {
                        if (!productViewModelList.Any(x => x.Id == productVo.Id))
                        {
                            changed = true;
                            break;
                        }
                    }
                    foreach (ProductViewModel productViewModel in productViewModelList)
                    {
                        if (productVoList.All(x => x.Id != productViewModel.Id))
                        {
                            changed = true;
                            break;
                        }
                    }
                }
                else if (productViewModelList != null && productViewModelList.Count > 0)
                {
                    // An empty or null result while products are still shown counts as a change,
                    // so the list is emptied.
                    changed = true;
                }
                if (changed)
                {
                    Dispatcher.Invoke(new Action(() =>
                    {
                        // The rebuild runs on the UI thread and replaces the list with the fetched
                        // order and names.
                        stockInViewModel.Products.Clear();
                        if (productVoList != null && productVoList.Count > 0)
                        {
                            foreach (ProductVo productVo in productVoList)
                            {
                                ProductViewModel productViewModel = new ProductViewModel();
                                productViewModel.Id = productVo.Id;
                                productViewModel.Name = productVo.Name;

                                stockInViewModel.Products.Add(productViewModel);
                            }
                        }
                    }));
                }
            }));
        }

        /// <summary>
        /// Handles the Click event of the BtnProductItemDelete control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void BtnProductItemDelete_Click(object sender, RoutedEventArgs e)
        {
            // The delete button sits inside a grid row, so its DataContext is that row's item. The
            // selected index is read before the row is removed so that the selection can stay near
            // the deleted row.
            StockInItemViewModel stockInItemViewModel = (sender as Button).DataContext as StockInItemViewModel;
            int index = DgStockInOrders.SelectedIndex;

            StockInViewModel stockInViewModel = DataContext as StockInViewModel;
            if (stockInItemViewModel != null)
            {
                stockInViewModel.StockProductItems.Remove(stockInItemViewModel);

                // Remaining rows are renumbered 1..n in collection order, so sequences stay
                // continuous after a deletion; adding a row instead uses the highest sequence plus
                // one.
                int i = 1;
                foreach (StockInItemViewModel item in stockInViewModel.StockProductItems)
                {
                    item.Sequence = Convert.ToString(i);
                    i++;
                }
                
                stockInViewModel.Summary();
            }
            
            // If the removal left nothing selected, the same index is selected again when it is
            // still in range, otherwise the last row. For example, deleting index 2 of three rows
            // selects index 1.
            if (DgStockInOrders.SelectedIndex < 0 && stockInViewModel.StockProductItems.Count > 0)
            {
                if (index < stockInViewModel.StockProductItems.Count)
                {
                    DgStockInOrders.SelectedIndex = index;
                }
                else
                {
                    DgStockInOrders.SelectedIndex = stockInViewModel.StockProductItems.Count - 1;
                }
            }
        }
        
        #region 保存入库订单

        /// <summary>
        /// Handles the Click event of the BtnSave control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            //form data
            StockInViewModel stockInViewModel = DataContext as StockInViewModel;

            // The form values are copied into locals before validation, and the request is built
            // from them and not from the live view model.
            string orderId = stockInViewModel.OrderId;
            string stockId = stockInViewModel.SelectedStockId;
            string stockCustomerId = stockInViewModel.SelectedCustomerId;
            string accountId = stockInViewModel.SelectedAccountId;
            DateTime? orderTime = stockInViewModel.OrderTime;
            string workerId = stockInViewModel.WorkerId;
            string workerName = stockInViewModel.WorkerName;
            string remark = stockInViewModel.Remark;
            decimal otherPrice = stockInViewModel.OtherPrice;

            // The required-field checks run in this order and stop at the first failure with an
            // error toast: stock, shipper, account, then order time.
            if (string.IsNullOrWhiteSpace(stockId))
            {
                Growl.Error("库存名称不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(stockCustomerId))
            {
                Growl.Error("入库客户不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(accountId))
            {
                Growl.Error("付款方式不能为空");
                return;
            }

            if (orderTime == null)
            {
                Growl.Error("时间不能为空");
                return;
            }

            #region 数据验证

            // Rows without a product name are dropped before validation and before the request is
            // built; if none remain, the save stops with an error.
            List<StockInItemViewModel> stockInItemViewModelList =
                stockInViewModel.StockProductItems.Where(x => !string.IsNullOrWhiteSpace(x.ProductName)).ToList();
            if (stockInItemViewModelList == null || stockInItemViewModelList.Count == 0)
            {
                Growl.Error("至少要有一个商品");
                return;
            }

            // Any kept row whose Volume is unset or not positive stops the save. The message
            // chosen depends first on SingleVolume and then on Amount, but every path through this
            // block returns.
            foreach (StockInItemViewModel stockInItemViewModel in stockInItemViewModelList)
            {
                double? volume = stockInItemViewModel.Volume;
                if (volume == null || volume <= 0)
                {
                    if (stockInItemViewModel.SingleVolume <= 0)
                    {
                        Growl.Error("每件重量不可为空");
                        return;
                    }
                    else
                    {
                        if (stockInItemViewModel.Amount <= 0)
                        {
                            Growl.Error("数量不可为空");
                            return;
                        }
                    }
                    Growl.Error("重量不可为空");
                    return;
                }
            }
            #endregion

            // Save sends Status 2 and no Sn; hang sends Status 1 together with the Sn.
            StockInOrderVo stockInOrderVo = new StockInOrderVo();
            stockInOrderVo.Id = orderId;
            stockInOrderVo.StockId = stockId;
            stockInOrderVo.StockCustomerId = stockCustomerId;
            stockInOrderVo.AccountId = accountId;
            stockInOrderVo.WorkerId = workerId;
            // The cast cannot fail here because a null OrderTime already returned above.
            stockInOrderVo.OrderTime = DateUtils.FormatYmh((DateTime)orderTime);
            stockInOrderVo.WorkerName = workerName;
            stockInOrderVo.Remark = remark;
            stockInOrderVo.OtherPrice = otherPrice;
            stockInOrderVo.Status = 2;

            List<StockInOrderItemVo> stockInOrderItemVoList = new List<StockInOrderItemVo>();
            foreach (StockInItemViewModel stockInItemViewModel in stockInItemViewModelList)
            {
                // Save sends no item Ids, unlike hang. Amount, Volume and SingleVolume are read
                // through .Value, so each row needs all three set.
                stockInOrderItemVoList.Add(new StockInOrderItemVo()
                {
                    Sequence = Convert.ToInt32(stockInItemViewModel.Sequence),
                    ProductId = stockInItemViewModel.ProductId,
                    ProductName = stockInItemViewModel.ProductName,
                    Amount = stockInItemViewModel.Amount.Value,
                    Volume = stockInItemViewModel.Volume.Value,
                    SingleVolume = stockInItemViewModel.SingleVolume.Value
                });
            }
            stockInOrderVo.StockInOrderItemList = stockInOrderItemVoList;

            // Double-checked flag: the test outside the lock skips locking on a repeated click,
            // and the test inside it stops two callers that both passed the first. A click during
            // a running save is ignored without a message.
            if (!saving)
            {
                // 进入临界区,排它锁
                lock (saveLock)
                {
                    if (!saving)
                    {
                        saving = true;

                        // The busy indicator is shown on the UI thread before the work is queued
                        // and hidden right after the remote call returns, whatever the result.
                        BusyIndicator.Show();

                        FutureUtils.QueueWorkItem(new Action(() =>
                            {
                                BizVo<string> bizVo = GBiz.StockInOrderService.AddStockInOrder(stockInOrderVo);
                                Dispatcher.Invoke(new Action(() =>
                                {
                                    BusyIndicator.Hide();
                                }));
                                // The flag is cleared as soon as the call returns and before the
                                // result is examined, so a failed save can be retried at once.
                                saving = false;

                                if (!bizVo.Flag)
                                {
                                    // On failure the form keeps its contents, so the user can
                                    // correct it and save again.
                                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                                    return;
                                }

                                Dispatcher.Invoke(new Action(() =>
                                {
                                    // 清除输入
                                    ClearData();

                                    // The account is stored only after success, and it becomes the
                                    // default that PrepareData selects for the next blank order.
                                    // The static StockInDetailPage.NeedReset flag is also set
                                    // after a successful save.
                                    GBiz.DataConfigService.SetDataConfig("UsedStockInAccount", accountId);

                                    Growl.Success("入库成功");
                                    StockInDetailPage.NeedReset = true;
                                }));
                            }
                        ));
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Clears the data.
        /// </summary>
        public void ClearData()
        {
            StockInViewModel stockInViewModel = DataContext as StockInViewModel;
            stockInViewModel.OrderId = null;
            stockInViewModel.Sn = null;
            stockInViewModel.SelectedCustomerId = null;
            stockInViewModel.SelectedStockId = null;
            // ClearData resets the order identity, stock and shipper selections, extra price,
            // time, remark and rows. The account selection and the worker and company fields stay
            // as they are, so the next order reuses them.
            stockInViewModel.OtherPrice = 0m;
            stockInViewModel.OrderTime = DateTime.Now;
            stockInViewModel.Remark = null;
            stockInViewModel.StockProductItems.Clear();
            stockInViewModel.Summary();

            // Besides the ids in the view model, the SelectedItem of both combo boxes is cleared
            // directly.
            ChkCboStocks.SelectedItem = null;
            ChkCboShippers.SelectedItem = null;

            // The flag is reset last, after the combo boxes are cleared, so a selection-changed
            // handler that sets it during the clearing cannot leave the form marked as edited.
            haveInput = false;
        }

        /// <summary>
        /// Handles the Click event of the BtnClear control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearData();
        }

        #region E挂单逻辑

        /// <summary>
        /// Handles the Click event of the BtnHangOrder control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void BtnHangOrder_Click(object sender, RoutedEventArgs e)
        {
            // Hanging first requires the "stock:in:add" permission; when UI.CheckPerms returns
            // false, nothing else happens.
            if (!UI.CheckPerms("stock:in:add")) return;
            //form data
            StockInViewModel stockInViewModel = DataContext as StockInViewModel;

            string orderId = stockInViewModel.OrderId;
            string sn = stockInViewModel.Sn;
            string stockId = stockInViewModel.SelectedStockId;
            string stockCustomerId = stockInViewModel.SelectedCustomerId;
            string accountId = stockInViewModel.SelectedAccountId;
            DateTime? orderTime = stockInViewModel.OrderTime;
            string workerId = stockInViewModel.WorkerId;
            string workerName = stockInViewModel.WorkerName;
            string remark = stockInViewModel.Remark;
            decimal otherPrice = stockInViewModel.OtherPrice;

            // The required-field checks are the same as for saving and stop at the first error in
            // the same order.
            if (string.IsNullOrWhiteSpace(stockId))
            {
                Growl.Error("库存名称不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(stockCustomerId))
            {
                Growl.Error("入库客户不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(accountId))
            {
                Growl.Error("付款方式不能为空");
                return;
            }

            if (orderTime == null)
            {
                Growl.Error("时间不能为空");
                return;
            }

            #region 数据验证

            // Only rows with a product name are kept. Unlike saving, there is no minimum row count
            // and no volume rule here.
            List<StockInItemViewModel> stockInItemViewModelList = stockInViewModel.StockProductItems.Where(x => !string.IsNullOrWhiteSpace(x.ProductName)).ToList();
            #endregion

            StockInOrderVo stockInOrderVo = new StockInOrderVo();
            stockInOrderVo.Id = orderId;
            // Sending Id and Sn means hanging an order reopened in mode 1 refers to that same
            // order, while a blank or mode-2 form sends a null Id.
            stockInOrderVo.Sn = sn;
            stockInOrderVo.StockId = stockId;
            stockInOrderVo.StockCustomerId = stockCustomerId;
            stockInOrderVo.AccountId = accountId;
            stockInOrderVo.WorkerId = workerId;
            stockInOrderVo.OrderTime = DateUtils.FormatYmh((DateTime)orderTime);
            stockInOrderVo.WorkerName = workerName;
            stockInOrderVo.Remark = remark;
            stockInOrderVo.OtherPrice = otherPrice;
            // Status 1 is what separates this request from the save request, which uses 2.
            stockInOrderVo.Status = 1;

            List<StockInOrderItemVo> stockInOrderItemVoList = new List<StockInOrderItemVo>();
            foreach (StockInItemViewModel stockInItemViewModel in stockInItemViewModelList)
            {
                // Each row's Id is sent, so rows from a mode-1 order keep their identity; rows
                // added on this page never get an Id assigned in this page.
                stockInOrderItemVoList.Add(new StockInOrderItemVo()
                {
                    Sequence = Convert.ToInt32(stockInItemViewModel.Sequence),
                    Id = stockInItemViewModel.Id,
                    ProductId = stockInItemViewModel.ProductId,
                    ProductName = stockInItemViewModel.ProductName,
                    Amount = stockInItemViewModel.Amount.Value,
                    Volume = stockInItemViewModel.Volume.Value,
                    SingleVolume = stockInItemViewModel.SingleVolume.Value
                });
            }
            stockInOrderVo.StockInOrderItemList = stockInOrderItemVoList;

            // This follows the same double-checked pattern as saving but with its own lock and
            // flag, so a save and a hang do not block each other. No busy indicator is shown.
            if (!hanging)
            {
                // 进入临界区,排它锁
                lock (hangLock)
                {
                    if (!hanging)
                    {
                        hanging = true;

                        FutureUtils.QueueWorkItem(new Action(() =>
                            {
                                BizVo<string> bizVo = GBiz.StockInOrderService.HangStockInOrder(stockInOrderVo);
                                // As with saving, the flag is cleared before the result is
                                // checked, so a failed hang can be retried straight away.
                                hanging = false;

                                if (!bizVo.Flag)
                                {
                                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                                    return;
                                }

                                Dispatcher.Invoke(new Action(() =>
                                {
                                    // 清除输入
                                    ClearData();

                                    Growl.Success("挂单成功");
                                    // A successful hang stores the account as the default, just
                                    // like a save, but does not set StockInDetailPage.NeedReset.
                                    GBiz.DataConfigService.SetDataConfig("UsedStockInAccount", accountId);
                                }));
                            }
                        ));
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Handles the Click event of the BtnPrinter control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        private void BtnPrinter_Click(object sender, RoutedEventArgs e)
        {
            // Printing uses the form exactly as it is, without the required-field checks. A
            // shipper or stock that cannot be found prints as empty name, phone or stock text.
            StockInViewModel stockInViewModel = DataContext as StockInViewModel;
            ShipperViewModel stockShipperViewModel = stockInViewModel.Shippers.FirstOrDefault(x => x.Id == stockInViewModel.SelectedCustomerId);
            StockViewModel stockViewModel = stockInViewModel.Stocks.FirstOrDefault(x => x.Id == stockInViewModel.SelectedStockId);

            StockInOrderPrintVo stockInOrderPrintVo = new StockInOrderPrintVo();
            stockInOrderPrintVo.StockCustomerName = stockShipperViewModel != null ? stockShipperViewModel.Name : "";
            stockInOrderPrintVo.StockCustomerPhone = stockShipperViewModel != null ? stockShipperViewModel.Phone : "";
            stockInOrderPrintVo.StockName = stockViewModel != null ? stockViewModel.Name : "";
            stockInOrderPrintVo.Sn = stockInViewModel.Sn;
            // A missing order time prints as an empty string; otherwise it uses the same
            // "yyyy-MM-dd HH:mm:ss" pattern that order loading parses.
            stockInOrderPrintVo.OrderTime = stockInViewModel.OrderTime != null ? ((DateTime)stockInViewModel.OrderTime).ToString("yyyy-MM-dd HH:mm:ss") : "";
            stockInOrderPrintVo.Remark = stockInViewModel.Remark;
            stockInOrderPrintVo.OtherPrice = stockInViewModel.OtherPrice;

            List<StockInOrderItemPrintVo> stockInOrderItemPrintVoList = new List<StockInOrderItemPrintVo>();
            foreach (StockInItemViewModel item in stockInViewModel.StockProductItems)
            {
                // Rows without a ProductId are skipped, and unset quantities print as 0 through
                // GetValueOrDefault.
                if (!string.IsNullOrWhiteSpace(item.ProductId))
                {
                    StockInOrderItemPrintVo stockInOrderItemPrintVo = new StockInOrderItemPrintVo();
                    stockInOrderItemPrintVo.ProductName = item.ProductName;
                    stockInOrderItemPrintVo.SingleVolume = item.SingleVolume.GetValueOrDefault();
                    stockInOrderItemPrintVo.Amount = item.Amount.GetValueOrDefault();
                    stockInOrderItemPrintVo.Volume = item.Volume.GetValueOrDefault();
                    stockInOrderItemPrintVoList.Add(stockInOrderItemPrintVo);
                }
            }
            StockInOrderItemPrintSumVo stockInOrderItemPrintSumVo = new StockInOrderItemPrintSumVo();
            // The totals use the same ProductId filter and skip null values. The product count
            // counts distinct products. For example, rows A (volume 2.5, amount 3) and B (volume
            // unset, amount 4) give a count of 2, total volume 2.5 and total amount 7.
            int productCount =
                stockInViewModel.StockProductItems.Where(x => !string.IsNullOrWhiteSpace(x.ProductId)).Select(x => x.ProductId).Distinct().Count();
            double totalVolume =
                stockInViewModel.StockProductItems.Where(x => !string.IsNullOrWhiteSpace(x.ProductId) && x.Volume != null)
                    .Select(x => (double) x.Volume)
                    .Sum();
            long totalAmount =
                stockInViewModel.StockProductItems.Where(x => !string.IsNullOrWhiteSpace(x.ProductId) && x.Amount != null)
                    .Select(x => (long)x.Amount)
                    .Sum();
            stockInOrderItemPrintSumVo.ProductCount = productCount;
            stockInOrderItemPrintSumVo.TotalAmount = totalAmount;
            stockInOrderItemPrintSumVo.TotalVolume = totalVolume;
            stockInOrderPrintVo.StockInOrderItemList = stockInOrderItemPrintVoList;
            stockInOrderPrintVo.StockInOrderItemPrintSum = stockInOrderItemPrintSumVo;

            FutureUtils.QueueWorkItem(new Action(() =>
            {
                // The print request runs on a worker thread; only a failure is reported back, and
                // success shows nothing.
                BizVo bizVo = GBiz.StockInOrderService.PrintStockInOrder(stockInOrderPrintVo);
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    return;
                }
            }));
        }

        #region 订单详情

        /// <summary>
        /// Shows the order detail.
        /// </summary>
        /// <param name="id">The identifier.</param>
        public void ShowOrderDetail(string id)
        {
            // The details dialog is created once and reused; Load(id) runs before each Show so
            // that the dialog shows the requested order.
            if (stockInOrderInfoDialog == null)
            {
                stockInOrderInfoDialog = new StockInOrderInfoDialog(this);
            }
            stockInOrderInfoDialog.Load(id);
            DialogHost.Show(stockInOrderInfoDialog);
        }

        #endregion

        /// <summary>
        /// Enter and Tab inside the grid move to another editable cell and focus the NumericUpDown
        /// in it; all other keys pass through untouched. A column's DisplayIndex is used directly
        /// as an index into Columns and into the row's cell containers.
        /// </summary>
        private void DgStockInOrders_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            DataGrid dataGrid = sender as DataGrid;
            // Enter moves down one row in the same column. From the last row it wraps to row 0 and
            // moves to the next editable column, and past the last column it wraps to the first
            // editable one.
            if (e.Key == Key.Return)
            {
                if (dataGrid.CurrentItem != null)
                {
                    e.Handled = true;
                    int colIndex = dataGrid.Columns.Count;
                    int rowIndex = dataGrid.Items.IndexOf(dataGrid.CurrentItem);
                    int colDisplayIndex = dataGrid.CurrentCell.Column.DisplayIndex;
                    int nextRowIndex = rowIndex;
                    int nextColDisplayIndex = colDisplayIndex;
                    // For example, with five columns where 0, 1 and 4 are read-only, Enter on the
                    // last row in column 3 steps to 4 (read-only) and then 5 (past the end), so it
                    // lands on column 2 in row 0.
                    if (rowIndex == dataGrid.Items.Count - 1)
                    {
                        nextRowIndex = 0;
                        do
                        {
                            nextColDisplayIndex++;
                        } while (nextColDisplayIndex <= colIndex - 1 && dataGrid.Columns[nextColDisplayIndex].IsReadOnly);
                        if (nextColDisplayIndex >= colIndex)
                        {
                            // The first non-read-only column in Columns order is chosen when the
                            // search runs off the right edge.
                            for (int i = 0; i < colIndex; i++)
                            {
                                if (!dataGrid.Columns[i].IsReadOnly)
                                {
                                    nextColDisplayIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        nextRowIndex = rowIndex + 1;
                    }
                    dataGrid.SelectedItem = dataGrid.Items[nextRowIndex];

                    // ContainerFromIndex returns null for a row that has no generated container;
                    // the selection still moves, but no editor gets focus.
                    DataGridRow dataGridRow = dataGrid.ItemContainerGenerator.ContainerFromIndex(nextRowIndex) as DataGridRow;
                    if (dataGridRow != null)
                    {
                        DataGridCellsPresenter presenter = VisualHelper.GetChild<DataGridCellsPresenter>(dataGridRow);
                        if (presenter != null)
                        {
                            DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(nextColDisplayIndex);
                            if (cell != null)
                            {
                                // Focus goes only to a NumericUpDown found in the cell; cells with
                                // another editor are selected but not focused.
                                NumericUpDown numericUpDown = VisualHelper.GetChild<NumericUpDown>(cell);
                                if (numericUpDown != null)
                                {
                                    numericUpDown.Focus();
                                }
                            }
                        }
                    }
                }
            }
            else if (e.Key == Key.Tab)
            {
                // Tab moves right to the next editable column in the same row. Past the last
                // column it moves to the next row, wrapping from the last row to row 0, and starts
                // at that row's first editable column.
                if (dataGrid.CurrentItem != null)
                {
                    e.Handled = true;
                    int rowIndex = dataGrid.Items.IndexOf(dataGrid.CurrentItem);
                    int colDisplayIndex = dataGrid.CurrentCell.Column.DisplayIndex;
                    int colIndex = dataGrid.Columns.Count;
                    int rowCount = dataGrid.Items.Count;
                    int nextRowIndex = rowIndex;
                    int nextColDisplayIndex = colDisplayIndex;
                    if (colDisplayIndex < colIndex)
                    {
                        do
                        {
                            // For example, with the same five columns and three rows, Tab in row 1
                            // column 3 skips read-only column 4, reaches 5, and so moves to row 2
                            // column 2; from row 2 it wraps to row 0.
                            nextColDisplayIndex++;
                        } while (nextColDisplayIndex <= colIndex - 1 && dataGrid.Columns[nextColDisplayIndex].IsReadOnly);
                        if (nextColDisplayIndex >= colIndex)
                        {
                            nextRowIndex = rowIndex + 1;
                            if (nextRowIndex >= rowCount)
                            {
                                nextRowIndex = 0;
                            }
                            if (nextColDisplayIndex >= dataGrid.Columns.Count)
                            {
                                for (int i = 0; i < colIndex; i++)
                                {
                                    if (!dataGrid.Columns[i].IsReadOnly)
                                    {
                                        nextColDisplayIndex = i;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    dataGrid.SelectedItem = dataGrid.Items[nextRowIndex];
                    // Unlike the Enter branch, Tab also sets CurrentCell, so the grid's current
                    // cell follows the move.
                    dataGrid.CurrentCell = new DataGridCellInfo(dataGrid.Items[nextRowIndex], dataGrid.Columns[nextColDisplayIndex]);

                    DataGridRow dataGridRow = dataGrid.ItemContainerGenerator.ContainerFromIndex(nextRowIndex) as DataGridRow;
                    if (dataGridRow != null)
                    {
                        DataGridCellsPresenter presenter = VisualHelper.GetChild<DataGridCellsPresenter>(dataGridRow);
                        if (presenter != null)
                        {
                        DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(nextColDisplayIndex);
                        if (cell != null)
                        {
                            NumericUpDown numericUpDown = VisualHelper.GetChild<NumericUpDown>(cell);
                            if (numericUpDown != null)
                            {
                                numericUpDown.Focus();
                            }
                        }
                        }
                    }
                }
            }
        }

        private void ChkCboStocks_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // The form is marked as edited on any selection change, including a deselection. Only
            // a selection writes SelectedStockId; deselecting leaves the previous id in place.
            haveInput = true;
            if (e.Item != null && e.IsSelected)
            {
                StockViewModel stockViewModel = e.Item as StockViewModel;
                StockInViewModel stockInViewModel = DataContext as StockInViewModel;
                // The event item must be a StockViewModel, since its Id is read right after the
                // cast.
                stockInViewModel.SelectedStockId = stockViewModel.Id;
            }
        }

        private void ChkCboShippers_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // This works the same way as the stock combo: any change marks the form as edited, and
            // only a selection writes SelectedCustomerId.
            haveInput = true;
            if (e.Item != null && e.IsSelected)
            {
                ShipperViewModel shipperViewModel = e.Item as ShipperViewModel;
                StockInViewModel stockInViewModel = DataContext as StockInViewModel;
                stockInViewModel.SelectedCustomerId = shipperViewModel.Id;
            }
        }

        /// <summary>
        /// Handles the DropDownOpened event of the ChkCboStocks control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ChkCboStocks_DropDownOpened(object sender, EventArgs e)
        {
            StockInViewModel stockInViewModel = DataContext as StockInViewModel;

            // The stock list is refreshed each time the drop-down opens. The comparison and any
            // rebuild happen inside the dispatched action on the UI thread.
            ChkCboStocks.IsLoading = true;

            FutureUtils.QueueWorkItem(new Action(() =>
            {
                BizVo<List<StockVo>> bizVo = GBiz.StockService.GetSimpleAll(null, 1);
                Dispatcher.Invoke(new Action(() =>
                {
                    ChkCboStocks.IsLoading = false;
                    if (!bizVo.Flag)
                    {
                        return;
                    }
                    List<StockVo> stockVoList = bizVo.Data;

                    // The selected id is read before the list can be cleared and written back
                    // after the rebuild, so the choice survives a refresh. It is written back even
                    // if that stock is no longer in the new list.
                    string selectedStockId = stockInViewModel.SelectedStockId;

                    bool changed = false;
                    // This uses the same two-way id comparison as the product list: matching id
                    // sets leave the list and its selection untouched, while an empty result with
                    // stocks still shown empties the list.
                    if (stockVoList != null && stockVoList.Count > 0)
                    {
                        foreach (StockVo stockVo in stockVoList)
                        {
                            if (!stockInViewModel.Stocks.Any(x => x.Id == stockVo.Id))
                            {
                                changed = true;
                                break;
                            }
                        }
                        foreach (StockViewModel stockViewModel in stockInViewModel.Stocks.ToList())
                        {
                            if (stockVoList.All(x => x.Id != stockViewModel.Id))
                            {
                                changed = true;
                                break;
                            }
                        }
                    }
                    else if (stockInViewModel.Stocks != null && stockInViewModel.Stocks.Count > 0)
                    {
                        changed = true;
                    }
                    
                    if (changed)
                    {
                        stockInViewModel.Stocks.Clear();
                        if (stockVoList != null && stockVoList.Count > 0)
                        {
                            foreach (StockVo stockVo in stockVoList)
                            {
                                StockViewModel stockViewModel = new StockViewModel();
                                stockViewModel.Id = stockVo.Id;
                                stockViewModel.Name = stockVo.Name;
                                stockInViewModel.Stocks.Add(stockViewModel);
                            }
                        }
                        stockInViewModel.SelectedStockId = selectedStockId;
                    }
                }));
            }));
        }

        /// <summary>
        /// Handles the DropDownOpened event of the ChkCboShippers control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void ChkCboShippers_DropDownOpened(object sender, EventArgs e)
        {
            StockInViewModel stockInViewModel = DataContext as StockInViewModel;

            // The shipper list is refreshed in the same way as the stock list, keeping the
            // selected customer id across a rebuild.
            ChkCboShippers.IsLoading = true;

            FutureUtils.QueueWorkItem(new Action(() =>
            {
                BizVo<List<ShipperVo>> bizVo = GBiz.ShipperService.GetSimpleList(1);
                Dispatcher.Invoke(new Action(() =>
                {
                    ChkCboShippers.IsLoading = false;
                    if (!bizVo.Flag)
                    {
                        return;
                    }

                    List<ShipperVo> shipperVoList = bizVo.Data;
                    bool changed = false;
                    // The selected customer id is read before the possible Clear and restored
                    // after the rebuild.
                    string selectedStockCustomerId = stockInViewModel.SelectedCustomerId;
                    if (shipperVoList != null && shipperVoList.Count > 0)
                    {
                        foreach (ShipperVo shipperVo in shipperVoList)
                        {
                            if (!stockInViewModel.Shippers.Any(x => x.Id == shipperVo.Id))
                            {
                                changed = true;
                                break;
                            }
                        }
                        foreach (ShipperViewModel shipperViewModel in stockInViewModel.Shippers.ToList())
                        {
                            if (shipperVoList.All(x => x.Id != shipperViewModel.Id))
                            {
                                changed = true;
                                break;
                            }
                        }
                    }
                    else if (stockInViewModel.Shippers != null && stockInViewModel.Shippers.Count > 0)
                    {
                        changed = true;
                    }
                    
                    if (changed)
                    {
                        stockInViewModel.Shippers.Clear();
                        if (shipperVoList != null && shipperVoList.Count > 0)
                        {
                            foreach (ShipperVo shipperVo in shipperVoList)
                            {
                                ShipperViewModel shipperViewModel = new ShipperViewModel();
                                shipperViewModel.Id = shipperVo.Id;
                                shipperViewModel.Name = shipperVo.Name;
                                // Phone is copied on rebuild as well, because printing reads it
                                // from the selected shipper.
                                shipperViewModel.Phone = shipperVo.Phone;
                                stockInViewModel.Shippers.Add(shipperViewModel);
                            }
                        }
                        stockInViewModel.SelectedCustomerId = selectedStockCustomerId;
                    }
                }));
            }));
        }

        #region DataGrid鼠标滚轮支持

        // The data grid scroll viewer.
        private ScrollViewer dataGridScrollViewer;

        /// <summary>
        /// Gets the data grid scroll viewer.
        /// </summary>
        /// <returns>The scroll viewer.</returns>
        private ScrollViewer GetDataGridScrollViewer()
        {
            // The first ScrollViewer found under DgStockInOrders is cached. While none is found
            // the field stays null and the search is repeated on the next call.
            if (dataGridScrollViewer == null)
            {
                dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(DgStockInOrders);
            }
            return dataGridScrollViewer;
        }

        /// <summary>
        /// Handles the PreviewMouseWheel event of the DataGrid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseWheelEventArgs"/> instance containing the event data.</param>
        private void DataGrid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // The wheel is turned into a pixel offset on DgScrollViewer only when the grid's own
            // viewer uses logical scrolling. Delta / 3 uses integer division, so one notch of +120
            // moves the offset up by 40 and -120 moves it down by 40; the event is not marked
            // handled.
            if (GetDataGridScrollViewer().CanContentScroll)
            {
                DgScrollViewer.ScrollToVerticalOffset(DgScrollViewer.VerticalOffset - e.Delta / 3);
            }
        }

        #endregion
    }
}
