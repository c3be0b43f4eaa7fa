/*
 * Drives a WPF form for entering one sale order. It can save the order, park it as a hang order,
 * or print it. On load, LoadData fetches products, accounts, shippers and several purchaser
 * settings in parallel on worker threads. It fills the view model's lists, preselects the
 * last-used values, and copies in a hang order if PrepareAddSaleOrder supplied one; all control
 * changes go back through the Dispatcher. While the user types, key-up handlers check each weight
 * or price against the configured warning limits and recalculate totals. SwitchFillDataMode locks
 * either the rough/tare pair or the net/jin pair, depending on which the user is filling in. Save,
 * hang and print each build a value object from the view model and send it on a worker thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Pages.Common;
using Syrenix.Pages.PurchaseSale.Collect;
using Syrenix.Pages.PurchaseSale.Remain;
using Syrenix.SDK.Extension;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Attach;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Common;
using Syrenix.ViewModels.PurchaseSale.Sale;
using Syrenix.Support;

namespace Syrenix.Pages.PurchaseSale.Sale
{
    /// <summary>
    /// SaleOrderDetailAddDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SaleOrderDetailAddDialog:Border
    {
        /// <summary>
        /// Whatever opened this dialog; after a save or hang its runtime type decides which page or
        /// dialog gets refreshed, and any other type gets no refresh.
        /// </summary>
        private readonly Object own;
        private SaleWarningConfirmDialog saleWarningConfirmDialog;
        /// <summary>
        /// Lock object used with the adding flag so that one save request at a time is sent from
        /// this dialog.
        /// </summary>
        private object addLock = new object();
        private Func<String, Task<List<ProductFeatureVo>>> loadProductFeatureFunc;
        /// <summary>
        /// Warning thresholds; LoadData replaces this with the server's values, and until then the
        /// empty instance's blank thresholds make the key-up handlers skip all warnings.
        /// </summary>
        private PurchaserConfigWarningVo warnConfigVo = new PurchaserConfigWarningVo();
        /// <summary>
        /// Set by any key press inside the dialog; when true, closing asks for confirmation instead
        /// of closing at once.
        /// </summary>
        private bool haveInput;
        /// <summary>
        /// Turned off by Close so that late key-up events neither raise warnings nor recalculate;
        /// OnLoaded turns it back on.
        /// </summary>
        private bool canWarning = true;
        /// <summary>
        /// While false, TxtBuyerName_TextChanged ignores changes, so text set from code does not
        /// open the buyer suggestion list.
        /// </summary>
        private bool canDropList = true;
        private SaleOrderHangViewModel saleOrderHangViewModel;
        private SaleOrderLeaveConfirmDialog saleOrderLeaveConfirmDialog;
        /// <summary>
        /// True from the moment a save request is queued until its reply has been handled; further
        /// Save clicks in that time do nothing.
        /// </summary>
        private bool adding = false;
        private SolidColorBrush inputColorBrush;
        private SolidColorBrush disableColorBrush;
        /// <summary>
        /// Current weight entry mode: 0 leaves all four weight boxes editable, 1 locks rough and
        /// tare (net or jin typed by hand), 2 locks net and jin (rough or tare typed).
        /// </summary>
        private int fillDataMode = 0;

        public SaleOrderDetailAddDialog(Object own)
        {
            InitializeComponent();
            this.own = own;
            // Any key press marks the form as edited, which BtnClose_OnClick checks.
            this.KeyDown += (o, args) =>
            {
                haveInput = true;
            };
            // White is used for editable weight boxes and the light grey brush for locked ones in
            // SwitchFillDataMode.
            inputColorBrush = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFFFF");
            disableColorBrush = (SolidColorBrush)new BrushConverter().ConvertFromString("#F7F9FA");
        }

        /// <summary>
        /// Runs each time the dialog is shown, so the save guard and warnings are re-armed and the
        /// lists reloaded on every opening.
        /// </summary>
        private void SaleOrderDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            adding = false;
            canWarning = true;
            LoadData();
            // Cleared after LoadData has only queued its work, so keys pressed from here on count
            // as user input.
            haveInput = false;
        }


        /// <summary>
        /// Queues seven independent requests on worker threads, then a high-priority item waits for
        /// all of them, checks each result and applies the data on the UI thread. Expects the
        /// DataContext to be a SaleOrderDetailViewModel, and reads saleOrderHangViewModel, so
        /// PrepareAddSaleOrder must run before the dialog loads for a hang order to be copied in.
        /// </summary>
        public void LoadData()
        {
            SaleOrderDetailViewModel vm = DataContext as SaleOrderDetailViewModel;

            // The seven queries run concurrently; their results are only read after WaitAll below,
            // in a fixed order.
            IWorkItemResult productWir = FutureUtils.QueueWorkItem(state => GBiz.ProductService.GetSimpleList(null, 1));

            IWorkItemResult accountWir = FutureUtils.QueueWorkItem(state => GBiz.AccountService.GetSimpleList(1));

            IWorkItemResult shipperWir = FutureUtils.QueueWorkItem(state => GBiz.ShipperService.GetSimpleList(1));

            IWorkItemResult clearingModeWir = FutureUtils.QueueWorkItem(state => GBiz.PurchaserConfigService.GetClearingMode());

            IWorkItemResult warningSwitchWir =
                FutureUtils.QueueWorkItem(state => GBiz.PurchaserConfigService.GetWarning());

            IWorkItemResult openOrderSettingWir =
                FutureUtils.QueueWorkItem(state => GBiz.PurchaserConfigService.GetOpenOrder());

            IWorkItemResult defaultAccountWir =
                FutureUtils.QueueWorkItem(state => GBiz.PurchaserConfigService.GetDefaultAccount());

            // Shown on the UI thread here and hidden from the waiting worker once all seven
            // requests have finished, whether or not they succeeded.
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // Blocks this worker item, not the UI thread, until every queued request has a
                // result.
                FutureThreadPool.WaitAll(new IWaitableResult[]
                {
                    productWir, accountWir, shipperWir,clearingModeWir, warningSwitchWir,openOrderSettingWir,defaultAccountWir
                });

                // Hiding happens before the result checks so the busy indicator disappears even
                // when an early return below abandons the load.
                Dispatcher.Invoke(() => BusyIndicator.Hide());

                //商品
                BizVo<List<ProductVo>> productBizVo = productWir.GetResult() as BizVo<List<ProductVo>>;
                // Each result is checked in turn; the first one whose Flag is false is shown to
                // the user and the whole load stops, leaving the lists and field defaults
                // untouched.
                if (!productBizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(productBizVo));
                    return;
                }

                //账号
                BizVo<List<AccountVo>> accountBizVo = accountWir.GetResult() as BizVo<List<AccountVo>>;
                if (!accountBizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(accountBizVo));
                    return;
                }

                //车牌
                BizVo<List<ShipperVo>> shipperBizVo = shipperWir.GetResult() as BizVo<List<ShipperVo>>;
                if (!shipperBizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(shipperBizVo));
                    return;
                }

                //计算方式
                BizVo<PurchaserConfigClearingModeVo> clearingModeBizVo =
                    clearingModeWir.GetResult() as BizVo<PurchaserConfigClearingModeVo>;
                if (!clearingModeBizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(clearingModeBizVo));
                    return;
                }

                //预警设置
                BizVo<PurchaserConfigWarningVo> warningSwitchBizVo =
                    warningSwitchWir.GetResult() as BizVo<PurchaserConfigWarningVo>;
                if (!warningSwitchBizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(warningSwitchBizVo));
                    return;
                }

                //下单设置
                BizVo<PurchaserConfigOpenOrderVo> purchaserConfigOpenOrderBizVo =
                    openOrderSettingWir.GetResult() as BizVo<PurchaserConfigOpenOrderVo>;
                if (!purchaserConfigOpenOrderBizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                        UIHelper.HandleRemoteResult(purchaserConfigOpenOrderBizVo));
                    return;
                }

                //收款账户
                BizVo<DataConfigDefaultDataVo> defaultAccountBizVo =
                    defaultAccountWir.GetResult() as BizVo<DataConfigDefaultDataVo>;
                if (!defaultAccountBizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(defaultAccountBizVo));
                    return;
                }

                // A display flag of 1 shows the matching label and input and any other value
                // collapses them; if the settings object is null the current visibility is kept.
                PurchaserConfigOpenOrderVo purchaserConfigOpenOrderVo = purchaserConfigOpenOrderBizVo.Data;
                if (purchaserConfigOpenOrderVo != null)
                {
                    Dispatcher.Invoke(() =>
                    {
                        //磅底
                        if (purchaserConfigOpenOrderVo.DisplayPoundBottom == 1)
                        {
                            this.TxtBlkPoundBottom.Visibility = Visibility.Visible;
                            this.GrdPoundBottom.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.TxtBlkPoundBottom.Visibility = Visibility.Collapsed;
                            this.GrdPoundBottom.Visibility = Visibility.Collapsed;
                        }

                        //账户
                        if (purchaserConfigOpenOrderVo.DisplayAccount == 1)
                        {
                            this.TxtBlkAccount.Visibility = Visibility.Visible;
                            this.CboAccounts.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.TxtBlkAccount.Visibility = Visibility.Collapsed;
                            this.CboAccounts.Visibility = Visibility.Collapsed;
                        }

                        //收购商电话
                        if (purchaserConfigOpenOrderVo.DisplayTraderPhone == 1)
                        {
                            this.TxtBlkBuyerPhone.Visibility = Visibility.Visible;
                            this.TxtBuyerPhone.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.TxtBlkBuyerPhone.Visibility = Visibility.Collapsed;
                            this.TxtBuyerPhone.Visibility = Visibility.Collapsed;
                        }

                        //开单时间
                        if (purchaserConfigOpenOrderVo.DisplayOrderTime == 1)
                        {
                            this.TxtBlkOrderTime.Visibility = Visibility.Visible;
                            this.DPOrderTime.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.TxtBlkOrderTime.Visibility = Visibility.Collapsed;
                            this.DPOrderTime.Visibility = Visibility.Collapsed;
                        }

                        //备注
                        if (purchaserConfigOpenOrderVo.DisplayRemark == 1)
                        {
                            this.TxtBlkRemark.Visibility = Visibility.Visible;
                            this.TxtRemark.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            this.TxtBlkRemark.Visibility = Visibility.Collapsed;
                            this.TxtRemark.Visibility = Visibility.Collapsed;
                        }
                    });
                }

                // Each list is cleared and rebuilt from the server data with only Id and Name
                // copied; null or empty data leaves the list empty.
                List<ProductVo> productVoList = productBizVo.Data;
                Dispatcher.Invoke(() =>
                {
                    vm.Products.Clear();
                    if (productVoList != null && productVoList.Count > 0)
                    {
                        foreach (ProductVo productVo in productVoList)
                        {
                            ProductViewModel productViewModel = new ProductViewModel();
                            productViewModel.Id = productVo.Id;
                            productViewModel.Name = productVo.Name;
                            vm.Products.Add(productViewModel);
                        }
                    }
                });


                List<AccountVo> accountVoList = accountBizVo.Data;
                Dispatcher.Invoke(() =>
                {
                    vm.Accounts.Clear();
                    if (accountVoList != null && accountVoList.Count > 0)
                    {
                        foreach (AccountVo accountVo in accountVoList)
                        {
                            AccountViewModel accountViewModel = new AccountViewModel();
                            accountViewModel.Id = accountVo.Id;
                            accountViewModel.Name = accountVo.Name;
                            vm.Accounts.Add(accountViewModel);
                        }
                    }
                });

                List<ShipperVo> shipperVoList = shipperBizVo.Data;
                Dispatcher.Invoke(() =>
                {
                    vm.Shippers.Clear();
                    if (shipperVoList != null && shipperVoList.Count > 0)
                    {
                        foreach (ShipperVo shipperVo in shipperVoList)
                        {
                            ShipperViewModel shipperViewModel = new ShipperViewModel();
                            shipperViewModel.Id = shipperVo.Id;
                            shipperViewModel.Name = shipperVo.Name;
                            vm.Shippers.Add(shipperViewModel);
                        }
                    }
                });

                // Assigned from the worker thread; the key-up handlers read it on the UI thread
                // afterwards.
                warnConfigVo = warningSwitchBizVo.Data;

                // The last values used for a sale are read here, on the worker thread, and applied
                // on the UI thread below.
                String lastProductId = GBiz.DataConfigService.GetSaleLastProductId();
                String lastAccountId = GBiz.DataConfigService.GetSaleLastAccountId();
                String lastShipperId = GBiz.DataConfigService.GetSaleLastShipperId();
                String lastUnitPrice = GBiz.DataConfigService.GetSaleLastUnitPrice();
                String lastCarChar = GBiz.DataConfigService.GetSaleLastCarChar();
                String lastCarRegion = GBiz.DataConfigService.GetSaleLastCarRegion();
                // Blank stored car letter and region fall back to fixed defaults so the two
                // car-number buttons never start empty.
                if (string.IsNullOrWhiteSpace(lastCarChar))
                {
                    lastCarChar = "H";
                }

                if (string.IsNullOrWhiteSpace(lastCarRegion))
                {
                    lastCarRegion = "鲁";
                }

                // Drop-list suggestions stay off for the whole synchronous Invoke below, so
                // setting BuyerName from a hang order does not open the buyer popup.
                canDropList = false;
                Dispatcher.Invoke(() =>
                {
                    if (vm.Products.Count > 0)
                    {
                        // The last-used product is preselected if it still exists, otherwise the
                        // first product; the account block below follows the same rule.
                        ProductViewModel product = vm.Products.FirstOrDefault(p => p.Id == lastProductId);
                        if (product == null)
                        {
                            product = vm.Products.FirstOrDefault();
                        }

                        vm.ProductId = product.Id;
                    }

                    if (vm.Accounts.Count > 0)
                    {
                        AccountViewModel account = vm.Accounts.FirstOrDefault(a => a.Id == lastAccountId);
                        if (account == null)
                        {
                            account = vm.Accounts.FirstOrDefault();
                        }

                        vm.AccountId = account.Id;
                    }

                    if (vm.Shippers.Count > 0)
                    {
                        // Shipper fallback has three steps: last-used id, then the shipper whose
                        // name equals the literal 主号, then the first shipper in the list.
                        ShipperViewModel shipperViewModel = vm.Shippers.FirstOrDefault(s => s.Id == lastShipperId);
                        if (shipperViewModel == null)
                        {
                            shipperViewModel = vm.Shippers.FirstOrDefault(s => s.Name == "主号");
                        }

                        if (shipperViewModel == null)
                        {
                            shipperViewModel = vm.Shippers.FirstOrDefault();
                        }

                        vm.ShipperId = shipperViewModel.Id;
                    }

                    // The last unit price is applied even when blank; a hang order's price below
                    // replaces it.
                    vm.UnitPrice = lastUnitPrice;

                    PurchaserConfigClearingModeVo clearingModeVo = clearingModeBizVo.Data;
                    vm.ClearingMoneyMode = clearingModeVo.ClearingMoneyMode;
                    vm.ClearingVolumeMode = clearingModeVo.ClearingVolumeMode;
                    // PoundBottomStatus copies the display flag, so 1 means the pound bottom is in
                    // use; that makes the pound-bottom warning check active and sends the flag
                    // with the order.
                    if (purchaserConfigOpenOrderVo != null)
                    {
                        vm.PoundBottomStatus = purchaserConfigOpenOrderVo.DisplayPoundBottom;
                    }
                    else
                    {
                        vm.PoundBottomStatus = 0;
                    }

                    // The car buttons get the last-used or default region and letter; a hang order
                    // of trader type 2 overwrites them below.
                    BtnCarRegion.Content = lastCarRegion;
                    BtnCarChar.Content = lastCarChar;
                    //复制挂单
                    if (saleOrderHangViewModel != null)
                    {
                        // Copying a hang order overrides the last-used defaults above; nullable
                        // numbers are copied only when present, so missing ones keep the values
                        // from Reset.
                        vm.HangId = saleOrderHangViewModel.OrderId;
                        vm.ProductId = saleOrderHangViewModel.ProductId;
                        vm.AccountId = saleOrderHangViewModel.AccountId;
                        vm.ShipperId = saleOrderHangViewModel.ShipperId;
                        vm.WorkerId = saleOrderHangViewModel.WorkerId;
                        vm.WorkerName = saleOrderHangViewModel.WorkerName;
                        vm.BuyerPhone = saleOrderHangViewModel.BuyerPhone;
                        vm.BuyerName = saleOrderHangViewModel.BuyerName;
                        if (saleOrderHangViewModel.UnitPrice != null)
                        {
                            vm.UnitPrice = saleOrderHangViewModel.UnitPrice.ToStr();
                        }

                        if (saleOrderHangViewModel.PoundBottom != null)
                        {
                            vm.PoundBottom = saleOrderHangViewModel.PoundBottom.ToStr();
                        }

                        if (saleOrderHangViewModel.RoughVolume != null)
                        {
                            vm.RoughVolume = saleOrderHangViewModel.RoughVolume.ToStr();
                        }


                        if (saleOrderHangViewModel.TareVolume != null)
                        {
                            vm.TareVolume = saleOrderHangViewModel.TareVolume.ToStr();
                        }

                        if (saleOrderHangViewModel.NetVolume != null)
                        {
                            vm.NetVolume = saleOrderHangViewModel.NetVolume.ToStr();
                        }

                        // Trader type 1 means a named buyer (toggle checked); type 2 means a car
                        // number stored in BuyerName as region character, letter character, then
                        // the number.
                        if (saleOrderHangViewModel.TraderType == 1)
                        {
                            vm.BuyerName = saleOrderHangViewModel.BuyerName;
                            TgeBtnCarNumber.IsChecked = true;
                        }
                        else if (saleOrderHangViewModel.TraderType == 2)
                        {
                            String carRegion = null;
                            String carChar = null;
                            TgeBtnCarNumber.IsChecked = false;
                            String buyerName = saleOrderHangViewModel.BuyerName;
                            // Splits the stored name by position, e.g. "AB123" gives region "A",
                            // letter "B" and car number "123"; a name of one character or less
                            // leaves region and letter null.
                            if (!string.IsNullOrWhiteSpace(buyerName) && buyerName.Length > 1)
                            {
                                carRegion = buyerName.Substring(0, 1);
                                carChar = buyerName.Substring(1, 1);
                            }

                            // A two-character name such as "AB" gives an empty car number, since
                            // Substring(2) returns an empty string at the end.
                            vm.CarNumber = buyerName != null && buyerName.Length > 1 ? buyerName.Substring(2) : null;
                            this.BtnCarRegion.Content = carRegion;
                            this.BtnCarChar.Content = carChar;
                        }

                        // The entry mode is chosen from which weights the hang order had: rough or
                        // tare present gives mode 2, only net present gives mode 1, none gives
                        // mode 0. The true/false argument matches the one the key handlers use for
                        // each mode.
                        if (StringUtils.IsNotBlank(vm.TareVolume) || StringUtils.IsNotBlank(vm.RoughVolume))
                        {
                            SwitchFillDataMode(2);
                            vm.CalcJinWeight(true);
                            vm.CalcTotalData(true);
                        }
                        else if (StringUtils.IsBlank(vm.TareVolume) && StringUtils.IsBlank(vm.RoughVolume) &&
                                 StringUtils.IsNotBlank(vm.NetVolume))
                        {
                            SwitchFillDataMode(1);
                            vm.CalcJinWeight(false);
                            vm.CalcTotalData(false);
                        }
                        else
                        {
                            SwitchFillDataMode(0);
                            vm.CalcJinWeight(true);
                            vm.CalcTotalData(true);
                        }
                    }

                    // Focus goes to whichever buyer input is visible: the car-number grid first,
                    // otherwise the buyer-name box.
                    if (GrdCarNumber.Visibility == Visibility.Visible)
                    {
                        this.TxtCarNumber.Focus();
                    }
                    else if (BrdBuyerName.Visibility == Visibility.Visible)
                    {
                        this.TxtBuyerName.Focus();
                    }
                });
                // Re-enabled only after the synchronous Invoke has returned; if a result check
                // above returned early, this line is not reached and suggestions stay off until a
                // buyer is picked from the popup.
                canDropList = true;
            }, WorkItemPriority.High);
        }


        /// <summary>
        /// Prepares a fresh form before the dialog is shown: clears the view model, unlocks all
        /// weight boxes and sets the order date to today. Passing a hang order makes the next
        /// LoadData copy its values in; passing null clears any hang order left from an earlier
        /// use.
        /// </summary>
        public void PrepareAddSaleOrder(SaleOrderHangViewModel saleOrderHangViewModel = null)
        {
            SaleOrderDetailViewModel vm = DataContext as SaleOrderDetailViewModel;
            vm.Reset();
            // SwitchFillDataMode only changes controls when the mode differs from the stored one,
            // so this unlocks boxes left locked by a previous use of the dialog.
            SwitchFillDataMode(0);
            // The date comes from DateUtils as a string and is parsed back into a DateTime.
            vm.OrderTime = Convert.ToDateTime(DateUtils.ToDayCharYmh());
            this.saleOrderHangViewModel = saleOrderHangViewModel;
        }


        /// <summary>
        /// Validates the form, builds a SaleOrderVo and sends it on a worker thread. On success it
        /// closes the dialog and refreshes the owner. Every failed check shows one error message
        /// and returns without sending anything.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            SaleOrderDetailViewModel vm = DataContext as SaleOrderDetailViewModel;

            String buyerName = null;
            int traderType = 1;
            String carChar = Convert.ToString(this.BtnCarChar.Content);
            String carRegion = Convert.ToString(this.BtnCarRegion.Content);
            // A checked toggle sends the typed buyer name as trader type 1; otherwise the name is
            // built from region, letter and trimmed car number as trader type 2, and stays null
            // when the car number is blank.
            if (TgeBtnCarNumber.IsChecked == true)
            {
                buyerName = vm.BuyerName;
                traderType = 1;
            }
            else
            {
                String carNumber = vm.CarNumber;
                if (!string.IsNullOrWhiteSpace(carNumber))
                {
                    buyerName = carRegion + carChar + carNumber.Trim();
                }

                traderType = 2;
            }

            String hangId = vm.HangId;
            String buyerPhone = vm.BuyerPhone;
            String productId = vm.ProductId;
            String shipperId = vm.ShipperId;
            String accountId = vm.AccountId;
            int clearingMoneyMode = vm.ClearingMoneyMode;
            int clearingVolumeMode = vm.ClearingVolumeMode;
            int? poundBottomStatus = vm.PoundBottomStatus;
            // OrderTime must have a value here; only the date part is sent.
            String orderTime = vm.OrderTime.Value.ToString("yyyy-MM-dd");
            String remark = vm.Remark;
            String workerId = vm.WorkerId;
            String workerName = vm.WorkerName;
            // Format checks run before any conversion below, so each string is either numeric or
            // blank when it is converted; blank passes these checks.
            if (!NumberUtils.IsNumericWithBlank(vm.UnitPrice))
            {
                Growl.Error("单价数据格式不正确");
                return;
            }

            if (!NumberUtils.IsNumericWithBlank(vm.PoundBottom))
            {
                Growl.Error("磅底数据格式不正确");
                return;
            }

            if (!NumberUtils.IsNumericWithBlank(vm.RoughVolume))
            {
                Growl.Error("毛重数据格式不正确");
                return;
            }

            if (!NumberUtils.IsNumericWithBlank(vm.TareVolume))
            {
                Growl.Error("皮重数据格式不正确");
                return;
            }

            if (!NumberUtils.IsNumericWithBlank(vm.NetVolume))
            {
                Growl.Error("净重数据格式不正确");
                return;
            }

            if (!NumberUtils.IsNumericWithBlank(vm.JinWeight))
            {
                Growl.Error("斤重数据格式不正确");
                return;
            }

            // Price, pound bottom and net weight become plain numbers, while rough and tare stay
            // nullable so a blank value can be sent as null.
            decimal unitPrice = vm.UnitPrice.ToDecimal();
            double poundBottom = vm.PoundBottom.ToDouble();
            double? roughVolume = vm.RoughVolume.ToDoubleNull();
            double? tareVolume = vm.TareVolume.ToDoubleNull();
            double netVolume = vm.NetVolume.ToDouble();
            decimal totalPrice = vm.TotalPrice;
            // The weight check uses twice the net volume, so any net volume of zero or below is
            // rejected, e.g. net 1.5 gives 3 and passes, net 0 gives 0 and fails.
            double weight = netVolume * 2;

            // Product and shipper must be chosen; account and worker may be empty.
            if (string.IsNullOrWhiteSpace(productId))
            {
                Growl.Error("商品不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(shipperId))
            {
                Growl.Error("收购商不能为空");
                return;
            }

            // The phone is optional; it is validated only when something was typed.
            if (!string.IsNullOrWhiteSpace(buyerPhone) && !CheckUtils.CheckPhone(buyerPhone))
            {
                Growl.Error("联系电话格式不正确");
                return;
            }

            if (weight <= 0)
            {
                Growl.Error("订单总重量必须大于0");
                return;
            }

            // Every value was read from the view model above on the UI thread; the worker below
            // only sees this finished object.
            SaleOrderVo saleOrderVo = new SaleOrderVo();
            saleOrderVo.HangId = hangId;
            saleOrderVo.TraderType = traderType;
            saleOrderVo.BuyerName = buyerName;
            saleOrderVo.BuyerPhone = buyerPhone;
            saleOrderVo.ProductId = productId;
            saleOrderVo.ClearingMoneyMode = clearingMoneyMode;
            saleOrderVo.ClearingVolumeMode = clearingVolumeMode;
            saleOrderVo.PoundBottomStatus = poundBottomStatus;
            saleOrderVo.ShipperId = shipperId;
            saleOrderVo.OrderTime = orderTime;
            saleOrderVo.AccountId = accountId;
            saleOrderVo.WorkerId = workerId;
            saleOrderVo.WorkerName = workerName;
            saleOrderVo.UnitPrice = unitPrice;
            saleOrderVo.PoundBottom = poundBottom;
            saleOrderVo.RoughVolume = roughVolume;
            saleOrderVo.TareVolume = tareVolume;
            saleOrderVo.NetVolume = netVolume;
            saleOrderVo.Remark = remark;
            saleOrderVo.CarChar = carChar;
            saleOrderVo.CarRegion = carRegion;
            // The flag is tested before and inside the lock; it stays set until the worker's reply
            // is handled, so clicks in between fall through without sending.
            if (!adding)
            {
                lock (addLock)
                {
                    if (!adding)
                    {
                        adding = true;
                        BusyIndicator.Show();
                        FutureUtils.QueueWorkItem(() =>
                        {
                            // The request runs on a worker thread; each UI change after it goes
                            // through Dispatcher.Invoke.
                            BizVo<String> bizVo =
                                GBiz.ExchangeSaleOrderService
                                    .AddSaleOrder(saleOrderVo);
                            Dispatcher.Invoke(() => BusyIndicator.Hide());
                            if (!bizVo.Flag)
                            {
                                Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                                // On failure the flag is reset so the user can correct the form
                                // and save again.
                                adding = false;
                                return;
                            }

                            // On success the main dialog host is hidden first, then the owner that
                            // opened this dialog is refreshed.
                            Dispatcher.Invoke((() =>
                            {
                                DialogHost.Hide("MainDialogHost");
                                Growl.Success("保存成功");

                                // Only the four owner types below are refreshed; the main page
                                // also has its search reset before reloading.
                                if (own is SaleOrderMainPage)
                                {
                                    SaleOrderMainPage saleOrderMainPage = own as SaleOrderMainPage;
                                    saleOrderMainPage.ResetSearch();
                                    saleOrderMainPage.RefreshData();
                                    // The hang-order count on the main page changes only when the
                                    // saved order came from a hang order, i.e. HangId was set.
                                    if (!string.IsNullOrWhiteSpace(hangId))
                                    {
                                        saleOrderMainPage.RefreshHangOrderCount();
                                    }
                                }
                                else if (own is RemainShipperExOrderDialog)
                                {
                                    RemainShipperExOrderDialog remainShipperExOrderDialog =
                                        own as RemainShipperExOrderDialog;
                                    remainShipperExOrderDialog.RefreshData();
                                }
                                else if (own is RemainProductExOrderDialog)
                                {
                                    RemainProductExOrderDialog remainProductExOrderDialog =
                                        own as RemainProductExOrderDialog;
                                    remainProductExOrderDialog.RefreshData();
                                }
                                else if (own is RemainOrderPage)
                                {
                                    RemainOrderPage remainOrderPage =
                                        own as RemainOrderPage;
                                    remainOrderPage.RefreshData();
                                }

                                // Reset inside the success callback, so a second save is possible
                                // only after the UI has been updated.
                                adding = false;
                            }));
                        }, WorkItemPriority.High);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation only if a key was pressed since loading; one confirm dialog is
        /// created on first use and reused after that.
        /// </summary>
        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            if (haveInput)
            {
                if (saleOrderLeaveConfirmDialog == null)
                {
                    saleOrderLeaveConfirmDialog = new SaleOrderLeaveConfirmDialog(this);
                }

                DialogHost.Show(saleOrderLeaveConfirmDialog);
            }
            else
            {
                // With no keyboard input the dialog closes straight away.
                Close();
            }
        }

        /// <summary>
        /// 关闭弹窗
        /// </summary>
        public void Close()
        {
            // Warnings are turned off before hiding, so key-up events still pending cannot open a
            // warning over a closing dialog.
            canWarning = false;
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// 挂单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnHangOrder_Click(object sender, RoutedEventArgs e)
        {
            // Parks the current form as a hang order. Unlike saving, nothing is validated: each
            // number is converted to a nullable value, so blanks are sent as null. The dialog
            // closes only if the server accepts the hang order.
            SaleOrderDetailViewModel vm = DataContext as SaleOrderDetailViewModel;

            String buyerName = null;
            int traderType = 1;
            if (TgeBtnCarNumber.IsChecked == true)
            {
                buyerName = vm.BuyerName;
                traderType = 1;
            }
            else
            {
                String carNumber = vm.CarNumber;
                if (!string.IsNullOrWhiteSpace(carNumber))
                {
                    // Car-number buyers get region, letter and trimmed number joined, the same
                    // format that LoadData splits apart when the hang order is reopened.
                    buyerName = $"{this.BtnCarRegion.Content}{this.BtnCarChar.Content}{carNumber.Trim()}";
                }

                traderType = 2;
            }

            String hangId = vm.HangId;
            String buyerPhone = vm.BuyerPhone;
            String productId = vm.ProductId;
            String shipperId = vm.ShipperId;
            String accountId = vm.AccountId;
            int clearingMoneyMode = vm.ClearingMoneyMode;
            int clearingVolumeMode = vm.ClearingVolumeMode;
            int poundBottomStatus = vm.PoundBottomStatus;
            String workerId = vm.WorkerId;
            String workerName = vm.WorkerName;
            String orderTime = vm.OrderTime.Value.ToString("yyyy-MM-dd");;
            decimal? unitPrice = vm.UnitPrice.ToDecimalNull();
            double? poundBottom = vm.PoundBottom.ToDoubleNull();
            double? roughVolume = vm.RoughVolume.ToDoubleNull();
            double? tareVolume = vm.TareVolume.ToDoubleNull();
            double? netVolume = vm.NetVolume.ToDoubleNull();
            decimal? totalPrice = vm.TotalPrice;

            // Id is the current HangId, which is set when the form was copied from a hang order.
            SaleOrderHangVo saleOrderHangVo = new SaleOrderHangVo();
            saleOrderHangVo.Id = hangId;
            saleOrderHangVo.TraderType = traderType;
            saleOrderHangVo.BuyerName = buyerName;
            saleOrderHangVo.BuyerPhone = buyerPhone;
            saleOrderHangVo.ProductId = productId;
            saleOrderHangVo.ClearingMoneyMode = clearingMoneyMode;
            saleOrderHangVo.ClearingVolumeMode = clearingVolumeMode;
            saleOrderHangVo.PoundBottomStatus = poundBottomStatus;
            saleOrderHangVo.ShipperId = shipperId;
            saleOrderHangVo.AccountId = accountId;
            saleOrderHangVo.WorkerId = workerId;
            saleOrderHangVo.WorkerName = workerName;
            saleOrderHangVo.OrderTime = orderTime;
            saleOrderHangVo.UnitPrice = unitPrice;
            saleOrderHangVo.PoundBottom = poundBottom;
            saleOrderHangVo.RoughVolume = roughVolume;
            saleOrderHangVo.TareVolume = tareVolume;
            saleOrderHangVo.NetVolume = netVolume;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<String> bizVo =
                    GBiz.ExchangeSaleOrderService.HangSaleOrder(saleOrderHangVo);
                Dispatcher.Invoke(() => BusyIndicator.Hide());
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                        UIHelper.HandleRemoteResult(bizVo));
                    return;
                }

                Dispatcher.Invoke(() =>
                {
                    Growl.Success("挂单成功");
                    // Only the main page shows a hang-order count, so only it is refreshed here.
                    if (own is SaleOrderMainPage)
                    {
                        SaleOrderMainPage page =
                            own as SaleOrderMainPage;
                        page.RefreshHangOrderCount();
                    }

                    // Close also hides the main dialog host and turns warnings off.
                    Close();
                });
            }, WorkItemPriority.High);
        }

        /// <summary>
        /// Prints the order as it stands on screen; the only check is that the chosen product
        /// exists in the list. The print request runs on a worker thread; only failures are
        /// reported, and the dialog stays open either way.
        /// </summary>
        private void BtnPrint_OnClick(object sender, RoutedEventArgs e)
        {
            SaleOrderDetailViewModel saleOrderDetailViewModel = DataContext as SaleOrderDetailViewModel;

            // The product must be found in the loaded list because its name is printed.
            ProductViewModel productViewModel =
                saleOrderDetailViewModel.Products.FirstOrDefault(product => product.Id == saleOrderDetailViewModel.ProductId);
            if (string.IsNullOrWhiteSpace(saleOrderDetailViewModel.ProductId) || productViewModel == null)
            {
                Growl.Error("商品不能为空");
                return;
            }

            ExchangeSaleOrderPrintVo exchangeSaleOrderPrintVo =
                new ExchangeSaleOrderPrintVo();
            String buyerName = null;
            // For car-number buyers the printed name joins region, letter and car number; a null
            // car number leaves just region and letter.
            if (TgeBtnCarNumber.IsChecked == true)
            {
                buyerName = saleOrderDetailViewModel.BuyerName;
            }
            else
            {
                String carNumber = saleOrderDetailViewModel.CarNumber;
                buyerName = $"{this.BtnCarRegion.Content}{this.BtnCarChar.Content}{carNumber}";
            }

            exchangeSaleOrderPrintVo.BuyerName = buyerName;
            exchangeSaleOrderPrintVo.BuyerPhone = saleOrderDetailViewModel.BuyerPhone;
            exchangeSaleOrderPrintVo.ProductName = productViewModel.Name;
            exchangeSaleOrderPrintVo.Sn = saleOrderDetailViewModel.OrderSn;
            // Unlike save and hang, the printed time keeps hours, minutes and seconds.
            exchangeSaleOrderPrintVo.OrderTime = DateUtils.Format(Convert.ToDateTime(saleOrderDetailViewModel.OrderTime),
                "yyyy-MM-dd HH:mm:ss");
            exchangeSaleOrderPrintVo.UnitPrice = saleOrderDetailViewModel.UnitPrice.ToDecimal();
            exchangeSaleOrderPrintVo.PoundBottom = saleOrderDetailViewModel.PoundBottom.ToDouble();
            exchangeSaleOrderPrintVo.RoughVolume = saleOrderDetailViewModel.RoughVolume.ToDoubleNull();
            exchangeSaleOrderPrintVo.TareVolume = saleOrderDetailViewModel.TareVolume.ToDoubleNull();
            exchangeSaleOrderPrintVo.NetVolume = saleOrderDetailViewModel.NetVolume.ToDouble();
            exchangeSaleOrderPrintVo.TotalPrice = saleOrderDetailViewModel.TotalPrice;
            // Total volume is twice the net volume, the same doubling the save check uses for
            // weight.
            exchangeSaleOrderPrintVo.TotalVolume = saleOrderDetailViewModel.NetVolume.ToDouble() * 2;
            exchangeSaleOrderPrintVo.WorkerName = saleOrderDetailViewModel.WorkerName;
            exchangeSaleOrderPrintVo.Remark = saleOrderDetailViewModel.Remark;
            exchangeSaleOrderPrintVo.PoundBottomStatus = saleOrderDetailViewModel.PoundBottomStatus;
            // Nothing is shown on success; only a failed result is passed to UIHelper on the UI
            // thread.
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo bizVo = GBiz.ExchangeSaleOrderService.PrintOrder(
                    exchangeSaleOrderPrintVo);

                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                }
            }, WorkItemPriority.High);
        }

        /// <summary>
        /// Opens the region picker with the button's current text preselected; the choice comes
        /// back through PopupCarRegion_OnOnItemChecked.
        /// </summary>
        private void BtnCarRegion_OnClick(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // Content can be a non-string object, so it is converted before being passed to the
            // popup.
            this.PopupCarRegion.setCheckedContent(Convert.ToString(btn.Content));
            this.PopupCarRegion.IsOpen = true;
        }

        private void BtnCarChar_OnClick(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            this.PopupCarChar.setCheckedContent(Convert.ToString(btn.Content));
            this.PopupCarChar.IsOpen = true;
        }

        /// <summary>
        /// After each key in the pound-bottom box, a value over the warning limit shows the warning
        /// dialog; otherwise the net volume and totals are recalculated when rough or tare exists.
        /// </summary>
        private void TxtPoundBottom_OnKeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
            // This check comes before anything else, so after Close neither warnings nor
            // recalculation happen.
            if (!canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = DataContext as SaleOrderDetailViewModel;
            // A blank threshold skips the warning; a threshold that parses to 0 (the fallback for
            // unparsable text) also disables it.
            if (StringUtils.IsNotBlank(warnConfigVo.PoundBottomWarning))
            {
                double actualVal = saleOrderDetailViewModel.PoundBottom.ToDouble();
                double configVal = warnConfigVo.PoundBottomWarning.ToDouble(0);
                // The pound-bottom warning applies only when pound bottom is enabled (status 1),
                // e.g. limit 5 with 6 entered shows the warning, with 5 entered it does not.
                if (saleOrderDetailViewModel.PoundBottomStatus == 1 && configVal != 0 && actualVal > configVal)
                {
                    if (saleWarningConfirmDialog == null)
                    {
                        saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    saleWarningConfirmDialog.TextBox1 = txt;
                    saleWarningConfirmDialog.setMessage("磅底", "设置-预警设置");
                    DialogHost.Show(saleWarningConfirmDialog);
                    // The return skips recalculation, so totals keep their old values while the
                    // warning is open.
                    return;
                }
            }

            // The net volume is recalculated only from rough/tare; in manual net mode, with both
            // blank, pound bottom changes nothing.
            if (!string.IsNullOrWhiteSpace(saleOrderDetailViewModel.RoughVolume) ||
                !string.IsNullOrWhiteSpace(saleOrderDetailViewModel.TareVolume))
            {
                saleOrderDetailViewModel.CalcNetVolume();
                saleOrderDetailViewModel.CalcTotalData(true);
            }
        }

        /// <summary>
        /// Unit-price key-up: a price above a non-zero limit shows the warning, otherwise the
        /// totals are recalculated.
        /// </summary>
        private void TxtUnitPrice_OnKeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (!canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = DataContext as SaleOrderDetailViewModel;
            if (StringUtils.IsNotBlank(warnConfigVo.UnitPriceWarning))
            {
                decimal actualVal = saleOrderDetailViewModel.UnitPrice.ToDecimal();
                decimal configVal = warnConfigVo.UnitPriceWarning.ToDecimal(0);
                // Decimal comparison, e.g. limit 3.5 with 3.6 entered warns, 3.5 does not because
                // the test is strictly greater.
                if (configVal != 0 && actualVal > configVal)
                {
                    if (saleWarningConfirmDialog == null)
                    {
                        saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    saleWarningConfirmDialog.TextBox1 = txt;
                    saleWarningConfirmDialog.setMessage("单价", "设置-预警设置");
                    DialogHost.Show(saleWarningConfirmDialog);
                    return;
                }
            }

            // The true argument matches the rough/tare path; the unit price itself does not choose
            // a mode.
            saleOrderDetailViewModel.CalcTotalData(true);
        }

        /// <summary>
        /// Tare key-up: checks the tare limit, then either unlocks all weight boxes and clears
        /// volumes when rough and tare are both empty, or switches to mode 2 and recalculates net
        /// and totals.
        /// </summary>
        private void TxtTareVolume_OnKeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
            TextBox txtRoughVolume = this.TxtRoughVolume;
            if (!canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = DataContext as SaleOrderDetailViewModel;
            if (StringUtils.IsNotBlank(warnConfigVo.TareVolumeWarning))
            {
                double actualVal = saleOrderDetailViewModel.TareVolume.ToDouble();
                double configVal = warnConfigVo.TareVolumeWarning.ToDouble(0);
                if (configVal != 0 && actualVal > configVal)
                {
                    if (saleWarningConfirmDialog == null)
                    {
                        saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    saleWarningConfirmDialog.TextBox1 = txt;
                    saleWarningConfirmDialog.setMessage("皮重", "设置-预警设置");
                    DialogHost.Show(saleWarningConfirmDialog);
                    return;
                }
            }

            // Emptiness is read from the two text boxes' Text, not from the view model.
            if (string.IsNullOrEmpty(txtRoughVolume.Text) && string.IsNullOrEmpty(txt.Text))
            {
                SwitchFillDataMode(0);
                saleOrderDetailViewModel.ResetVolume();
            }
            else
            {
                SwitchFillDataMode(2);
                saleOrderDetailViewModel.CalcNetVolume();
                saleOrderDetailViewModel.CalcTotalData(true);
            }
        }

        /// <summary>
        /// Rough-volume key-up, the mirror of the tare handler: both boxes empty returns to mode 0
        /// with volumes reset, anything typed locks net and jin and recalculates.
        /// </summary>
        private void TxtRoughVolume_OnKeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
            TextBox txtTareVolume = this.TxtTareVolume;
            if (!canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = DataContext as SaleOrderDetailViewModel;
            if (StringUtils.IsNotBlank(warnConfigVo.RoughVolumeWarning))
            {
                double actualVal = saleOrderDetailViewModel.RoughVolume.ToDouble();
                double configVal = warnConfigVo.RoughVolumeWarning.ToDouble(0);
                if (configVal != 0 && actualVal > configVal)
                {
                    if (saleWarningConfirmDialog == null)
                    {
                        saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    saleWarningConfirmDialog.TextBox1 = txt;
                    saleWarningConfirmDialog.setMessage("毛重", "设置-预警设置");
                    DialogHost.Show(saleWarningConfirmDialog);
                    return;
                }
            }

            if (string.IsNullOrEmpty(txt.Text) && string.IsNullOrEmpty(txtTareVolume.Text))
            {
                SwitchFillDataMode(0);
                saleOrderDetailViewModel.ResetVolume();
            }
            else
            {
                SwitchFillDataMode(2);
                saleOrderDetailViewModel.CalcNetVolume();
                saleOrderDetailViewModel.CalcTotalData(true);
            }
        }

        /// <summary>
        /// Net-volume key-up: checks the net limit, then an empty box returns to mode 0 and a typed
        /// value switches to mode 1, locking rough and tare.
        /// </summary>
        private void TxtNetVolume_OnKeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (!canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = DataContext as SaleOrderDetailViewModel;
            if (StringUtils.IsNotBlank(warnConfigVo.NetVolumeWarning))
            {
                double actualVal = saleOrderDetailViewModel.NetVolume.ToDouble();
                double configVal = warnConfigVo.NetVolumeWarning.ToDouble(0);
                if (configVal != 0 && actualVal > configVal)
                {
                    if (saleWarningConfirmDialog == null)
                    {
                        saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    saleWarningConfirmDialog.TextBox1 = txt;
                    // The warning dialog also receives the jin-weight box, since that value is
                    // derived from the net volume.
                    saleWarningConfirmDialog.TextBox2 = this.TxtJinWeight;
                    saleWarningConfirmDialog.setMessage("净重", "设置-预警设置");
                    DialogHost.Show(saleWarningConfirmDialog);
                    // Even when the warning shows, the jin weight is recalculated from the new net
                    // volume before returning; the totals are not.
                    saleOrderDetailViewModel.CalcJinWeight(true);
                    return;
                }
            }

            // Emptiness is checked on the box's own text; an empty box clears all volumes.
            if (string.IsNullOrEmpty(txt.Text))
            {
                SwitchFillDataMode(0);
                saleOrderDetailViewModel.ResetVolume();
            }
            else
            {
                // Mode 1 derives the jin weight from the typed net volume and recalculates the
                // totals with false, the flag used for manual net or jin entry.
                SwitchFillDataMode(1);
                saleOrderDetailViewModel.CalcJinWeight(false);
                saleOrderDetailViewModel.CalcTotalData(false);
            }
        }

        /// <summary>
        /// Jin-weight key-up: the reverse of the net handler, deriving the net volume from the jin
        /// weight; an empty box returns to mode 0 and resets the volumes.
        /// </summary>
        private void TxtJinWeight_OnKeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;
            if (!canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = DataContext as SaleOrderDetailViewModel;
            if (StringUtils.IsNotBlank(warnConfigVo.JinWeightWarning))
            {
                double actualVal = saleOrderDetailViewModel.JinWeight.ToDouble();
                double configVal = warnConfigVo.JinWeightWarning.ToDouble(0);
                if (configVal != 0 && actualVal > configVal)
                {
                    if (saleWarningConfirmDialog == null)
                    {
                        saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    saleWarningConfirmDialog.TextBox1 = txt;
                    saleWarningConfirmDialog.TextBox2 = this.TxtNetVolume;
                    saleWarningConfirmDialog.setMessage("斤重", "设置-预警设置");
                    DialogHost.Show(saleWarningConfirmDialog);
                    // When the warning shows, the net volume is still derived from the new jin
                    // weight; totals are left until the next key-up.
                    saleOrderDetailViewModel.CalcJinWeightToNetVolume();
                    return;
                }
            }

            // The warning dialog also gets the net box when shown; without a warning, an empty box
            // resets and a value switches to mode 1.
            if (string.IsNullOrEmpty(txt.Text))
            {
                SwitchFillDataMode(0);
                saleOrderDetailViewModel.ResetVolume();
            }
            else
            {
                SwitchFillDataMode(1);
                saleOrderDetailViewModel.CalcJinWeightToNetVolume();
                saleOrderDetailViewModel.CalcTotalData(false);
            }
        }

        /// <summary>
        /// Selects the whole text on focus so typing replaces the old value.
        /// </summary>
        private void Txt_OnGotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox)?.SelectAll();
        }

        /// <summary>
        /// Applies the lock state for a weight-entry mode only when it differs from the stored one,
        /// then records the mode. Locked boxes become read-only, leave the tab order, lose focus
        /// and get the grey brush; unlocked boxes get the opposite settings. Values other than 0, 1
        /// and 2 change no control but are still stored.
        /// </summary>
        private void SwitchFillDataMode(int mode)
        {
            // Mode 1 locks rough and tare, with a placeholder saying net weight was entered by
            // hand, and unlocks net and jin.
            if (mode == 1 && fillDataMode != mode)
            {
                this.TxtTareVolume.Focusable = false;
                this.TxtTareVolume.IsTabStop = false;
                this.TxtTareVolume.IsReadOnly = true;
                this.TxtTareVolume.Background = disableColorBrush;
                this.TxtTareVolume.Cursor = Cursors.Arrow;
                this.TxtTareVolume.SetValue(TextAttach.PlaceholderProperty, "已手动输入净重");
                this.TxtRoughVolume.Focusable = false;
                this.TxtRoughVolume.IsTabStop = false;
                this.TxtRoughVolume.IsReadOnly = true;
                this.TxtRoughVolume.Background = disableColorBrush;
                this.TxtRoughVolume.Cursor = Cursors.Arrow;
                this.TxtRoughVolume.SetValue(TextAttach.PlaceholderProperty, "已手动输入净重");
                this.TxtNetVolume.Focusable = true;
                this.TxtNetVolume.IsTabStop = true;
                this.TxtNetVolume.IsReadOnly = false;
                this.TxtNetVolume.Cursor = Cursors.IBeam;
                this.TxtNetVolume.Background = inputColorBrush;
                this.TxtJinWeight.Focusable = true;
                this.TxtJinWeight.IsTabStop = true;
                this.TxtJinWeight.IsReadOnly = false;
                this.TxtJinWeight.Cursor = Cursors.IBeam;
                this.TxtJinWeight.Background = inputColorBrush;
            }
            else if (mode == 2 && fillDataMode != mode)
            {
                // Mode 2 unlocks rough and tare with their input placeholders and locks net and
                // jin, which then only show calculated values.
                this.TxtTareVolume.Focusable = true;
                this.TxtTareVolume.IsTabStop = true;
                this.TxtTareVolume.IsReadOnly = false;
                this.TxtTareVolume.Background = inputColorBrush;
                this.TxtTareVolume.Cursor = Cursors.IBeam;
                this.TxtTareVolume.SetValue(TextAttach.PlaceholderProperty, "请输入皮重");
                this.TxtRoughVolume.Focusable = true;
                this.TxtRoughVolume.IsTabStop = true;
                this.TxtRoughVolume.IsReadOnly = false;
                this.TxtRoughVolume.Background = inputColorBrush;
                this.TxtRoughVolume.Cursor = Cursors.IBeam;
                this.TxtRoughVolume.SetValue(TextAttach.PlaceholderProperty, "请输入毛重");
                this.TxtNetVolume.Focusable = false;
                this.TxtNetVolume.IsTabStop = false;
                this.TxtNetVolume.IsReadOnly = true;
                this.TxtNetVolume.Cursor = Cursors.Arrow;
                this.TxtNetVolume.Background = disableColorBrush;
                this.TxtJinWeight.Focusable = false;
                this.TxtJinWeight.IsTabStop = false;
                this.TxtJinWeight.IsReadOnly = true;
                TxtJinWeight.Cursor = Cursors.Arrow;
                this.TxtJinWeight.Background = disableColorBrush;
            }
            else if (mode == 0 && fillDataMode != mode)
            {
                // Mode 0 unlocks all four boxes and restores the rough and tare placeholders.
                this.TxtTareVolume.Focusable = true;
                this.TxtTareVolume.IsTabStop = true;
                this.TxtTareVolume.IsReadOnly = false;
                this.TxtTareVolume.Background = inputColorBrush;
                this.TxtTareVolume.Cursor = Cursors.IBeam;
                TxtTareVolume.SetValue(TextAttach.PlaceholderProperty, "请输入皮重");
                this.TxtRoughVolume.Focusable = true;
                this.TxtRoughVolume.IsTabStop = true;
                this.TxtRoughVolume.IsReadOnly = false;
                this.TxtRoughVolume.Background = inputColorBrush;
                this.TxtRoughVolume.Cursor = Cursors.IBeam;
                TxtRoughVolume.SetValue(TextAttach.PlaceholderProperty, "请输入毛重");
                this.TxtNetVolume.Focusable = true;
                this.TxtNetVolume.IsTabStop = true;
                this.TxtNetVolume.IsReadOnly = false;
                TxtNetVolume.Cursor = Cursors.IBeam;
                this.TxtNetVolume.Background = inputColorBrush;
                this.TxtJinWeight.Focusable = true;
                this.TxtJinWeight.IsTabStop = true;
                this.TxtJinWeight.IsReadOnly = false;
                TxtJinWeight.Cursor = Cursors.IBeam;
                this.TxtJinWeight.Background = inputColorBrush;
            }

            // Stored after any change, so a repeated call with the same mode does nothing.
            fillDataMode = mode;
        }

        /// <summary>
        /// While the buyer suggestion popup is open, Up and Down move its selection and Return
        /// closes it; any other key, or a closed popup, is ignored.
        /// </summary>
        private void TxtBuyer_OnKeyUp(object sender, KeyEventArgs e)
        {
            if (PopupDropListBuyer.IsOpen)
            {
                if (e.Key == Key.Down)
                {
                    PopupDropListBuyer.DownItem();
                    return;
                }

                if (e.Key == Key.Up)
                {
                    PopupDropListBuyer.UpItem();
                    return;
                }

                // Return only closes the popup here; the selection itself is applied by
                // PopupDropListBuyer_OnOnBuyerSelectionChanged.
                if (e.Key == Key.Return)
                {
                    PopupDropListBuyer.Close();
                }
            }
        }

        /// <summary>
        /// Keeps the buyer suggestion popup in step with the buyer-name box: blank text closes it,
        /// other text becomes the search value and the list is reloaded.
        /// </summary>
        private void TxtBuyerName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Changes made from code while canDropList is off do not open or refresh the popup.
            if (!canDropList)
            {
                return;
            }

            TextBox txt = sender as TextBox;
            if (string.IsNullOrWhiteSpace(txt.Text))
            {
                PopupDropListBuyer.IsOpen = false;
            }
            else
            {
                // The popup's own view model holds the search name; RefreshData reloads the
                // suggestions from it.
                BuyerAssistPopupViewModel buyerAssistPopupViewModel = PopupDropListBuyer.DataContext as BuyerAssistPopupViewModel;
                buyerAssistPopupViewModel.BuyerName = txt.Text;
                PopupDropListBuyer.RefreshData();
            }
        }

        /// <summary>
        /// Leaving the buyer-name box always closes the suggestions.
        /// </summary>
        private void TxtBuyerName_OnLostFocus(object sender, RoutedEventArgs e)
        {
            PopupDropListBuyer.IsOpen = false;
        }

        /// <summary>
        /// Copies the chosen region into the button, which is where save, hang and print read it
        /// from.
        /// </summary>
        private void PopupCarRegion_OnOnItemChecked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                this.BtnCarRegion.Content = radioButton.Content;
            }
        }

        /// <summary>
        /// Copies the chosen letter into the car-letter button, which save, hang and print read.
        /// </summary>
        private void PopupCarChar_OnOnItemChecked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                this.BtnCarChar.Content = radioButton.Content;
            }
        }

        /// <summary>
        /// Fills buyer id, name and phone from the first newly selected suggestion; a deselection
        /// or an item that is not a BuyerViewModel is ignored.
        /// </summary>
        private void PopupDropListBuyer_OnOnBuyerSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                BuyerViewModel item = e.AddedItems[0] as BuyerViewModel;
                if (item != null)
                {
                    // Suggestions are turned off while BuyerName is set, so the resulting text
                    // change does not reopen or refresh the popup with the chosen name.
                    canDropList = false;
                    SaleOrderDetailViewModel vm = DataContext as SaleOrderDetailViewModel;
                    vm.BuyerId = item.Id;
                    vm.BuyerName =item.Name;
                    vm.BuyerPhone = item.Phone;
                    // Places the caret after the filled-in name so further typing appends to it.
                    this.TxtBuyerName.SelectionStart = this.TxtBuyerName.Text.Length;
                    canDropList = true;
                }
            }
        }
    }
}
