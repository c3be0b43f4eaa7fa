/*
 * Edits an existing sale order in a dialog. On load it fetches the order, the product, account and
 * shipper lists and three purchaser settings in parallel, then copies them on the UI thread into
 * the SaleOrderDetailViewModel held in DataContext. PrepareEditSaleOrder must run first, because
 * LoadData reads the order id from that view model. Key-up handlers on the price and weight boxes
 * compare input with the warning thresholds and open a shared warning dialog when a limit is
 * exceeded. Otherwise they switch between gross-plus-tare and net entry modes and ask the view
 * model to recompute. Save, hang and print each send a request on a worker thread and marshal the
 * result back through the Dispatcher; after a successful save, the owner given to the constructor
 * is refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Pages.Common;
using Syrenix.Pages.Manage.Account;
using Syrenix.Pages.PurchaseSale.Collect;
using Syrenix.Pages.PurchaseSale.Remain;
using Syrenix.SDK.Extension;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Common;
using Syrenix.ViewModels.PurchaseSale.Sale;
using IWaitableResult = Syrenix.SDK.Future.IWaitableResult;

namespace Syrenix.Pages.PurchaseSale.Sale
{
    /// <summary>
    /// SaleOrderDetailEditDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SaleOrderDetailEditDialog
    {
        /// <summary>
        /// 调用者
        /// </summary>
        private readonly object own;

        /// <summary>
        /// Warning popup created by whichever key-up handler first needs it and then reused for
        /// every field. Each handler sets its TextBox1, and some set its TextBox2, before showing
        /// it. Anything one field's warning assigns therefore stays on the instance for the next
        /// warning.
        /// </summary>
        private SaleWarningConfirmDialog saleWarningConfirmDialog;

        /// <summary>
        /// 预警配置
        /// </summary>
        private PurchaserConfigWarningVo warnConfigVo = new PurchaserConfigWarningVo();

        /// <summary>
        /// 预警是否可以出现
        /// </summary>
        private bool canWarning = true;

        /// <summary>
        /// 是否有输入过
        /// </summary>
        private bool haveInput = false;

        /// <summary>
        /// 离开提示弹窗
        /// </summary>
        private SaleOrderLeaveConfirmDialog saleOrderLeaveConfirmDialog;

        /// <summary>
        /// 是否是下拉状态
        /// </summary>
        private bool canDropList = true;

        /// <summary>
        /// 提交中
        /// </summary>
        private bool editing = false;

        /// <summary>
        /// 当前计算模式
        /// 0= 未选择，1=净重模式，2=毛重+皮重模式
        /// </summary>
        private int fillDataMode = 0;

        /// <summary>
        /// 输入框颜色
        /// </summary>
        private SolidColorBrush inputColorBrush;

        /// <summary>
        /// 禁用输入框颜色
        /// </summary>
        private SolidColorBrush disableColorBrush;

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="own"></param>
        public SaleOrderDetailEditDialog(object own)
        {
            InitializeComponent();
            // Kept so that a successful save or hang can check which page or dialog opened this
            // one and refresh it by type.
            this.own = own;

            // 只要有输入则认为有任意输入
            this.KeyDown += (o, args) =>
            {
                // Any key pressed while the dialog has focus marks it as edited, which makes
                // BtnClose_OnClick ask for confirmation. The Loaded handler clears the flag again
                // for each new session.
                haveInput = true;
            };

            // Two brushes parsed once and reused by SwitchFillDataMode: the first for editable
            // weight boxes, the second for read-only ones.
            inputColorBrush = (SolidColorBrush) new BrushConverter().ConvertFromString("#FFFFFF");
            disableColorBrush = (SolidColorBrush) new BrushConverter().ConvertFromString("#F7F9FA");
        }

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SaleOrderDetailEditDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded fires each time the dialog is shown, so the per-session flags are reset here
            // before new data is requested.
            editing = false;
            canWarning = true;
            LoadData();
            // Cleared right after LoadData has queued its work. LoadData returns before any data
            // arrives, and the values it later copies in are set through the view model rather
            // than by key presses, so they never set this flag.
            haveInput = false;
        }

        /// <summary>
        /// 拉取数据
        /// </summary>
        private void LoadData()
        {
            // The view model is read here on the UI thread and captured by the closures below.
            // Every write to it in this method happens inside Dispatcher.Invoke.
            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);
            // 订单详情

            var orderDetailWir = FutureUtils.QueueWorkItem(state => { return GBiz.ExchangeSaleOrderService.GetOrderDetail(saleOrderDetailViewModel.OrderId); });

            // All seven requests are queued at once so they run in parallel. None of their results
            // is read until the waiting work item below has seen every one of them finish.
            IWorkItemResult productWir =
                FutureUtils.QueueWorkItem(
                    state => { return GBiz.ProductService.GetSimpleList(null, (int)ProductType.Middle); });
            IWorkItemResult accountWir =
                FutureUtils.QueueWorkItem(
                    state => { return GBiz.AccountService.GetSimpleList((int)AccountType.General); });
            IWorkItemResult shipperWir =
                FutureUtils.QueueWorkItem(
                    state => { return GBiz.ShipperService.GetSimpleList((int)ShipperType.General); });
            IWorkItemResult clearingModeWir =
               FutureUtils.QueueWorkItem(
                    state => { return GBiz.PurchaserConfigService.GetClearingMode(); });

            IWorkItemResult warningSwitchWir =
               FutureUtils.QueueWorkItem(
                    state => { return GBiz.PurchaserConfigService.GetWarning(); });
            IWorkItemResult openOrderSettingWir =
               FutureUtils.QueueWorkItem(
                    state => { return GBiz.PurchaserConfigService.GetOpenOrder(); });

            BusyIndicator.Show();

            // A separate work item does the waiting, so the UI thread stays free to show the busy
            // indicator while the seven requests run.
            FutureUtils.QueueWorkItem(() =>
            {
                FutureThreadPool.WaitAll(new IWaitableResult[]
                {
                    orderDetailWir, productWir, accountWir, shipperWir, clearingModeWir, warningSwitchWir,
                    openOrderSettingWir
                });

                // The indicator is hidden before any result is checked, so it also disappears when
                // a request has failed.
                Dispatcher.Invoke(() => { BusyIndicator.Hide(); });

                // 订单详情
                var orderDetailBizVo = orderDetailWir.GetResult() as BizVo<ExchangeSaleOrderVo>;
                // Results are checked in a fixed order: order, products, accounts, shippers,
                // clearing mode, warnings, open-order settings. The first one whose Flag is false
                // is shown through UIHelper.HandleRemoteResult and ends the load. In that case
                // nothing below runs: the view model keeps what it held before and warnConfigVo
                // keeps its previous value.
                if (!orderDetailBizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(orderDetailBizVo); });
                    return;
                }

                //  单商品模式
                var productBizVo = productWir.GetResult() as BizVo<List<ProductVo>>;
                if (!productBizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(productBizVo); });
                    return;
                }

                // 账户
                var accountBizVo = accountWir.GetResult() as BizVo<List<AccountVo>>;
                if (!accountBizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(accountBizVo); });
                    return;
                }

                // 发货商
                var shipperBizVo = shipperWir.GetResult() as BizVo<List<ShipperVo>>;

                if (!shipperBizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(shipperBizVo); });
                    return;
                }

                // 计算模式
                var clearingModeBizVo = clearingModeWir.GetResult() as BizVo<PurchaserConfigClearingModeVo>;

                if (!clearingModeBizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(clearingModeBizVo); });
                    return;
                }

                // 预警配置
                var warningSwitchBizVo = warningSwitchWir.GetResult() as BizVo<PurchaserConfigWarningVo>;

                if (!warningSwitchBizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(warningSwitchBizVo); });
                    return;
                }

                // 开单设置
                var purchaserConfigOpenOrderBizVo = openOrderSettingWir.GetResult() as BizVo<PurchaserConfigOpenOrderVo>;

                if (!purchaserConfigOpenOrderBizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(purchaserConfigOpenOrderBizVo); });
                    return;
                }

                // Display settings. A flag equal to 1 shows both a label and its input, and any
                // other value collapses both. When Data is null, the visibility defined in the
                // markup is left unchanged.
                PurchaserConfigOpenOrderVo openOrderVo = purchaserConfigOpenOrderBizVo.Data;
                if (openOrderVo != null)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        // 账户是否显示
                        if (openOrderVo.DisplayAccount == 1)
                        {
                            TxtBlkAccount.Visibility = Visibility.Visible;
                            CboAccounts.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            TxtBlkAccount.Visibility = Visibility.Collapsed;
                            CboAccounts.Visibility = Visibility.Collapsed;
                        }

                        // 联系电话
                        if (openOrderVo.DisplayTraderPhone == 1)
                        {
                            TxtBlkBuyerPhone.Visibility = Visibility.Visible;
                            TxtBuyerPhone.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            TxtBlkBuyerPhone.Visibility = Visibility.Collapsed;
                            TxtBuyerPhone.Visibility = Visibility.Collapsed;
                        }

                        // 订单时间
                        if (openOrderVo.DisplayOrderTime == 1)
                        {
                            TxtBlkOrderTime.Visibility = Visibility.Visible;
                            DPOrderTime.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            TxtBlkOrderTime.Visibility = Visibility.Collapsed;
                            DPOrderTime.Visibility = Visibility.Collapsed;
                        }

                        // 备注
                        if (openOrderVo.DisplayRemark == 1)
                        {
                            TxtBlkRemark.Visibility = Visibility.Visible;
                            TxtRemark.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            TxtBlkRemark.Visibility = Visibility.Collapsed;
                            TxtRemark.Visibility = Visibility.Collapsed;
                        }
                    });
                }

                List<ProductVo> productVoList = productBizVo.Data;
                this.Dispatcher.Invoke(() =>
                {
                    // The collection is cleared before it is refilled, so loading the dialog again
                    // does not append duplicates. A null or empty list from the server leaves the
                    // collection empty.
                    saleOrderDetailViewModel.Products.Clear();
                    // 商品
                    if (productVoList != null && productVoList.Count > 0)
                    {
                        foreach (ProductVo productVo in productVoList)
                        {
                            // Only Id and Name are copied from each product into a new view model
                            // item.
                            ProductViewModel tmpProductViewModel = new ProductViewModel();
                            tmpProductViewModel.Id = productVo.Id;
                            tmpProductViewModel.Name = productVo.Name;
                            saleOrderDetailViewModel.Products.Add(tmpProductViewModel);
                        }
                    }
                });

                List<AccountVo> accountVoList = accountBizVo.Data;
                this.Dispatcher.Invoke(() =>
                {
                    // Same clear-then-fill pattern as for products: Id and Name only, and an empty
                    // result leaves no accounts.
                    saleOrderDetailViewModel.Accounts.Clear();

                    // 账户
                    if (accountVoList != null && accountVoList.Count > 0)
                    {
                        foreach (AccountVo accountVo in accountVoList)
                        {
                            AccountViewModel tmpAccountViewModel = new AccountViewModel();
                            tmpAccountViewModel.Id = accountVo.Id;
                            tmpAccountViewModel.Name = accountVo.Name;
                            saleOrderDetailViewModel.Accounts.Add(tmpAccountViewModel);
                        }
                    }
                });

                var shipperVoList = shipperBizVo.Data;
                this.Dispatcher.Invoke(() =>
                {
                    // Same clear-then-fill pattern for shippers, so ShipperId from the order can
                    // only match an item that came back in this list.
                    saleOrderDetailViewModel.Shippers.Clear();

                    // 发货商
                    if (shipperVoList != null && shipperVoList.Count > 0)
                    {
                        foreach (ShipperVo shipperVo in shipperVoList)
                        {
                            ShipperViewModel tmpShipperViewModel = new ShipperViewModel();
                            tmpShipperViewModel.Id = shipperVo.Id;
                            tmpShipperViewModel.Name = shipperVo.Name;
                            saleOrderDetailViewModel.Shippers.Add(tmpShipperViewModel);
                        }
                    }
                });

                // 预警配置
                warnConfigVo = warningSwitchBizVo.Data;

                // Last used plate region and letter, read from the local data config on the worker
                // thread. A blank value falls back to the default assigned below. They are used
                // only for settlement-type orders; plate orders take theirs from the stored buyer
                // name.
                var lastCarChar = GBiz.DataConfigService.GetSaleLastCarChar();
                var lastCarRegion = GBiz.DataConfigService.GetSaleLastCarRegion();
                if (String.IsNullOrWhiteSpace(lastCarChar))
                {
                    lastCarChar = "H";
                }

                if (String.IsNullOrWhiteSpace(lastCarRegion))
                {
                    lastCarRegion = "鲁";
                }

                // 订单详情
                ExchangeSaleOrderVo saleOrderVo = orderDetailBizVo.Data;
                // canDropList is cleared while the order is copied in, so the BuyerName change
                // does not make TxtBuyerName_TextChanged search and open the buyer popup.
                // Dispatcher.Invoke is synchronous, so the flag is set back only after the copy
                // has finished.
                this.canDropList = false;
                this.Dispatcher.Invoke(() =>
                {
                    // RefreshSwitch is turned off during the bulk copy of the order fields and
                    // turned back on before the clearing modes are assigned.
                    saleOrderDetailViewModel.RefreshSwitch = false;
                    // 基本
                    saleOrderDetailViewModel.HangId = saleOrderVo.Id;
                    saleOrderDetailViewModel.OrderSn = saleOrderVo.Sn;
                    saleOrderDetailViewModel.ProductId = saleOrderVo.ProductId;
                    saleOrderDetailViewModel.AccountId = saleOrderVo.AccountId;
                    saleOrderDetailViewModel.ShipperId = saleOrderVo.ShipperId;
                    saleOrderDetailViewModel.WorkerId = saleOrderVo.WorkerId;
                    saleOrderDetailViewModel.WorkerName = saleOrderVo.WorkerName;
                    saleOrderDetailViewModel.BuyerPhone = saleOrderVo.BuyerPhone;
                    saleOrderDetailViewModel.BuyerId = saleOrderVo.BuyerId;
                    // The stored order time is parsed with Convert.ToDateTime. BtnSave_Click and
                    // BtnHangOrder_Click later format it back as yyyy-MM-dd, and printing as
                    // yyyy-MM-dd HH:mm:ss.
                    saleOrderDetailViewModel.OrderTime = Convert.ToDateTime(saleOrderVo.OrderTime);
                    // The view model keeps price and weights as strings. They are format checked
                    // with IsNumericWithBlank and converted back to numbers when the order is
                    // saved.
                    saleOrderDetailViewModel.UnitPrice = saleOrderVo.UnitPrice.ToStr();
                    saleOrderDetailViewModel.PoundBottom = saleOrderVo.PoundBottom.ToStr();
                    saleOrderDetailViewModel.RoughVolume = saleOrderVo.RoughVolume.ToStr();
                    saleOrderDetailViewModel.TareVolume = saleOrderVo.TareVolume.ToStr();
                    saleOrderDetailViewModel.NetVolume = saleOrderVo.NetVolume.ToStr();
                    saleOrderDetailViewModel.TotalPrice = saleOrderVo.TotalPrice;
                    saleOrderDetailViewModel.Remark = saleOrderVo.Remark;
                    saleOrderDetailViewModel.PoundBottomStatus = saleOrderVo.PoundBottomStatus;

                    saleOrderDetailViewModel.RefreshSwitch = true;

                    // Clearing modes that come back null become 0 through GetValueOrDefault.
                    saleOrderDetailViewModel.ClearingMoneyMode = saleOrderVo.ClearingMoneyMode.GetValueOrDefault();
                    saleOrderDetailViewModel.ClearingVolumeMode = saleOrderVo.ClearingVolumeMode.GetValueOrDefault();

                    // 磅底是否显示
                    if (saleOrderDetailViewModel.PoundBottomStatus == 1)
                    {
                        // The pound bottom row is shown only when the order's status is 1.
                        // TxtPoundBottom_OnKeyUp applies its threshold warning only in that same
                        // state.
                        TxtBlkPoundBottom.Visibility = Visibility.Visible;
                        GrdPoundBottom.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        TxtBlkPoundBottom.Visibility = Visibility.Collapsed;
                        GrdPoundBottom.Visibility = Visibility.Collapsed;
                    }

                    // 交易人
                    if (saleOrderVo.TraderType == (int)TraderType.Settlement)
                    {
                        // Settlement orders keep the buyer name as stored and check the toggle.
                        // The plate buttons still get the last used region and letter, so
                        // switching to plate entry starts from them.
                        saleOrderDetailViewModel.BuyerName = saleOrderVo.BuyerName;
                        TgeBtnCarNumber.IsChecked = true;
                        this.BtnCarRegion.Content = lastCarRegion;
                        this.BtnCarChar.Content = lastCarChar;
                    }
                    else if (saleOrderVo.TraderType == (int)TraderType.Car)
                    {
                        // Plate orders store the whole plate in BuyerName: the first character is
                        // the region, the second the letter, and the rest the number. For example,
                        // "AB123" gives the buttons A and B and CarNumber 123. A two-character
                        // name leaves CarNumber empty. A blank or one-character name leaves both
                        // buttons and CarNumber null.
                        TgeBtnCarNumber.IsChecked = false;
                        String carRegion = null;
                        String carChar = null;
                        if (!String.IsNullOrWhiteSpace(saleOrderVo.BuyerName) && saleOrderVo.BuyerName.Length > 1)
                        {
                            carRegion = saleOrderVo.BuyerName.Substring(0, 1);
                            carChar = saleOrderVo.BuyerName.Substring(1, 1);
                        }

                        // Substring(2) is reached only when carRegion was set, which happens only
                        // for names of at least two characters, so the index is always within
                        // range.
                        saleOrderDetailViewModel.CarNumber = carRegion != null ? saleOrderVo.BuyerName.Substring(2) : null;
                        this.BtnCarRegion.Content = carRegion;
                        this.BtnCarChar.Content = carChar;
                    }

                    // Rough and tare both stored as "0" are treated as never entered, so the order
                    // opens in net weight mode instead of showing two zero boxes.
                    if (saleOrderDetailViewModel.TareVolume.IsNotBlank() && saleOrderDetailViewModel.TareVolume == "0"
                                                                       && saleOrderDetailViewModel.RoughVolume.IsNotBlank()
                                                                       && saleOrderDetailViewModel.RoughVolume == "0")
                    {
                        saleOrderDetailViewModel.TareVolume = null;
                        saleOrderDetailViewModel.RoughVolume = null;
                    }

                    // The entry mode follows which weights exist. Rough and tare both filled gives
                    // mode 2, with derived values computed with true. Both blank gives mode 1,
                    // computed with false from the net weight. Exactly one filled gives mode 0,
                    // with every box editable. For example, rough 1000 and tare 0 gives mode 2,
                    // while rough 0 and tare 0 were cleared above and give mode 1.
                    if (saleOrderDetailViewModel.TareVolume.IsNotBlank() && saleOrderDetailViewModel.RoughVolume.IsNotBlank())
                    {
                        // 毛重+皮重
                        SwitchFillDataMode(2);
                        saleOrderDetailViewModel.CalcJinWeight(true);
                        saleOrderDetailViewModel.CalcTotalData(true);

                    }
                    else if (saleOrderDetailViewModel.TareVolume.IsBlank() && saleOrderDetailViewModel.RoughVolume.IsBlank())
                    {
                        // 净重
                        SwitchFillDataMode(1);
                        saleOrderDetailViewModel.CalcJinWeight(false);
                        saleOrderDetailViewModel.CalcTotalData(false);
                    }
                    else
                    {
                        SwitchFillDataMode(0);
                        saleOrderDetailViewModel.CalcJinWeight(true);
                        saleOrderDetailViewModel.CalcTotalData(true);
                    }

                    // 焦点设置
                    if (this.GrdCarNumber.Visibility == Visibility.Visible)
                    {
                        // Focus goes to whichever buyer input is visible, trying the plate number
                        // before the buyer name.
                        this.TxtCarNumber.Focus();
                    }
                    else if (this.BrdBuyerName.Visibility == Visibility.Visible)
                    {
                        this.TxtBuyerName.Focus();
                    }
                });
                // Runs after the synchronous Invoke has returned, so buyer suggestions are
                // re-enabled only once the copied name is in place.
                this.canDropList = true;
            });
        }


        /// <summary>
        /// 准备编辑
        /// </summary>
        public void PrepareEditSaleOrder(string orderId)
        {
            // Must be called before the dialog is shown. Reset clears the previous order's values,
            // and the OrderId set here is what LoadData fetches when Loaded fires.
            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);
            saleOrderDetailViewModel.Reset();
            saleOrderDetailViewModel.OrderId = orderId;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // editing blocks a second submission while one is in flight. Every validation exit
            // below clears it, and so do both outcomes of the request.
            if (this.editing)
            {
                return;
            }

            this.editing = true;

            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);

            // Plate region and letter come from the button captions. They hold whatever was last
            // chosen in the popups or restored by LoadData, and may be null.
            String carChar = Convert.ToString(this.BtnCarChar.Content);
            String carRegion = Convert.ToString(this.BtnCarRegion.Content);


            // 数据
            string id = saleOrderDetailViewModel.OrderId;
            String buyerName = null;
            // traderType starts at 1, but both branches overwrite it. With the toggle checked, the
            // typed buyer name is sent. Otherwise the plate is rebuilt as region + letter +
            // trimmed number: for example, A, B and " 123 " give AB123. A blank number sends no
            // buyer name at all.
            int traderType = 1;
            if (TgeBtnCarNumber.IsChecked == true)
            {
                buyerName = saleOrderDetailViewModel.BuyerName;
                traderType = (int) TraderType.Settlement;
            }
            else
            {
                String carNumber = saleOrderDetailViewModel.CarNumber;
                if (!String.IsNullOrWhiteSpace(carNumber))
                {
                    buyerName = carRegion + carChar + carNumber.Trim();
                }

                traderType = (int) TraderType.Car;
            }

            string buyerPhone = saleOrderDetailViewModel.BuyerPhone;
            string productId = saleOrderDetailViewModel.ProductId;
            string shipperId = saleOrderDetailViewModel.ShipperId;
            string accountId = saleOrderDetailViewModel.AccountId;
            int clearingMoneyMode = saleOrderDetailViewModel.ClearingMoneyMode;
            int clearingVolumeMode = saleOrderDetailViewModel.ClearingVolumeMode;
            int poundBottomStatus = saleOrderDetailViewModel.PoundBottomStatus;
            string workerId = saleOrderDetailViewModel.WorkerId;
            string workerName = saleOrderDetailViewModel.WorkerName;
            // Only the date part of the order time is sent. The value is expected to be set, which
            // LoadData always does.
            string orderTime = saleOrderDetailViewModel.OrderTime.Value.ToString("yyyy-MM-dd");
            string remark = saleOrderDetailViewModel.Remark;

            // Format checks run before any conversion, in the order unit price, pound bottom,
            // rough, tare, net, jin weight. Only the first failing field is reported, and editing
            // is cleared so the user can correct it and save again.
            if (!saleOrderDetailViewModel.UnitPrice.IsNumericWithBlank())
            {
                Growl.Error("单价数据格式不正确");
                this.editing = false;
                return;
            }

            if (!saleOrderDetailViewModel.PoundBottom.IsNumericWithBlank())
            {
                Growl.Error("磅底数据格式不正确");
                this.editing = false;
                return;
            }

            if (!saleOrderDetailViewModel.RoughVolume.IsNumericWithBlank())
            {
                Growl.Error("毛重数据格式不正确");
                this.editing = false;
                return;
            }

            if (!saleOrderDetailViewModel.TareVolume.IsNumericWithBlank())
            {
                Growl.Error("皮重数据格式不正确");
                this.editing = false;
                return;
            }

            if (!saleOrderDetailViewModel.NetVolume.IsNumericWithBlank())
            {
                Growl.Error("净重数据格式不正确");
                this.editing = false;
                return;
            }

            if (!saleOrderDetailViewModel.JinWeight.IsNumericWithBlank())
            {
                Growl.Error("斤重数据格式不正确");
                this.editing = false;
                return;
            }

            // 重构数据
            Decimal unitPrice = saleOrderDetailViewModel.UnitPrice.ToDecimal();
            // Rough and tare use the nullable conversions; unit price, pound bottom and net use
            // the non-nullable ones.
            Double poundBottom = saleOrderDetailViewModel.PoundBottom.ToDouble();
            Double? roughVolume = saleOrderDetailViewModel.RoughVolume.ToDoubleNull();
            Double? tareVolume = saleOrderDetailViewModel.TareVolume.ToDoubleNull();
            Double netVolume = saleOrderDetailViewModel.NetVolume.ToDouble();
            // The weight that is checked is always twice the net volume: for example, net 37.5
            // gives 75. The JinWeight text itself is only format checked above and is not used in
            // any value that is sent.
            Double jinVolume = netVolume * 2;


            // 数据检查
            if (String.IsNullOrWhiteSpace(productId))
            {
                // Business checks come after the format checks. Product and shipper are required,
                // and the phone number is validated only when one was entered.
                Growl.Error("商品不能为空", 3);
                this.editing = false;
                return;
            }

            if (String.IsNullOrWhiteSpace(shipperId))
            {
                Growl.Error("收购商不能为空", 3);
                this.editing = false;
                return;
            }

            if (!String.IsNullOrWhiteSpace(buyerPhone) &&
                !CheckUtils.CheckPhone(buyerPhone))
            {
                Growl.Error("联系电话格式不正确", 3);
                this.editing = false;
                return;
            }

            // A net volume that converts to 0 or less, for example 0 or -2, stops the save here,
            // since doubling keeps the sign.
            if (jinVolume <= 0)
            {
                Growl.Error("订单总重量必须大于0", 3);
                this.editing = false;
                return;
            }

            // Unlike the hang request, this one carries the order Id, the remark and the separate
            // plate region and letter.
            SaleOrderVo saleOrderVo = new SaleOrderVo
            {
                Id = id,
                TraderType = traderType,
                BuyerName = buyerName,
                BuyerPhone = buyerPhone,
                ProductId = productId,
                ClearingMoneyMode = clearingMoneyMode,
                ClearingVolumeMode = clearingVolumeMode,
                PoundBottomStatus = poundBottomStatus,
                ShipperId = shipperId,
                OrderTime = orderTime,
                AccountId = accountId,
                WorkerId = workerId,
                WorkerName = workerName,
                UnitPrice = unitPrice,
                PoundBottom = poundBottom,
                RoughVolume = roughVolume,
                TareVolume = tareVolume,
                NetVolume = netVolume,
                Remark = remark,
                CarChar = carChar,
                CarRegion = carRegion
            };

            // 加载
            BusyIndicator.Show();

            // 修改
            FutureUtils.QueueWorkItem(() =>
            {
                // 修改
                BizVo bizVo = GBiz.ExchangeSaleOrderService.EditSaleOrder(saleOrderVo);

                // This lambda runs on a worker thread, so hiding the indicator is marshalled to
                // the UI thread. It happens before the result is inspected.
                this.Dispatcher.Invoke(() =>
                {
                    // 加载
                    BusyIndicator.Hide();
                });

                // On failure the dialog stays open with the user's edits, and editing is cleared
                // inside the same Invoke so Save can be pressed again.
                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        this.editing = false;
                    });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        // On success the host named MainDialogHost is closed, then the owner is
                        // refreshed by its type. The sale order page also resets its search. The
                        // two remain dialogs, the remain page and the account record dialog just
                        // refresh. Any other owner gets no refresh.
                        DialogHost.Hide("MainDialogHost");
                        Growl.Success("修改成功", 3);

                        // 刷新
                        SaleOrderMainPage saleOrderMainPage = own as SaleOrderMainPage;
                        if (saleOrderMainPage != null)
                        {
                            saleOrderMainPage.ResetSearch();
                            saleOrderMainPage.RefreshData();
                        }
                        else
                        {
                            RemainShipperExOrderDialog remainShipperExOrderDialog = own as RemainShipperExOrderDialog;
                            if (remainShipperExOrderDialog != null)
                            {
                                remainShipperExOrderDialog.RefreshData();
                            }
                            else
                            {
                                RemainProductExOrderDialog remainProductExOrderDialog =
                                    own as RemainProductExOrderDialog;
                                if (remainProductExOrderDialog != null)
                                {
                                    remainProductExOrderDialog.RefreshData();
                                }
                                else
                                {
                                    RemainOrderPage remainOrderPage = own as RemainOrderPage;
                                    if (remainOrderPage != null)
                                    {
                                        remainOrderPage.RefreshData();
                                    }
                                    else
                                    {
                                        AccountOrderRecordDialog accountOrderRecordDialog =
                                            own as AccountOrderRecordDialog;
                                        if (accountOrderRecordDialog != null)
                                        {
                                            accountOrderRecordDialog.RefreshData();
                                        }
                                    }
                                }
                            }
                        }

                        // Cleared last, after the dialog has been hidden and the owner refreshed.
                        this.editing = false;
                    });
                }
            });
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            // 如果有输入显示确认弹窗
            if (haveInput)
            {
                // The leave-confirm dialog is created on the first close with input, given this
                // dialog, and reused on later closes.
                if (saleOrderLeaveConfirmDialog == null)
                {
                    saleOrderLeaveConfirmDialog = new SaleOrderLeaveConfirmDialog(this);
                }

                DialogHost.Show(this.saleOrderLeaveConfirmDialog);
            }
            else
            {
                // Nothing has been typed since the last load, so the dialog closes without asking.
                Close();
            }
        }

        /// <summary>
        /// 隐藏弹窗
        /// </summary>
        public void Close()
        {
            // Hides the shared host by name. It is used both for closing without input and after a
            // successful hang.
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPrint_OnClick(object sender, RoutedEventArgs e)
        {
            // 收购订单视图模型
            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);

            // 商品(默认有商品)
            ProductViewModel productViewModel = saleOrderDetailViewModel.Products.FirstOrDefault(product =>
            {
                // The product must be set and also present in the loaded Products list, because
                // the printout uses its name.
                return product.Id == saleOrderDetailViewModel.ProductId;
            });

            if (String.IsNullOrWhiteSpace(saleOrderDetailViewModel.ProductId) || productViewModel == null)
            {
                Growl.Error("商品不能为空", 3);
                return;
            }

            ExchangeSaleOrderPrintVo exchangeSaleOrderPrintVo = new ExchangeSaleOrderPrintVo();

            // String.Format turns a missing region, letter or number into empty text, so a plate
            // order with no number prints only the region and letter.
            string buyerName = null;
            if (TgeBtnCarNumber.IsChecked == true)
            {
                buyerName = saleOrderDetailViewModel.BuyerName;
            }
            else
            {
                string carNumber = saleOrderDetailViewModel.CarNumber;
                buyerName = String.Format("{0}{1}{2}", this.BtnCarRegion.Content, this.BtnCarChar.Content,
                    carNumber);
            }

            // 交易人
            exchangeSaleOrderPrintVo.BuyerName = buyerName;
            // 联系电话
            exchangeSaleOrderPrintVo.BuyerPhone = saleOrderDetailViewModel.BuyerPhone;
            // 商品
            exchangeSaleOrderPrintVo.ProductName = productViewModel.Name;
            // 订单编号
            exchangeSaleOrderPrintVo.Sn = saleOrderDetailViewModel.OrderSn;
            // 订单时间
            exchangeSaleOrderPrintVo.OrderTime =
                DateUtils.Format(Convert.ToDateTime(saleOrderDetailViewModel.OrderTime), "yyyy-MM-dd HH:mm:ss");
            // 单价
            exchangeSaleOrderPrintVo.UnitPrice = saleOrderDetailViewModel.UnitPrice.ToDecimal();
            // 磅底
            exchangeSaleOrderPrintVo.PoundBottom = saleOrderDetailViewModel.PoundBottom.ToDouble();
            // 毛重
            exchangeSaleOrderPrintVo.RoughVolume = saleOrderDetailViewModel.RoughVolume.ToDoubleNull();
            // 皮重
            exchangeSaleOrderPrintVo.TareVolume = saleOrderDetailViewModel.TareVolume.ToDoubleNull();
            // 净重
            exchangeSaleOrderPrintVo.NetVolume = saleOrderDetailViewModel.NetVolume.ToDouble();
            // 总价
            exchangeSaleOrderPrintVo.TotalPrice = saleOrderDetailViewModel.TotalPrice;
            //斤数
            exchangeSaleOrderPrintVo.TotalVolume = saleOrderDetailViewModel.NetVolume.ToDouble() * 2;
            // 收购员
            exchangeSaleOrderPrintVo.WorkerName = saleOrderDetailViewModel.WorkerName;
            //备注
            exchangeSaleOrderPrintVo.Remark = saleOrderDetailViewModel.Remark;
            // 磅底状态(1显示2隐藏)
            exchangeSaleOrderPrintVo.PoundBottomStatus = saleOrderDetailViewModel.PoundBottomStatus;

            // 打印
            FutureUtils.QueueWorkItem(() =>
            {
                // Printing runs on a worker thread without a busy indicator. Only a failure is
                // reported; success shows nothing. The printed total volume is twice the net
                // volume, as on save.
                BizVo bizVo = GBiz.ExchangeSaleOrderService.PrintOrder(exchangeSaleOrderPrintVo);

                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(bizVo); });
                }
            });
        }

        /// <summary>
        /// 挂单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnHangOrder_Click(object sender, RoutedEventArgs e)
        {
            // 收购订单视图模型
            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);

            // Builds the buyer name the same way as save, except that a blank plate number becomes
            // empty text. A plate order is therefore parked with at least the region and letter.
            String buyerName = null;
            int traderType = 1;
            if (TgeBtnCarNumber.IsChecked == true)
            {
                buyerName = saleOrderDetailViewModel.BuyerName;
                traderType = (int) TraderType.Settlement;
            }
            else
            {
                String carNumber = saleOrderDetailViewModel.CarNumber;
                if (String.IsNullOrWhiteSpace(carNumber))
                {
                    carNumber = String.Empty;
                }

                buyerName = String.Format("{0}{1}{2}", this.BtnCarRegion.Content, this.BtnCarChar.Content,
                    carNumber);

                traderType = (int) TraderType.Car;
            }

            // 数据
            string buyerPhone = saleOrderDetailViewModel.BuyerPhone;
            string productId = saleOrderDetailViewModel.ProductId;
            string shipperId = saleOrderDetailViewModel.ShipperId;
            string accountId = saleOrderDetailViewModel.AccountId;
            int clearingMoneyMode = saleOrderDetailViewModel.ClearingMoneyMode;
            int clearingVolumeMode = saleOrderDetailViewModel.ClearingVolumeMode;
            int poundBottomStatus = saleOrderDetailViewModel.PoundBottomStatus;
            string workerId = saleOrderDetailViewModel.WorkerId;
            string workerName = saleOrderDetailViewModel.WorkerName;
            string orderTime = saleOrderDetailViewModel.OrderTime.Value.ToString("yyyy-MM-dd");

            // All amounts use the nullable conversions, and no format or required-field checks
            // run, so a partly filled order can be parked. No order Id or remark is sent.
            Decimal? unitPrice = saleOrderDetailViewModel.UnitPrice.ToDecimalNull();
            Double? poundBottom = saleOrderDetailViewModel.PoundBottom.ToDoubleNull();
            Double? roughVolume = saleOrderDetailViewModel.RoughVolume.ToDoubleNull();
            Double? tareVolume = saleOrderDetailViewModel.TareVolume.ToDoubleNull();
            Double? netVolume = saleOrderDetailViewModel.NetVolume.ToDoubleNull();

            SaleOrderHangVo saleOrderHangVo = new SaleOrderHangVo
            {
                TraderType = traderType,
                BuyerName = buyerName,
                BuyerPhone = buyerPhone,
                ProductId = productId,
                ClearingMoneyMode = clearingMoneyMode,
                ClearingVolumeMode = clearingVolumeMode,
                PoundBottomStatus = poundBottomStatus,
                ShipperId = shipperId,
                AccountId = accountId,
                WorkerId = workerId,
                WorkerName = workerName,
                OrderTime = orderTime,
                UnitPrice = unitPrice,
                PoundBottom = poundBottom,
                RoughVolume = roughVolume,
                TareVolume = tareVolume,
                NetVolume = netVolume
            };

            // 加载
            BusyIndicator.Show();

            // The request runs on a worker thread. The busy indicator is hidden before the result
            // is checked, and a failure leaves the dialog open.
            FutureUtils.QueueWorkItem(() =>
            {
                // 新增
                BizVo<string> bizVo = GBiz.ExchangeSaleOrderService.HangSaleOrder(saleOrderHangVo);

                this.Dispatcher.Invoke(() =>
                {
                    // 加载
                    BusyIndicator.Hide();
                });

                // 数据检查
                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(bizVo); });
                }
                else
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        Growl.Success("挂单成功", 3);
                        // 刷新挂单数量
                        SaleOrderMainPage saleOrderMainPage = own as SaleOrderMainPage;
                        if (saleOrderMainPage != null)
                        {
                            // Only the sale order page has a hang count to refresh. Other owners
                            // get no refresh, and the dialog closes after every successful hang.
                            saleOrderMainPage.RefreshHangOrderCount();
                        }

                        // 隐藏弹窗
                        this.Close();
                    });
                }
            });
        }

        /// <summary>
        /// 车牌区域点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCarRegion_OnClick(object sender, RoutedEventArgs e)
        {
            // Opens the region chooser. The chosen value only changes the button caption, which
            // save, hang and print later read.
            PopupCarRegion.IsOpen = true;
        }

        /// <summary>
        /// 选择区域
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdoCarRegion_OnChecked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                // The chosen region becomes the button caption, and the popup closes at once.
                this.BtnCarRegion.Content = radioButton.Content;
                PopupCarRegion.IsOpen = false;
            }
        }

        /// <summary>
        /// 选择字符
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdoCarChar_OnChecked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;
            if (radioButton != null)
            {
                // Same as the region choice: the caption takes the letter and the popup closes.
                this.BtnCarChar.Content = radioButton.Content;
                PopupCarChar.IsOpen = false;
            }
        }

        /// <summary>
        /// 显示选择字符页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCarChar_OnClick(object sender, RoutedEventArgs e)
        {
            PopupCarChar.IsOpen = true;
        }

        /// <summary>
        /// 磅底改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtPoundBottom_OnKeyUp(object sender, KeyEventArgs e)
        {
            var txt = sender as TextBox;

            // canWarning gates all six key-up handlers. While it is false, none of them warns,
            // switches modes or recalculates.
            if (!this.canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);

            // A blank threshold skips the warning. The threshold converts with a default of 0, and
            // 0 also disables it. Otherwise the warning fires only above the threshold: with 5, an
            // entry of 5 passes and 5.5 warns. For pound bottom it also requires status 1.
            if (warnConfigVo.PoundBottomWarning.IsNotBlank())
            {
                var poundBottomForData = saleOrderDetailViewModel.PoundBottom.ToDouble();
                double poundBottomForSetting = warnConfigVo.PoundBottomWarning.ToDouble(0d);

                if (saleOrderDetailViewModel.PoundBottomStatus == 1 && poundBottomForSetting != 0 &&
                    poundBottomForData > poundBottomForSetting)
                {
                    if (this.saleWarningConfirmDialog == null)
                    {
                        this.saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    // The shared dialog is pointed at the box being edited. TextBox2 is not
                    // assigned here, so it keeps any box a previous warning gave it.
                    this.saleWarningConfirmDialog.TextBox1 = txt;
                    this.saleWarningConfirmDialog.setMessage("磅底", "设置-预警设置");
                    DialogHost.Show(this.saleWarningConfirmDialog);

                    // Returning here skips the recalculation below, so derived values stay as they
                    // were while the warning is shown.
                    return;
                }
            }

            // 输入新值的情况下
            if (!String.IsNullOrWhiteSpace(saleOrderDetailViewModel.RoughVolume) ||
                !String.IsNullOrWhiteSpace(saleOrderDetailViewModel.TareVolume))
            {
                // Pound bottom changes the result only when rough or tare has text; then net
                // volume is recomputed, followed by the totals with true. In net weight mode, with
                // both blank, nothing is recalculated.
                saleOrderDetailViewModel.CalcNetVolume();
                saleOrderDetailViewModel.CalcTotalData(true);
            }
        }

        /// <summary>
        /// 单价改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtUnitPrice_OnKeyUp(object sender, KeyEventArgs e)
        {
            var txt = sender as TextBox;

            if (!this.canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);

            if (warnConfigVo.UnitPriceWarning.IsNotBlank())
            {
                // Unit price thresholds compare as decimals, while the weight thresholds compare
                // as doubles. The same zero and strictly-greater rules apply.
                Decimal unitPriceForData = saleOrderDetailViewModel.UnitPrice.ToDecimal();
                Decimal unitPriceForSetting = warnConfigVo.UnitPriceWarning.ToDecimal(Decimal.Zero);

                if (unitPriceForSetting != 0 &&
                    unitPriceForData > unitPriceForSetting)
                {
                    if (this.saleWarningConfirmDialog == null)
                    {
                        this.saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    this.saleWarningConfirmDialog.TextBox1 = txt;
                    this.saleWarningConfirmDialog.setMessage("单价", "设置-预警设置");
                    DialogHost.Show(this.saleWarningConfirmDialog);

                    return;
                }
            }

            // Totals are recomputed with true regardless of the current entry mode.
            saleOrderDetailViewModel.CalcTotalData(true);
        }

        /// <summary>
        /// 皮重改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtTareVolume_OnKeyUp(object sender, KeyEventArgs e)
        {
            var txt1 = sender as TextBox;
            // The other box of the rough/tare pair, used below to decide whether both are empty.
            var txt2 = this.TxtRoughVolume;

            if (!this.canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);

            if (warnConfigVo.TareVolumeWarning.IsNotBlank())
            {
                double tareVolumeForData = saleOrderDetailViewModel.TareVolume.ToDouble();
                double tareVolumeForSetting = warnConfigVo.TareVolumeWarning.ToDouble(0d);

                if (tareVolumeForSetting != 0 &&
                    tareVolumeForData > tareVolumeForSetting)
                {
                    if (this.saleWarningConfirmDialog == null)
                    {
                        this.saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    this.saleWarningConfirmDialog.TextBox1 = txt1;
                    this.saleWarningConfirmDialog.setMessage("皮重", "设置-预警设置");
                    DialogHost.Show(this.saleWarningConfirmDialog);

                    return;
                }
            }

            // Clearing both rough and tare returns to mode 0, with every weight box editable, and
            // resets the volumes. Any text in either box switches to mode 2, which locks net and
            // jin weight while they are derived.
            if (String.IsNullOrEmpty(txt2.Text) && String.IsNullOrEmpty(txt1.Text))
            {
                SwitchFillDataMode(0);
                saleOrderDetailViewModel.ResetVolume();
                return;
            }

            SwitchFillDataMode(2);

            saleOrderDetailViewModel.CalcNetVolume();
            saleOrderDetailViewModel.CalcTotalData(true);
        }

        /// <summary>
        /// 毛重改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtRoughVolume_OnKeyUp(object sender, KeyEventArgs e)
        {
            var txt1 = sender as TextBox;
            var txt2 = this.TxtTareVolume;

            if (!this.canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);

            if (warnConfigVo.RoughVolumeWarning.IsNotBlank())
            {
                double roughVolumeForData = saleOrderDetailViewModel.RoughVolume.ToDouble();
                double roughVolumeForSetting = warnConfigVo.RoughVolumeWarning.ToDouble(0d);

                if (roughVolumeForSetting != 0 &&
                    roughVolumeForData > roughVolumeForSetting)
                {
                    if (this.saleWarningConfirmDialog == null)
                    {
                        this.saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    this.saleWarningConfirmDialog.TextBox1 = txt1;
                    // Rough and net warnings also point TextBox2 at the jin weight box, and the
                    // jin warning points it at the net box.
                    this.saleWarningConfirmDialog.TextBox2 = this.TxtJinWeight;
                    this.saleWarningConfirmDialog.setMessage("毛重", "设置-预警设置");

                    DialogHost.Show(this.saleWarningConfirmDialog);

                    return;
                }
            }

            // Same rule as for tare: both boxes empty resets to mode 0, otherwise mode 2 and the
            // net volume and totals are recomputed.
            if (String.IsNullOrEmpty(txt1.Text) && String.IsNullOrEmpty(txt2.Text))
            {
                SwitchFillDataMode(0);
                saleOrderDetailViewModel.ResetVolume();
                return;
            }

            SwitchFillDataMode(2);

            saleOrderDetailViewModel.CalcNetVolume();
            saleOrderDetailViewModel.CalcTotalData(true);
        }

        /// <summary>
        /// 净重改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtNetVolume_OnKeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;

            if (!this.canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);

            if (warnConfigVo.NetVolumeWarning.IsNotBlank())
            {
                double netVolumeForData = saleOrderDetailViewModel.NetVolume.ToDouble();
                double netVolumeForSetting = warnConfigVo.NetVolumeWarning.ToDouble(0d);

                if (netVolumeForSetting != 0 &&
                    netVolumeForData > netVolumeForSetting)
                {
                    if (this.saleWarningConfirmDialog == null)
                    {
                        this.saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    this.saleWarningConfirmDialog.TextBox1 = txt;
                    this.saleWarningConfirmDialog.TextBox2 = this.TxtJinWeight;
                    this.saleWarningConfirmDialog.setMessage("净重", "设置-预警设置");
                    DialogHost.Show(this.saleWarningConfirmDialog);

                    // Even when warning, jin weight is recomputed from the new net value before
                    // returning.
                    saleOrderDetailViewModel.CalcJinWeight(true);
                    return;
                }
            }

            // An empty net box returns to mode 0 and resets the volumes. Otherwise mode 1 locks
            // rough and tare, jin weight follows from net, and the totals are computed with false.
            if (String.IsNullOrEmpty(txt.Text))
            {
                SwitchFillDataMode(0);
                saleOrderDetailViewModel.ResetVolume();
                return;
            }

            SwitchFillDataMode(1);
            saleOrderDetailViewModel.CalcJinWeight(false);
            saleOrderDetailViewModel.CalcTotalData(false);
        }

        /// <summary>
        /// 斤重改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtJinWeight_OnKeyUp(object sender, KeyEventArgs e)
        {
            TextBox txt = sender as TextBox;

            if (!this.canWarning)
            {
                return;
            }

            SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);

            if (warnConfigVo.JinWeightWarning.IsNotBlank())
            {
                double jinWeightForData = saleOrderDetailViewModel.JinWeight.ToDouble();
                double jinWeightForSetting = warnConfigVo.JinWeightWarning.ToDouble(0d);

                if (jinWeightForSetting != 0 &&
                    jinWeightForData > jinWeightForSetting)
                {
                    if (this.saleWarningConfirmDialog == null)
                    {
                        this.saleWarningConfirmDialog = new SaleWarningConfirmDialog(this);
                    }

                    this.saleWarningConfirmDialog.TextBox1 = txt;
                    this.saleWarningConfirmDialog.TextBox2 = this.TxtNetVolume;
                    this.saleWarningConfirmDialog.setMessage("斤重", "设置-预警设置");
                    DialogHost.Show(this.saleWarningConfirmDialog);

                    // Here jin weight drives net in the other direction through
                    // CalcJinWeightToNetVolume, also before the early return.
                    saleOrderDetailViewModel.CalcJinWeightToNetVolume();
                    return;
                }
            }

            if (String.IsNullOrEmpty(txt.Text))
            {
                SwitchFillDataMode(0);
                saleOrderDetailViewModel.ResetVolume();
                return;
            }

            SwitchFillDataMode(1);
            saleOrderDetailViewModel.CalcJinWeightToNetVolume();
            saleOrderDetailViewModel.CalcTotalData(false);
        }


        /// <summary>
        /// 文本框获取焦点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Txt_OnGotFocus(object sender, RoutedEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt != null)
            {
                // Selecting all on focus lets typing replace the old value instead of appending to
                // it.
                txt.SelectAll();
            }
        }

        /// <summary>
        /// 切换模式
        /// </summary>
        /// <param name="mode"></param>
        private void SwitchFillDataMode(int mode)
        {
            // Each branch runs only when the mode actually changes, so repeated key-ups in the
            // same mode leave the boxes untouched. fillDataMode is stored at the end in every
            // case, and a mode outside 0 to 2 changes no box but is still stored.
            if (mode == 1 && fillDataMode != mode)
            {
                // Net mode: rough and tare become read-only, unfocusable and skipped by Tab, with
                // the disabled brush and a placeholder saying net was entered by hand. Net and jin
                // weight become editable.
                this.TxtTareVolume.Focusable = false;
                this.TxtTareVolume.IsTabStop = false;
                this.TxtTareVolume.IsReadOnly = true;
                this.TxtTareVolume.Background = this.disableColorBrush;
                this.TxtTareVolume.Cursor = Cursors.Arrow;
                this.TxtTareVolume.SetValue(Skin.Windows.Attach.TextAttach.PlaceholderProperty, "已手动输入净重");

                this.TxtRoughVolume.Focusable = false;
                this.TxtRoughVolume.IsTabStop = false;
                this.TxtRoughVolume.IsReadOnly = true;
                this.TxtRoughVolume.Background = this.disableColorBrush;
                this.TxtRoughVolume.Cursor = Cursors.Arrow;
                this.TxtRoughVolume.SetValue(Skin.Windows.Attach.TextAttach.PlaceholderProperty, "已手动输入净重");

                this.TxtNetVolume.Focusable = true;
                this.TxtNetVolume.IsTabStop = true;
                this.TxtNetVolume.IsReadOnly = false;
                this.TxtNetVolume.Cursor = Cursors.IBeam;
                this.TxtNetVolume.Background = this.inputColorBrush;

                this.TxtJinWeight.Focusable = true;
                this.TxtJinWeight.IsTabStop = true;
                this.TxtJinWeight.IsReadOnly = false;
                this.TxtJinWeight.Cursor = Cursors.IBeam;
                this.TxtJinWeight.Background = this.inputColorBrush;
            }

            else if (mode == 2 && fillDataMode != mode)
            {
                // Gross-plus-tare mode is the mirror image: rough and tare are editable with their
                // normal placeholders, while net and jin weight are read-only, unfocusable and
                // skipped by Tab.
                this.TxtTareVolume.Focusable = true;
                this.TxtTareVolume.IsTabStop = true;
                this.TxtTareVolume.IsReadOnly = false;
                this.TxtTareVolume.Background = this.inputColorBrush;
                this.TxtTareVolume.Cursor = Cursors.IBeam;
                this.TxtTareVolume.SetValue(Skin.Windows.Attach.TextAttach.PlaceholderProperty, "请输入皮重");

                this.TxtRoughVolume.Focusable = true;
                this.TxtRoughVolume.IsTabStop = true;
                this.TxtRoughVolume.IsReadOnly = false;
                this.TxtRoughVolume.Background = this.inputColorBrush;
                this.TxtRoughVolume.Cursor = Cursors.IBeam;
                this.TxtRoughVolume.SetValue(Skin.Windows.Attach.TextAttach.PlaceholderProperty, "请输入毛重");

                this.TxtNetVolume.Focusable = false;
                this.TxtNetVolume.IsTabStop = false;
                this.TxtNetVolume.IsReadOnly = true;
                this.TxtNetVolume.Cursor = Cursors.Arrow;
                this.TxtNetVolume.Background = this.disableColorBrush;

                this.TxtJinWeight.Focusable = false;
                this.TxtJinWeight.IsTabStop = false;
                this.TxtJinWeight.IsReadOnly = true;
                this.TxtJinWeight.Cursor = Cursors.Arrow;
                this.TxtJinWeight.Background = this.disableColorBrush;
            }
            else if (mode == 0 && fillDataMode != mode)
            {
                // Mode 0 makes all four boxes editable and restores the rough and tare
                // placeholders, so the user can start entering either way.
                this.TxtTareVolume.Focusable = true;
                this.TxtTareVolume.IsTabStop = true;
                this.TxtTareVolume.IsReadOnly = false;
                this.TxtTareVolume.Background = this.inputColorBrush;
                this.TxtTareVolume.Cursor = Cursors.IBeam;

                this.TxtTareVolume.SetValue(Skin.Windows.Attach.TextAttach.PlaceholderProperty, "请输入皮重");

                this.TxtRoughVolume.Focusable = true;
                this.TxtRoughVolume.IsTabStop = true;
                this.TxtRoughVolume.IsReadOnly = false;
                this.TxtRoughVolume.Background = this.inputColorBrush;
                this.TxtRoughVolume.Cursor = Cursors.IBeam;

                this.TxtRoughVolume.SetValue(Skin.Windows.Attach.TextAttach.PlaceholderProperty, "请输入毛重");

                this.TxtNetVolume.Focusable = true;
                this.TxtNetVolume.IsTabStop = true;
                this.TxtNetVolume.IsReadOnly = false;
                this.TxtNetVolume.Cursor = Cursors.IBeam;
                this.TxtNetVolume.Background = this.inputColorBrush;

                this.TxtJinWeight.Focusable = true;
                this.TxtJinWeight.IsTabStop = true;
                this.TxtJinWeight.IsReadOnly = false;
                this.TxtJinWeight.Cursor = Cursors.IBeam;
                this.TxtJinWeight.Background = this.inputColorBrush;
            }

            fillDataMode = mode;
        }

        /// <summary>
        /// 输入框键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtBuyer_OnKeyUp(object sender, KeyEventArgs e)
        {
            // While the suggestion popup is open, Down and Up move its selection and Return closes
            // it. Other keys, and any key while the popup is closed, do nothing.
            if (PopupDropListBuyer.IsOpen)
            {
                if (e.Key == Key.Down)
                {
                    PopupDropListBuyer.DownItem();
                }
                else if (e.Key == Key.Up)
                {
                    PopupDropListBuyer.UpItem();
                }
                else if (e.Key == Key.Return)
                {
                    PopupDropListBuyer.Close();
                }
            }
        }

        /// <summary>
        /// 输入框改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtBuyerName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Skipped while canDropList is false, which LoadData and the selection handler use
            // while they set the buyer name themselves. Blank text closes the popup; otherwise the
            // text becomes the popup's query and the popup reloads.
            if (this.canDropList)
            {
                var buyerNameTb = (TextBox)sender;
                if (String.IsNullOrWhiteSpace(buyerNameTb.Text))
                {
                    PopupDropListBuyer.IsOpen = false;
                    return;
                }

                BuyerAssistPopupViewModel buyerPopupViewModel =
                    PopupDropListBuyer.DataContext as BuyerAssistPopupViewModel;
                buyerPopupViewModel.BuyerName = buyerNameTb.Text;

                PopupDropListBuyer.RefreshData();
            }
        }

        /// <summary>
        /// 输入框失焦
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtBuyerName_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // Leaving the buyer box always closes the suggestions, whether or not one was chosen.
            PopupDropListBuyer.IsOpen = false;
        }

        /// <summary>
        /// 车牌区域修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopupCarRegion_OnOnItemChecked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;

            if (radioButton != null)
            {
                // Updates the region caption without closing the popup, unlike
                // RdoCarRegion_OnChecked.
                BtnCarRegion.Content = radioButton.Content;
            }
        }

        /// <summary>
        /// 车牌字符修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopupCarChar_OnOnItemChecked(object sender, RoutedEventArgs e)
        {
            RadioButton radioButton = sender as RadioButton;

            if (radioButton != null)
            {
                // Updates the letter caption without closing the popup, unlike
                // RdoCarChar_OnChecked.
                BtnCarChar.Content = radioButton.Content;
            }
        }

        /// <summary>
        /// Fills buyer id, name and phone from the first newly selected suggestion. An empty
        /// selection, or an item that is not a BuyerViewModel, changes nothing.
        /// </summary>
        private void PopupDropListBuyer_OnOnBuyerSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems != null && e.AddedItems.Count > 0)
            {
                BuyerViewModel buyerViewModel = e.AddedItems[0] as BuyerViewModel;
                if (buyerViewModel != null)
                {
                    // Suppresses the search that the BuyerName change would otherwise start in
                    // TxtBuyerName_TextChanged, and re-enables it after the copy.
                    this.canDropList = false;
                    SaleOrderDetailViewModel saleOrderDetailViewModel = ((SaleOrderDetailViewModel)this.DataContext);
                    // 自动补齐
                    saleOrderDetailViewModel.BuyerId = buyerViewModel.Id;
                    saleOrderDetailViewModel.BuyerName = buyerViewModel.Name;
                    saleOrderDetailViewModel.BuyerPhone = buyerViewModel.Phone;
                    // 设置光标位置
                    this.TxtBuyerName.SelectionStart = this.TxtBuyerName.Text.Length;
                    this.canDropList = true;
                }
            }
        }
    }
}
