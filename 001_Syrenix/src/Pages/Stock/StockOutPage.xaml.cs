/*
 * Builds a stock-out order in a StockOutViewModel. The stock and customer chosen decide which
 * products can be picked and how much of each is in stock, and each picked product becomes one
 * numbered line. OnNavigatedTo decodes an order passed in, or starts an empty one, through
 * PrepareData, which also loads the accounts. Drop-down lists are filled as they open through
 * Fill, and remote calls run on worker threads with their results applied through
 * Dispatcher.Invoke. BuildOrder checks the form and Submit sends it as saved or hung, while
 * haveInput lets StockMasterPage refuse to leave unsaved input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Stock;

namespace Syrenix.Pages.Stock
{
    /// <summary>
    /// 出库: an order taking products out of what a customer keeps in a stock, each line beside
    /// what is in stock of its product.
    /// </summary>
    public partial class StockOutPage : Border, IPage
    {
        /// <summary>
        /// Set true by any key press, a stock or customer change, a product picked or a line
        /// deleted; cleared on load and by ClearData. StockMasterPage.CheckHandleInputDialog reads
        /// it through HaveInput.
        /// </summary>
        private bool haveInput;

        // An order is being sent.
        private bool saving;

        /// <summary>
        /// Whether the form holds input not saved yet.
        /// </summary>
        public bool HaveInput
        {
            get { return haveInput; }
            set { haveInput = value; }
        }

        public StockOutPage()
        {
            InitializeComponent();
            // KeyDown bubbles up from the page's inputs, so a key pressed in any field marks the
            // form as changed, even a key that changes nothing.
            KeyDown += (o, args) => haveInput = true;
        }

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// An order to go on with (mode 1) or to copy (mode 2) comes as "stockOrder", Base64 of its
        /// JSON, with "mode".
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            string order, mode;
            // Both parameters must be present; otherwise the page starts an empty order with mode
            // -1, which PrepareData never reads because the order is null.
            if (e.Parameters != null && e.Parameters.TryGetValue("stockOrder", out order) && e.Parameters.TryGetValue("mode", out mode))
            {
                // Reverses the detail page's encoding: Base64 to UTF-8 bytes, then to JSON, then
                // to the order.
                PrepareData(JsonConvert.DeserializeObject<StockOutOrderVo>(Encoding.UTF8.GetString(Convert.FromBase64String(order))), Convert.ToInt32(mode));
            }
            else
            {
                PrepareData(null, -1);
            }
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        private void StockOutPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loading the page counts as no input yet, so the page can be left until the user
            // changes something.
            haveInput = false;
        }

        /// <summary>
        /// Sets a new order up, or the order given: mode 1 goes on with it, mode 2 makes a new
        /// order of it. The account is the order's, else the one used last.
        /// </summary>
        public void PrepareData(StockOutOrderVo stockOutOrderVo, int mode)
        {
            StockOutViewModel viewModel = DataContext as StockOutViewModel;
            // Default time for a new order; replaced below by the order's own time when an order
            // is given.
            viewModel.OrderTime = DateTime.Now;
            if (stockOutOrderVo != null)
            {
                // The lists hold the order's stock and customer until they are opened.
                viewModel.Stocks.Add(new StockViewModel { Id = stockOutOrderVo.StockId, Name = stockOutOrderVo.StockName });
                viewModel.Customers.Add(new ShipperViewModel { Id = stockOutOrderVo.StockCustomerId, Name = stockOutOrderVo.StockCustomerName, Phone = stockOutOrderVo.StockCustomerPhone });
                viewModel.SelectedStockId = stockOutOrderVo.StockId;
                viewModel.SelectedCustomerId = stockOutOrderVo.StockCustomerId;
                // Mode 1 keeps the id and number, so BuildOrder sends them back with the order;
                // any other mode leaves them null, as for a new order.
                viewModel.OrderId = mode == 1 ? stockOutOrderVo.Id : null;
                viewModel.Sn = mode == 1 ? stockOutOrderVo.Sn : null;
                // Convert.ToDateTime turns null text into DateTime.MinValue and throws
                // FormatException on text it cannot parse.
                viewModel.OrderTime = Convert.ToDateTime(stockOutOrderVo.OrderTime);
                viewModel.Remark = stockOutOrderVo.Remark;
                viewModel.OtherPrice = stockOutOrderVo.OtherPrice;
                // Lines go through AddItem, so a product listed twice ends as one line holding the
                // later line's amount and single volume.
                foreach (StockOutOrderItemVo stockOutOrderItemVo in stockOutOrderVo.StockOutOrderItemList)
                {
                    StockOutItemViewModel item = AddItem(stockOutOrderItemVo.ProductId, stockOutOrderItemVo.ProductName);
                    item.Amount = stockOutOrderItemVo.Amount;
                    item.SingleVolume = stockOutOrderItemVo.SingleVolume;
                }
                // Stock figures for the lines are fetched now, because the stock and customer are
                // already set.
                RefreshRemain();
            }
            FutureUtils.QueueWorkItem(() =>
            {
                // The worker name and the saved account are read on the worker thread together
                // with the account list.
                string workerName = LocalSession.Authority.WorkerName;
                // The order's account comes first; a new order takes the account used last, which
                // Submit stores under UsedStockOutAccount.
                string accountId = stockOutOrderVo?.AccountId ?? GBiz.DataConfigService.GetDataConfigValue("UsedStockOutAccount");
                BizVo<List<AccountVo>> bizVo = GBiz.AccountService.GetSimpleList(1);
                Dispatcher.Invoke(() =>
                {
                    viewModel.WorkerName = workerName;
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    bizVo.Data.ForEach(x => viewModel.Accounts.Add(new AccountViewModel { Id = x.Id, Name = x.Name }));
                    // The wanted account if the list holds it, else the first account, else null
                    // when the list is empty.
                    viewModel.SelectedAccountId = (viewModel.Accounts.FirstOrDefault(x => x.Id == accountId) ?? viewModel.Accounts.FirstOrDefault())?.Id;
                });
            });
        }

        /// <summary>
        /// Empties the form for a new order; the account stays.
        /// </summary>
        public void ClearData()
        {
            StockOutViewModel viewModel = DataContext as StockOutViewModel;
            // A chained assignment: all five become null. The worker name and the lists of stocks
            // and customers are left as they are.
            viewModel.OrderId = viewModel.Sn = viewModel.SelectedStockId = viewModel.SelectedCustomerId = viewModel.Remark = null;
            viewModel.OrderTime = DateTime.Now;
            viewModel.OtherPrice = 0m;
            viewModel.StockProductItems.Clear();
            // Totals are recomputed for the now empty list of lines.
            viewModel.Summary();
            haveInput = false;
        }

        // The line of the product, added when it is not there yet.
        private StockOutItemViewModel AddItem(string productId, string productName)
        {
            StockOutViewModel viewModel = DataContext as StockOutViewModel;
            // One line per product: a product already listed returns its existing line unchanged.
            StockOutItemViewModel item = viewModel.StockProductItems.FirstOrDefault(x => x.ProductId == productId);
            if (item == null)
            {
                // Numbered after the last line, so with two lines the new one gets 3; amount and
                // single volume start at 0.
                item = new StockOutItemViewModel(viewModel) { Sequence = viewModel.StockProductItems.Count + 1, ProductId = productId, ProductName = productName, Amount = 0, SingleVolume = 0 };
                viewModel.StockProductItems.Add(item);
            }
            return item;
        }

        /// <summary>
        /// Shows what is in stock of each line's product, for the stock and customer chosen.
        /// </summary>
        private void RefreshRemain()
        {
            StockOutViewModel viewModel = DataContext as StockOutViewModel;
            // Read on the UI thread; the list copy means lines added while the query runs are not
            // updated by it.
            string stockId = viewModel.SelectedStockId, customerId = viewModel.SelectedCustomerId;
            List<StockOutItemViewModel> items = viewModel.StockProductItems.ToList();
            // There is nothing to look up without both a stock and a customer, or without any
            // lines.
            if (stockId == null || customerId == null || items.Count == 0)
            {
                return;
            }
            FutureUtils.QueueWorkItem(() =>
            {
                // One call covers the products of all the lines.
                BizVo<List<StockProductVo>> bizVo = GBiz.StockOutOrderService.GetStockOutProductRemainList(stockId, customerId, items.Select(x => x.ProductId).ToList());
                Dispatcher.Invoke(() =>
                {
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    foreach (StockOutItemViewModel item in items)
                    {
                        // A product missing from the reply shows 0 amount and 0 volume in stock.
                        StockProductVo remain = bizVo.Data.FirstOrDefault(x => x.ProductId == item.ProductId);
                        item.StockAmount = remain?.Amount ?? 0;
                        item.StockVolume = remain?.Volume ?? 0;
                    }
                });
            });
        }

        // Runs query off the UI thread while box shows it is loading, then fills with its data.
        private void Fill<T>(DropDownBox box, Func<BizVo<List<T>>> query, Action<List<T>> fill)
        {
            // IsLoading is cleared before the result is checked, so the box also stops loading on
            // failure.
            box.IsLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<T>> bizVo = query();
                Dispatcher.Invoke(() =>
                {
                    box.IsLoading = false;
                    if (bizVo.Flag)
                    {
                        // fill runs on the UI thread and is skipped on failure, leaving the list
                        // as it was.
                        fill(bizVo.Data);
                    }
                    else
                    {
                        bizVo.HandleRemoteResult();
                    }
                });
            });
        }

        // The stocks holding goods of the customer chosen (of any customer before one is chosen).
        private void ChkCboStocks_DropDownOpened(object sender, EventArgs e)
        {
            StockOutViewModel viewModel = DataContext as StockOutViewModel;
            // Read now; a customer chosen while the list loads is not used for this query.
            string customerId = viewModel.SelectedCustomerId;
            Fill(sender as DropDownBox, () => GBiz.StockOutOrderService.GetStockOutStockList(customerId, 1), list =>
            {
                // Clearing the list drops the choice, which is then made again.
                string stockId = viewModel.SelectedStockId;
                viewModel.Stocks.Clear();
                list.ForEach(x => viewModel.Stocks.Add(new StockViewModel { Id = x.StockId, Name = x.StockName }));
                viewModel.SelectedStockId = stockId;
            });
        }

        // The customers with goods in the stock chosen (in any stock before one is chosen).
        private void ChkCboCustomers_DropDownOpened(object sender, EventArgs e)
        {
            StockOutViewModel viewModel = DataContext as StockOutViewModel;
            string stockId = viewModel.SelectedStockId;
            // Mirrors the stock list: the chosen id is kept across the refill in the same way.
            Fill(sender as DropDownBox, () => GBiz.StockOutOrderService.GetStockOutCustomerList(stockId, 1), list =>
            {
                string customerId = viewModel.SelectedCustomerId;
                viewModel.Customers.Clear();
                list.ForEach(x => viewModel.Customers.Add(new ShipperViewModel { Id = x.StockCustomerId, Name = x.StockCustomerName, Phone = x.StockCustomerPhone }));
                viewModel.SelectedCustomerId = customerId;
            });
        }

        private void StockOrCustomer_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A different stock or customer changes what is in stock, so each line's stock figures
            // are fetched again.
            haveInput = true;
            RefreshRemain();
        }

        // The products the customer has in the stock, with what is in stock of them.
        private void ChkCboProducts_OnDropDownOpened(object sender, EventArgs e)
        {
            StockOutViewModel viewModel = DataContext as StockOutViewModel;
            string stockId = viewModel.SelectedStockId, customerId = viewModel.SelectedCustomerId;
            // Products depend on both choices, so nothing is fetched without them.
            if (stockId == null || customerId == null)
            {
                Growl.Error("请先选择库存名称和出库客户");
                return;
            }
            Fill(sender as DropDownBox, () => GBiz.StockOutOrderService.GetStockOutProductList(stockId, customerId, null), list =>
            {
                viewModel.Products.Clear();
                // Candidates carry their stock figures, which are copied to the line when the
                // candidate is picked.
                list.ForEach(x => viewModel.Products.Add(new StockOutItemViewModel(viewModel) { ProductId = x.ProductId, ProductName = x.ProductName, StockAmount = x.Amount, StockVolume = x.Volume }));
            });
        }

        private void ProductItem_OnSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            StockOutItemViewModel product = e.Item as StockOutItemViewModel;
            // Only a selection adds a line; deselections, which this handler also receives, are
            // ignored.
            if (product != null && e.IsSelected)
            {
                haveInput = true;
                StockOutItemViewModel item = AddItem(product.ProductId, product.ProductName);
                // An existing line gets fresh stock figures from the candidate, while its amount
                // stays as it was.
                item.StockAmount = product.StockAmount;
                item.StockVolume = product.StockVolume;
                // Lets the same product be picked again.
                (sender as DropDownBox).SelectedItem = null;
            }
        }

        private void BtnProductItemDelete_Click(object sender, RoutedEventArgs e)
        {
            StockOutViewModel viewModel = DataContext as StockOutViewModel;
            haveInput = true;
            // The button's DataContext is the line to remove.
            viewModel.StockProductItems.Remove((sender as Button).DataContext as StockOutItemViewModel);
            int sequence = 1;
            foreach (StockOutItemViewModel item in viewModel.StockProductItems)
            {
                item.Sequence = sequence++;
            }
            viewModel.Summary();
        }

        /// <summary>
        /// The order of the form with status 2 (to save) or 1 (to hang), or null after telling what
        /// it lacks; a hung order may have no lines.
        /// </summary>
        private StockOutOrderVo BuildOrder(int status)
        {
            StockOutViewModel viewModel = DataContext as StockOutViewModel;
            // Checks run in this order and only the first failure is shown; status 1 stops after
            // the header checks. For status 2 a line fails if Volume is null or not above 0, since
            // !(null > 0) is true, or if Amount exceeds StockAmount, such as 12 against 10 in
            // stock. A null Amount passes that last check, because a lifted comparison with null
            // is false.
            string error = string.IsNullOrWhiteSpace(viewModel.SelectedStockId) ? "库存名称不能为空"
                : string.IsNullOrWhiteSpace(viewModel.SelectedCustomerId) ? "出库客户不能为空"
                : string.IsNullOrWhiteSpace(viewModel.SelectedAccountId) ? "付款方式不能为空"
                : viewModel.OrderTime == null ? "时间不能为空"
                : status == 1 ? null
                : viewModel.StockProductItems.Count == 0 ? "至少要有一个商品"
                : viewModel.StockProductItems.Any(x => !(x.Volume > 0)) ? "数量和每件重量不可为空"
                : viewModel.StockProductItems.Any(x => x.Amount > x.StockAmount) ? "出库数量不能超过库存" : null;
            if (error != null)
            {
                Growl.Error(error);
                return null;
            }
            // Id and Sn are null for a new order; null line amounts and volumes are sent as 0.
            return new StockOutOrderVo
            {
                Id = viewModel.OrderId,
                Sn = viewModel.Sn,
                StockId = viewModel.SelectedStockId,
                StockCustomerId = viewModel.SelectedCustomerId,
                AccountId = viewModel.SelectedAccountId,
                OrderTime = DateUtils.Format(viewModel.OrderTime.Value, "yyyy-MM-dd HH:mm:ss"),
                Remark = viewModel.Remark,
                OtherPrice = viewModel.OtherPrice,
                Status = status,
                StockOutOrderItemList = viewModel.StockProductItems.Select(x => new StockOutOrderItemVo { Sequence = x.Sequence, ProductId = x.ProductId, ProductName = x.ProductName, Amount = x.Amount ?? 0, SingleVolume = x.SingleVolume ?? 0, Volume = x.Volume ?? 0 }).ToList()
            };
        }

        // Sends the order, one at a time; after it went through the form is emptied, and its
        // account is kept for the next order.
        private void Submit(StockOutOrderVo stockOutOrderVo, Func<StockOutOrderVo, BizVo<string>> send, string success)
        {
            // A null order means BuildOrder has already shown its error; saving blocks a second
            // send, such as from a double click, while one is under way.
            if (stockOutOrderVo == null || saving)
            {
                return;
            }
            saving = true;
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<string> bizVo = send(stockOutOrderVo);
                Dispatcher.Invoke(() =>
                {
                    // Cleared before the result is checked, so a failed send can be tried again.
                    saving = false;
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    // Stored only after success; PrepareData reads it back for the next new order.
                    GBiz.DataConfigService.SetDataConfig("UsedStockOutAccount", stockOutOrderVo.AccountId);
                    ClearData();
                    Growl.Success(success);
                });
            });
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Status 2 sends a finished order, with every line check applied.
            Submit(BuildOrder(2), GBiz.StockOutOrderService.AddStockOutOrder, "出库成功");
        }

        private void BtnHangOrder_Click(object sender, RoutedEventArgs e)
        {
            // Status 1 skips the line checks and goes through the hang call.
            Submit(BuildOrder(1), GBiz.StockOutOrderService.HangStockOutOrder, "挂单成功");
        }

        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            // Empties the form without asking, and clears haveInput with it.
            ClearData();
        }

        /// <summary>
        /// Prints the form as it is.
        /// </summary>
        private void BtnPrinter_Click(object sender, RoutedEventArgs e)
        {
            StockOutViewModel viewModel = DataContext as StockOutViewModel;
            // Names are looked up in the lists by the chosen ids; an id not found in its list
            // gives null.
            ShipperViewModel customer = viewModel.Customers.FirstOrDefault(x => x.Id == viewModel.SelectedCustomerId);
            StockOutOrderPrintVo stockOutOrderPrintVo = new StockOutOrderPrintVo
            {
                StockName = viewModel.Stocks.FirstOrDefault(x => x.Id == viewModel.SelectedStockId)?.Name,
                StockCustomerName = customer?.Name,
                StockCustomerPhone = customer?.Phone,
                Sn = viewModel.Sn,
                OrderTime = viewModel.OrderTime?.ToString("yyyy-MM-dd HH:mm:ss"),
                Remark = viewModel.Remark,
                OtherPrice = viewModel.OtherPrice,
                StockOutOrderItemList = viewModel.StockProductItems.Select(x => new StockOutOrderItemPrintVo { ProductName = x.ProductName, Amount = x.Amount ?? 0, SingleVolume = x.SingleVolume ?? 0, Volume = x.Volume ?? 0 }).ToList(),
                StockOutOrderItemPrintSum = new StockOutOrderItemPrintSumVo { FeatureCount = viewModel.StockProductItems.Count, TotalAmount = viewModel.TotalAmount, TotalVolume = viewModel.TotalVolume }
            };
            // Neither checked by BuildOrder nor shown with a busy indicator: null line values
            // print as 0, FeatureCount is the number of lines, and the totals come from the view
            // model.
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo bizVo = GBiz.StockOutOrderService.PrintStockOutOrder(stockOutOrderPrintVo);
                // Only a failure is reported, passed to the UI thread; success shows nothing.
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => bizVo.HandleRemoteResult());
                }
            });
        }
    }
}
