/*
 * Edits an existing collect order in a dialog. PrepareEditCollectOrder resets the view model and
 * stores the order id; the Loaded handler then queues six remote fetches in parallel, waits for
 * all of them off the UI thread, and fills the lists and fields through the dispatcher. Key-up
 * handlers on the price and weight boxes first check configured warning limits, then drive
 * recalculation through the view model, while SwitchFillDataMode locks either the gross/tare boxes
 * or the net/jin boxes depending on what the user typed. Save validates the form, posts it, hides
 * the dialog and refreshes whichever owner type opened it; hang-order and print send the form with
 * little or no validation. The flags editing, haveInput, canWarning and canDropList coordinate
 * resubmission, close confirmation, warning pop-ups and farmer suggestion lookups.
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
using Syrenix.Pages.Manage.Account;
using Syrenix.Pages.PurchaseSale.Remain;
using Syrenix.SDK.Extension;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Attach;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Common;
using Syrenix.ViewModels.PurchaseSale.Collect;

namespace Syrenix.Pages.PurchaseSale.Collect
{
    /// <summary>
    /// CollectOrderDetailEditDialog.xaml 的交互逻辑
    /// </summary>
    public partial class CollectOrderDetailEditDialog : Border
    {
        /// <summary>
        /// The object that opened the dialog. After a successful save its runtime type decides
        /// which refresh method is called. After hanging an order, only a CollectOrderMainPage
        /// owner is told to refresh its hang count.
        /// </summary>
        private readonly object own;
        /// <summary>
        /// Created on the first warning and reused for every later one, each time with the boxes
        /// and message of the current warning.
        /// </summary>
        private CollectWarningConfirmDialog collectWarningConfirmDialog;
        /// <summary>
        /// Created the first time a close needs confirmation and reused after that; it is given
        /// this dialog.
        /// </summary>
        private CollectOrderLeaveConfirmDialog collectOrderLeaveConfirmDialog;
        /// <summary>
        /// Warning limits read by Warn. It starts as an empty instance so key-ups before loading
        /// finishes still have an object to read from, and LoadData replaces it with the server's
        /// data.
        /// </summary>
        private PurchaserConfigWarningVo warnConfigVo = new PurchaserConfigWarningVo();
        /// <summary>
        /// 提交中
        /// </summary>
        private bool editing;
        /// <summary>
        /// Set by any key press and cleared when the dialog loads. BtnClose_OnClick uses it to
        /// choose between asking for confirmation and closing at once.
        /// </summary>
        private bool haveInput;
        /// <summary>
        /// 预警是否可以出现（关闭时停用，Loaded 时恢复）
        /// </summary>
        private bool canWarning = true;
        /// <summary>
        /// 为 false 时农户名称的改动不查询下拉
        /// </summary>
        private bool canDropList = true;
        /// <summary>
        /// 0=全部可填，1=净重/斤重模式，2=毛重+皮重模式
        /// </summary>
        private int fillDataMode;
        /// <summary>
        /// Parsed once here and shared by SetInput: the white brush marks an editable weight box
        /// and the light grey one marks a locked box.
        /// </summary>
        private readonly SolidColorBrush inputColorBrush;
        private readonly SolidColorBrush disableColorBrush;

        /// <summary>
        /// The owner is kept only so the matching page or dialog can be refreshed after a save or
        /// hang.
        /// </summary>
        public CollectOrderDetailEditDialog(object own)
        {
            InitializeComponent();
            this.own = own;
            // 任意按键都算作输入，关闭时需确认
            KeyDown += (o, args) => haveInput = true;
            inputColorBrush = (SolidColorBrush)new BrushConverter().ConvertFromString("#FFFFFF");
            disableColorBrush = (SolidColorBrush)new BrushConverter().ConvertFromString("#F7F9FA");
        }

        /// <summary>
        /// Close turns canWarning off, so it must be switched back on at every load, and editing is
        /// cleared so an old submission cannot block saving. LoadData only queues work, so the form
        /// is filled later on the dispatcher.
        /// </summary>
        private void CollectOrderDetailEditDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            editing = false;
            canWarning = true;
            LoadData();
            haveInput = false;
        }

        /// <summary>
        /// 打开前调用，Loaded 按 OrderId 拉取订单
        /// </summary>
        public void PrepareEditCollectOrder(string orderId)
        {
            // Must be called before the dialog loads, because LoadData reads vm.OrderId to choose
            // which order to fetch.
            var vm = DataContext as CollectOrderDetailViewModel;
            vm.Reset();
            vm.OrderId = orderId;
        }

        private void LoadData()
        {
            var vm = DataContext as CollectOrderDetailViewModel;
            string orderId = vm.OrderId;
            // The six requests run at the same time on the future thread pool; their results are
            // collected together in the work item below.
            var orderWir = FutureUtils.QueueWorkItem(state => GBiz.ExchangeCollectOrderService.GetOrderDetail(orderId));
            var productWir = FutureUtils.QueueWorkItem(state => GBiz.ProductService.GetSimpleList(null, (int)ProductType.Middle));
            var accountWir = FutureUtils.QueueWorkItem(state => GBiz.AccountService.GetSimpleList((int)AccountType.General));
            var shipperWir = FutureUtils.QueueWorkItem(state => GBiz.ShipperService.GetSimpleList((int)ShipperType.General));
            var warningWir = FutureUtils.QueueWorkItem(state => GBiz.PurchaserConfigService.GetWarning());
            var openOrderWir = FutureUtils.QueueWorkItem(state => GBiz.PurchaserConfigService.GetOpenOrder());
            BusyIndicator.Show();
            // Waiting happens in a separate work item so WaitAll does not block the UI thread;
            // every UI change below goes through Dispatcher.Invoke.
            FutureUtils.QueueWorkItem(() =>
            {
                IWorkItemResult[] wirs = { orderWir, productWir, accountWir, shipperWir, warningWir, openOrderWir };
                FutureThreadPool.WaitAll(wirs);
                Dispatcher.Invoke(() => BusyIndicator.Hide());
                // The first result whose Flag is false is reported and the load stops, so no list
                // or field is filled when any fetch fails.
                foreach (var wir in wirs)
                {
                    var bizVo = wir.GetResult() as BizRemoteVo;
                    if (!bizVo.Flag)
                    {
                        Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                        return;
                    }
                }

                // Each result is cast to its specific BizVo type; these are the same objects that
                // were just checked as BizRemoteVo.
                var order = (orderWir.GetResult() as BizVo<ExchangeCollectOrderVo>).Data;
                var products = (productWir.GetResult() as BizVo<List<ProductVo>>).Data;
                var accounts = (accountWir.GetResult() as BizVo<List<AccountVo>>).Data;
                var shippers = (shipperWir.GetResult() as BizVo<List<ShipperVo>>).Data;
                var openOrderVo = (openOrderWir.GetResult() as BizVo<PurchaserConfigOpenOrderVo>).Data;
                warnConfigVo = (warningWir.GetResult() as BizVo<PurchaserConfigWarningVo>).Data;
                // The last used car region and letter come from local configuration. Blank values
                // fall back to defaults, and both are shown only when the order is not a car-type
                // trader.
                string lastCarChar = GBiz.DataConfigService.GetCollectLastCarChar();
                string lastCarRegion = GBiz.DataConfigService.GetCollectLastCarRegion();
                if (string.IsNullOrWhiteSpace(lastCarChar))
                {
                    lastCarChar = "H";
                }

                if (string.IsNullOrWhiteSpace(lastCarRegion))
                {
                    lastCarRegion = "鲁";
                }

                // Turned off while the order's farmer name is written into the form, so
                // TxtFarmerName_TextChanged does not query suggestions for it. Dispatcher.Invoke
                // is synchronous, so the flag comes back on only after the fill has finished.
                canDropList = false;
                Dispatcher.Invoke(() =>
                {
                    // Each display flag equal to 1 shows its label and field together; any other
                    // value collapses both.
                    if (openOrderVo != null)
                    {
                        SetVisible(openOrderVo.DisplayAccount, TxtBlkAccount, CboAccounts);
                        SetVisible(openOrderVo.DisplayTraderPhone, TxtBlkFarmerPhone, TxtFarmerPhone);
                        SetVisible(openOrderVo.DisplayOrderTime, TxtBlkOrderTime, DPOrderTime);
                        SetVisible(openOrderVo.DisplayRemark, TxtBlkRemark, TxtRemark);
                    }

                    // The three lists are cleared before they are filled, so loading again does
                    // not duplicate entries; null lists simply leave them empty.
                    vm.Products.Clear();
                    products?.ForEach(p => vm.Products.Add(new ProductViewModel { Id = p.Id, Name = p.Name }));
                    vm.Accounts.Clear();
                    accounts?.ForEach(a => vm.Accounts.Add(new AccountViewModel { Id = a.Id, Name = a.Name }));
                    vm.Shippers.Clear();
                    shippers?.ForEach(s => vm.Shippers.Add(new ShipperViewModel { Id = s.Id, Name = s.Name }));

                    // 填入订单时不重算，之后按订单的结算方式重算
                    vm.RefreshSwitch = false;
                    vm.OrderSn = order.Sn;
                    vm.ProductId = order.ProductId;
                    vm.AccountId = order.AccountId;
                    vm.ShipperId = order.ShipperId;
                    vm.WorkerId = order.WorkerId;
                    vm.WorkerName = order.WorkerName;
                    vm.FarmerId = order.FarmerId;
                    vm.FarmerPhone = order.FarmerPhone;
                    vm.OrderTime = Convert.ToDateTime(order.OrderTime);
                    vm.UnitPrice = order.UnitPrice.ToStr();
                    vm.PoundBottom = order.PoundBottom.ToStr();
                    vm.RoughVolume = order.RoughVolume.ToStr();
                    vm.TareVolume = order.TareVolume.ToStr();
                    vm.NetVolume = order.NetVolume.ToStr();
                    vm.TotalPrice = order.TotalPrice;
                    vm.Remark = order.Remark;
                    vm.PoundBottomStatus = order.PoundBottomStatus;
                    vm.RefreshSwitch = true;
                    // Set after RefreshSwitch is back on; a missing clearing mode becomes 0
                    // through GetValueOrDefault.
                    vm.ClearingMoneyMode = order.ClearingMoneyMode.GetValueOrDefault();
                    vm.ClearingVolumeMode = order.ClearingVolumeMode.GetValueOrDefault();
                    // PoundBottomStatus 1 shows the pound-bottom row, and TxtPoundBottom_OnKeyUp
                    // applies the pound-bottom warning only in that status.
                    SetVisible(vm.PoundBottomStatus, TxtBlkPoundBottom, GrdPoundBottom);

                    // Car-type orders keep the plate in FarmerName as the region character, then
                    // the letter, then the number. For example, "AB12345" splits into "A", "B" and
                    // "12345". A name of length 0 or 1 gives null for all three parts, and a
                    // two-character name gives an empty number.
                    if (order.TraderType == (int)TraderType.Car)
                    {
                        // Unchecked means plate mode; GetFarmerName treats a checked toggle as
                        // name mode.
                        TgeBtnCarNumber.IsChecked = false;
                        string name = order.FarmerName;
                        bool plate = name != null && name.Length > 1;
                        BtnCarRegion.Content = plate ? name.Substring(0, 1) : null;
                        BtnCarChar.Content = plate ? name.Substring(1, 1) : null;
                        vm.CarNumber = plate ? name.Substring(2) : null;
                    }
                    else
                    {
                        // Name mode: the plate buttons are pre-set to the last used region and
                        // letter in case the user switches to plate mode.
                        vm.FarmerName = order.FarmerName;
                        TgeBtnCarNumber.IsChecked = true;
                        BtnCarRegion.Content = lastCarRegion;
                        BtnCarChar.Content = lastCarChar;
                    }

                    // 毛重、皮重都为 0 视为未录入，按净重模式打开
                    if (vm.RoughVolume == "0" && vm.TareVolume == "0")
                    {
                        vm.RoughVolume = null;
                        vm.TareVolume = null;
                    }

                    // Gross and tare both present opens mode 2, both blank opens mode 1, and only
                    // one present opens mode 0. The calculation methods get false only in mode 1,
                    // matching the net/jin key-up path.
                    if (vm.TareVolume.IsNotBlank() && vm.RoughVolume.IsNotBlank())
                    {
                        SwitchFillDataMode(2);
                        vm.CalcJinWeight(true);
                        vm.CalcTotalData(true);
                    }
                    else if (!vm.TareVolume.IsNotBlank() && !vm.RoughVolume.IsNotBlank())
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

                    // Focus goes to whichever of the plate-number row and the farmer-name row is
                    // currently visible.
                    if (GrdCarNumber.Visibility == Visibility.Visible)
                    {
                        TxtCarNumber.Focus();
                    }
                    else
                    {
                        TxtFarmerName.Focus();
                    }
                });
                canDropList = true;
            });
        }

        /// <summary>
        /// The label and field always share one visibility, which is Visible only for display value
        /// 1.
        /// </summary>
        private static void SetVisible(int display, UIElement label, UIElement field)
        {
            label.Visibility = field.Visibility = display == 1 ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// 名称模式取农户名称，车牌模式取地区+字母+号码（号码为空时为 null）
        /// </summary>
        private string GetFarmerName(out int traderType)
        {
            // The toggle decides the trader type: checked gives Settlement with the typed name,
            // unchecked gives Car with a built plate. For example, region "A", letter "B" and
            // number " 123 " give "AB123"; the number is trimmed but region and letter are used as
            // they are.
            var vm = DataContext as CollectOrderDetailViewModel;
            if (TgeBtnCarNumber.IsChecked == true)
            {
                traderType = (int)TraderType.Settlement;
                return vm.FarmerName;
            }

            traderType = (int)TraderType.Car;
            return string.IsNullOrWhiteSpace(vm.CarNumber) ? null : $"{BtnCarRegion.Content}{BtnCarChar.Content}{vm.CarNumber.Trim()}";
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in a fixed order and stop at the first failure: numeric format of the six
            // amount fields, then the required product and shipper, then the phone only when one
            // is given, then a positive total weight.
            var vm = DataContext as CollectOrderDetailViewModel;
            string farmerName = GetFarmerName(out int traderType);
            if (!vm.UnitPrice.IsNumericWithBlank())
            {
                Growl.Error("单价数据格式不正确");
                return;
            }

            if (!vm.PoundBottom.IsNumericWithBlank())
            {
                Growl.Error("磅底数据格式不正确");
                return;
            }

            if (!vm.RoughVolume.IsNumericWithBlank())
            {
                Growl.Error("毛重数据格式不正确");
                return;
            }

            if (!vm.TareVolume.IsNumericWithBlank())
            {
                Growl.Error("皮重数据格式不正确");
                return;
            }

            if (!vm.NetVolume.IsNumericWithBlank())
            {
                Growl.Error("净重数据格式不正确");
                return;
            }

            if (!vm.JinWeight.IsNumericWithBlank())
            {
                Growl.Error("斤重数据格式不正确");
                return;
            }

            if (string.IsNullOrWhiteSpace(vm.ProductId))
            {
                Growl.Error("商品不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(vm.ShipperId))
            {
                Growl.Error("货主不能为空");
                return;
            }

            if (!string.IsNullOrWhiteSpace(vm.FarmerPhone) && !CheckUtils.CheckPhone(vm.FarmerPhone))
            {
                Growl.Error("联系电话格式不正确");
                return;
            }

            // 斤数 = 净重 × 2
            if (vm.NetVolume.ToDouble() * 2 <= 0)
            {
                Growl.Error("订单总重量必须大于0");
                return;
            }

            // Gross and tare use nullable conversions, so blanks stay null, while unit price,
            // pound bottom and net weight are converted to plain numbers. The plate region and
            // letter are sent whatever the trader mode.
            var collectOrderVo = new CollectOrderVo
            {
                Id = vm.OrderId,
                TraderType = traderType,
                FarmerName = farmerName,
                FarmerPhone = vm.FarmerPhone,
                ProductId = vm.ProductId,
                ShipperId = vm.ShipperId,
                AccountId = vm.AccountId,
                ClearingMoneyMode = vm.ClearingMoneyMode,
                ClearingVolumeMode = vm.ClearingVolumeMode,
                PoundBottomStatus = vm.PoundBottomStatus,
                OrderTime = vm.OrderTime.Value.ToString("yyyy-MM-dd"),
                WorkerId = vm.WorkerId,
                WorkerName = vm.WorkerName,
                UnitPrice = vm.UnitPrice.ToDecimal(),
                PoundBottom = vm.PoundBottom.ToDouble(),
                RoughVolume = vm.RoughVolume.ToDoubleNull(),
                TareVolume = vm.TareVolume.ToDoubleNull(),
                NetVolume = vm.NetVolume.ToDouble(),
                Remark = vm.Remark,
                CarChar = Convert.ToString(BtnCarChar.Content),
                CarRegion = Convert.ToString(BtnCarRegion.Content)
            };
            // 提交中再次点击不重复提交
            if (editing)
            {
                return;
            }

            // Set on the UI thread before the request is queued. It is cleared in the worker on
            // failure, and on success only after the owner has been refreshed, so a second click
            // in between is ignored.
            editing = true;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo bizVo = GBiz.ExchangeCollectOrderService.EditCollectOrder(collectOrderVo);
                Dispatcher.Invoke(() => BusyIndicator.Hide());
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    editing = false;
                    return;
                }

                Dispatcher.Invoke(() =>
                {
                    // The dialog is hidden before the owner reloads, so the refreshed owner is
                    // what the user sees.
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("修改成功", 3);
                    // 按调用者类型刷新
                    if (own is CollectOrderMainPage page)
                    {
                        // The main page clears its search conditions before reloading, so the
                        // edited order is shown in the unfiltered list.
                        page.ResetSearch();
                        page.RefreshData();
                    }
                    else if (own is RemainShipperExOrderDialog shipperExOrderDialog)
                    {
                        shipperExOrderDialog.RefreshData();
                    }
                    else if (own is RemainProductExOrderDialog productExOrderDialog)
                    {
                        productExOrderDialog.RefreshData();
                    }
                    else if (own is RemainOrderPage remainOrderPage)
                    {
                        remainOrderPage.RefreshData();
                    }
                    else if (own is RemainShipperPage remainShipperPage)
                    {
                        remainShipperPage.RefreshProductData();
                    }
                    else if (own is AccountOrderRecordDialog accountOrderRecordDialog)
                    {
                        accountOrderRecordDialog.RefreshData();
                    }

                    editing = false;
                });
            });
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            // Any key press since loading asks for confirmation through the leave dialog, which is
            // given this dialog; otherwise the dialog closes at once.
            if (haveInput)
            {
                if (collectOrderLeaveConfirmDialog == null)
                {
                    collectOrderLeaveConfirmDialog = new CollectOrderLeaveConfirmDialog(this);
                }

                DialogHost.Show(collectOrderLeaveConfirmDialog);
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// 关闭弹窗
        /// </summary>
        public void Close()
        {
            // Warnings are blocked from here until the next Loaded, so key-ups that arrive while
            // closing cannot open a warning dialog over a hidden host.
            canWarning = false;
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// 挂单，不做校验
        /// </summary>
        private void BtnHangOrder_Click(object sender, RoutedEventArgs e)
        {
            // No order Id is sent, and every numeric field uses a nullable conversion, so blank
            // fields are sent as null rather than as zero.
            var vm = DataContext as CollectOrderDetailViewModel;
            string farmerName = GetFarmerName(out int traderType);
            var hangVo = new CollectOrderHangVo
            {
                TraderType = traderType,
                FarmerName = farmerName,
                FarmerPhone = vm.FarmerPhone,
                ProductId = vm.ProductId,
                ShipperId = vm.ShipperId,
                AccountId = vm.AccountId,
                ClearingMoneyMode = vm.ClearingMoneyMode,
                ClearingVolumeMode = vm.ClearingVolumeMode,
                PoundBottomStatus = vm.PoundBottomStatus,
                WorkerId = vm.WorkerId,
                WorkerName = vm.WorkerName,
                OrderTime = vm.OrderTime.Value.ToString("yyyy-MM-dd"),
                UnitPrice = vm.UnitPrice.ToDecimalNull(),
                PoundBottom = vm.PoundBottom.ToDoubleNull(),
                RoughVolume = vm.RoughVolume.ToDoubleNull(),
                TareVolume = vm.TareVolume.ToDoubleNull(),
                NetVolume = vm.NetVolume.ToDoubleNull(),
                Remark = vm.Remark
            };
            BusyIndicator.Show();
            // Queued at high priority. On success, only a CollectOrderMainPage owner refreshes its
            // hang count before the dialog closes.
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<string> bizVo = GBiz.ExchangeCollectOrderService.HangCollectOrder(hangVo);
                Dispatcher.Invoke(() => BusyIndicator.Hide());
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    return;
                }

                Dispatcher.Invoke(() =>
                {
                    Growl.Success("挂单成功");
                    (own as CollectOrderMainPage)?.RefreshHangOrderCount();
                    Close();
                });
            }, WorkItemPriority.High);
        }

        /// <summary>
        /// 按表单内容打印，不先保存
        /// </summary>
        private void BtnPrint_OnClick(object sender, RoutedEventArgs e)
        {
            // Only the product is checked, because its name must be looked up from the loaded
            // list; every other field is printed as currently entered, even if it has not been
            // saved.
            var vm = DataContext as CollectOrderDetailViewModel;
            var product = vm.Products.FirstOrDefault(p => p.Id == vm.ProductId);
            if (product == null)
            {
                Growl.Error("商品不能为空");
                return;
            }

            // The plate form joins region, letter and number without trimming, unlike
            // GetFarmerName. TotalVolume uses the same net × 2 rule as the save check, so a net of
            // 12.5 prints 25.
            var printVo = new ExchangeCollectOrderPrintVo
            {
                FarmerName = TgeBtnCarNumber.IsChecked == true ? vm.FarmerName : $"{BtnCarRegion.Content}{BtnCarChar.Content}{vm.CarNumber}",
                FarmerPhone = vm.FarmerPhone,
                ProductName = product.Name,
                Sn = vm.OrderSn,
                OrderTime = DateUtils.Format(Convert.ToDateTime(vm.OrderTime), "yyyy-MM-dd HH:mm:ss"),
                UnitPrice = vm.UnitPrice.ToDecimal(),
                PoundBottom = vm.PoundBottom.ToDouble(),
                RoughVolume = vm.RoughVolume.ToDoubleNull(),
                TareVolume = vm.TareVolume.ToDoubleNull(),
                NetVolume = vm.NetVolume.ToDouble(),
                TotalPrice = vm.TotalPrice,
                TotalVolume = vm.NetVolume.ToDouble() * 2,
                WorkerName = vm.WorkerName,
                Remark = vm.Remark,
                PoundBottomStatus = vm.PoundBottomStatus
            };
            // No busy indicator is shown and success is silent; only a failed result is reported.
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo bizVo = GBiz.ExchangeCollectOrderService.PrintOrder(printVo);
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                }
            }, WorkItemPriority.High);
        }

        private void BtnCarRegion_OnClick(object sender, RoutedEventArgs e)
        {
            // The popup is opened with the button's current region already selected; choosing an
            // item comes back through PopupCarRegion_OnOnItemChecked.
            PopupCarRegion.setCheckedContent(Convert.ToString(BtnCarRegion.Content));
            PopupCarRegion.IsOpen = true;
        }

        private void BtnCarChar_OnClick(object sender, RoutedEventArgs e)
        {
            PopupCarChar.setCheckedContent(Convert.ToString(BtnCarChar.Content));
            PopupCarChar.IsOpen = true;
        }

        /// <summary>
        /// The checked radio button's content becomes the region that GetFarmerName and save read.
        /// </summary>
        private void PopupCarRegion_OnOnItemChecked(object sender, RoutedEventArgs e)
        {
            BtnCarRegion.Content = (sender as RadioButton)?.Content;
        }

        private void PopupCarChar_OnOnItemChecked(object sender, RoutedEventArgs e)
        {
            BtnCarChar.Content = (sender as RadioButton)?.Content;
        }

        /// <summary>
        /// 超过预警值时显示预警弹窗并返回 true；预警值为空或 0 时不预警
        /// </summary>
        private bool Warn(string limit, string value, string name, TextBox txt, TextBox txt2 = null)
        {
            // A blank, zero or unparsable limit disables the warning. Only a value strictly above
            // the limit warns: with limit "100", the value "120" shows the dialog and returns
            // true, while "100" returns false. The dialog receives the offending box and an
            // optional paired box.
            double configVal = limit.ToDouble(0);
            if (configVal == 0 || value.ToDouble() <= configVal)
            {
                return false;
            }

            if (collectWarningConfirmDialog == null)
            {
                collectWarningConfirmDialog = new CollectWarningConfirmDialog(this);
            }

            collectWarningConfirmDialog.TextBox1 = txt;
            collectWarningConfirmDialog.TextBox2 = txt2;
            collectWarningConfirmDialog.setMessage(name, "设置-预警设置");
            DialogHost.Show(collectWarningConfirmDialog);
            return true;
        }

        private void TxtPoundBottom_OnKeyUp(object sender, KeyEventArgs e)
        {
            var vm = DataContext as CollectOrderDetailViewModel;
            // With warnings blocked, nothing is recalculated. The pound-bottom limit applies only
            // when PoundBottomStatus is 1; in any other status the recalculation below runs
            // without a check.
            if (!canWarning || (vm.PoundBottomStatus == 1 && Warn(warnConfigVo.PoundBottomWarning, vm.PoundBottom, "磅底", sender as TextBox)))
            {
                return;
            }

            // 只有录入了毛重或皮重时才重算净重
            if (vm.RoughVolume.IsNotBlank() || vm.TareVolume.IsNotBlank())
            {
                vm.CalcNetVolume();
                vm.CalcTotalData(true);
            }
        }

        private void TxtUnitPrice_OnKeyUp(object sender, KeyEventArgs e)
        {
            var vm = DataContext as CollectOrderDetailViewModel;
            // When a warning is shown, the total is not recalculated until the next key-up that
            // passes the check.
            if (canWarning && !Warn(warnConfigVo.UnitPriceWarning, vm.UnitPrice, "单价", sender as TextBox))
            {
                vm.CalcTotalData(true);
            }
        }

        private void TxtRoughVolume_OnKeyUp(object sender, KeyEventArgs e)
        {
            var vm = DataContext as CollectOrderDetailViewModel;
            if (canWarning && !Warn(warnConfigVo.RoughVolumeWarning, vm.RoughVolume, "毛重", sender as TextBox))
            {
                FillByRoughTare(vm);
            }
        }

        private void TxtTareVolume_OnKeyUp(object sender, KeyEventArgs e)
        {
            var vm = DataContext as CollectOrderDetailViewModel;
            if (canWarning && !Warn(warnConfigVo.TareVolumeWarning, vm.TareVolume, "皮重", sender as TextBox))
            {
                FillByRoughTare(vm);
            }
        }

        /// <summary>
        /// 毛重、皮重都清空回到模式 0，否则模式 2 并推算净重
        /// </summary>
        private void FillByRoughTare(CollectOrderDetailViewModel vm)
        {
            // Reads the boxes' own text rather than the view model, so the choice follows exactly
            // what is displayed: both boxes empty returns to mode 0 and resets the volumes, and
            // any text in either one switches to mode 2.
            if (string.IsNullOrEmpty(TxtRoughVolume.Text) && string.IsNullOrEmpty(TxtTareVolume.Text))
            {
                SwitchFillDataMode(0);
                vm.ResetVolume();
            }
            else
            {
                SwitchFillDataMode(2);
                vm.CalcNetVolume();
                vm.CalcTotalData(true);
            }
        }

        private void TxtNetVolume_OnKeyUp(object sender, KeyEventArgs e)
        {
            var vm = DataContext as CollectOrderDetailViewModel;
            if (!canWarning)
            {
                return;
            }

            // When the net-weight warning fires, jin weight is still recomputed but the mode is
            // left as it is, and the jin box is passed as the paired box. An emptied box returns
            // to mode 0; otherwise mode 1 locks gross and tare.
            if (Warn(warnConfigVo.NetVolumeWarning, vm.NetVolume, "净重", sender as TextBox, TxtJinWeight))
            {
                vm.CalcJinWeight(true);
            }
            else if (string.IsNullOrEmpty(TxtNetVolume.Text))
            {
                SwitchFillDataMode(0);
                vm.ResetVolume();
            }
            else
            {
                SwitchFillDataMode(1);
                vm.CalcJinWeight(false);
                vm.CalcTotalData(false);
            }
        }

        private void TxtJinWeight_OnKeyUp(object sender, KeyEventArgs e)
        {
            var vm = DataContext as CollectOrderDetailViewModel;
            if (!canWarning)
            {
                return;
            }

            // Mirrors the net-weight handler: a warning still converts jin weight back to net
            // weight, with the net box as the paired box, and an emptied box resets to mode 0.
            if (Warn(warnConfigVo.JinWeightWarning, vm.JinWeight, "斤重", sender as TextBox, TxtNetVolume))
            {
                vm.CalcJinWeightToNetVolume();
            }
            else if (string.IsNullOrEmpty(TxtJinWeight.Text))
            {
                SwitchFillDataMode(0);
                vm.ResetVolume();
            }
            else
            {
                SwitchFillDataMode(1);
                vm.CalcJinWeightToNetVolume();
                vm.CalcTotalData(false);
            }
        }

        /// <summary>
        /// Selecting all on focus lets a new value replace the old one with one keystroke.
        /// </summary>
        private void Txt_OnGotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox)?.SelectAll();
        }

        /// <summary>
        /// 模式 1 锁定毛重、皮重；模式 2 锁定净重、斤重；模式 0 全部可填
        /// </summary>
        private void SwitchFillDataMode(int mode)
        {
            // Boxes are reconfigured only when the mode actually changes; fillDataMode starts at
            // 0, so a first call with 0 changes nothing. Mode 1 locks gross and tare with a
            // placeholder, mode 2 locks net and jin, and mode 0 unlocks all four and restores the
            // gross and tare placeholders.
            if (mode != fillDataMode)
            {
                SetInput(TxtRoughVolume, mode != 1, mode == 1 ? "已手动输入净重" : "请输入毛重");
                SetInput(TxtTareVolume, mode != 1, mode == 1 ? "已手动输入净重" : "请输入皮重");
                SetInput(TxtNetVolume, mode != 2, null);
                SetInput(TxtJinWeight, mode != 2, null);
            }

            fillDataMode = mode;
        }

        private void SetInput(TextBox txt, bool enabled, string placeholder)
        {
            // A locked box cannot take focus or a tab stop, is read-only, and is shown grey with
            // an arrow cursor. A null placeholder leaves the existing placeholder in place.
            txt.Focusable = txt.IsTabStop = enabled;
            txt.IsReadOnly = !enabled;
            txt.Background = enabled ? inputColorBrush : disableColorBrush;
            txt.Cursor = enabled ? Cursors.IBeam : Cursors.Arrow;
            if (placeholder != null)
            {
                txt.SetValue(TextAttach.PlaceholderProperty, placeholder);
            }
        }

        private void TxtFarmer_OnKeyUp(object sender, KeyEventArgs e)
        {
            // Arrow keys move the highlight in the suggestion popup and Return closes it; keys are
            // ignored while the popup is closed.
            if (!PopupDropListFarmer.IsOpen)
            {
                return;
            }

            if (e.Key == Key.Down)
            {
                PopupDropListFarmer.DownItem();
            }
            else if (e.Key == Key.Up)
            {
                PopupDropListFarmer.UpItem();
            }
            else if (e.Key == Key.Return)
            {
                PopupDropListFarmer.Close();
            }
        }

        private void TxtFarmerName_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Skipped while the code itself writes the farmer name. Whitespace text closes the
            // popup; any other text becomes the popup's query and refreshes its list.
            if (!canDropList)
            {
                return;
            }

            string text = (sender as TextBox).Text;
            if (string.IsNullOrWhiteSpace(text))
            {
                PopupDropListFarmer.IsOpen = false;
            }
            else
            {
                (PopupDropListFarmer.DataContext as FarmerAssistPopupViewModel).FarmerName = text;
                PopupDropListFarmer.RefreshData();
            }
        }

        private void TxtFarmerName_OnLostFocus(object sender, RoutedEventArgs e)
        {
            // The popup always closes when the name box loses focus, so suggestions never stay
            // open behind other fields.
            PopupDropListFarmer.IsOpen = false;
        }

        private void PopupDropListFarmer_OnOnFarmerSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected item is used; a selection that removes items without
            // adding one changes nothing.
            var item = e.AddedItems.Count > 0 ? e.AddedItems[0] as FarmerViewModel : null;
            if (item != null)
            {
                // 填入选中的农户时不再触发下拉查询
                canDropList = false;
                var vm = DataContext as CollectOrderDetailViewModel;
                vm.FarmerId = item.Id;
                vm.FarmerName = item.Name;
                vm.FarmerPhone = item.Phone;
                // Moves the caret to the end of the filled name, so typing continues after it.
                TxtFarmerName.SelectionStart = TxtFarmerName.Text.Length;
                canDropList = true;
            }
        }
    }
}
