/*
 * Edits an existing expense record in a dialog whose ExpenseDetailViewModel comes from
 * DataContext. PrepareEdit must run first: it resets that view model and sets its type and id. On
 * load, three background work items fetch the categories for that type, the account list and the
 * record's detail. A fourth, highest-priority item waits for all three before it copies the detail
 * into the view model. Saving validates the form, then sends an ExpenseVo to EditExpense on a
 * background item. On success it closes the dialog host and asks the owning page to refresh.
 */
using Syrenix.SDK.Future;
using Action = System.Action;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.MyApp.Expense;

namespace Syrenix.Pages.MyApp.Expense
{
    /// <summary>
    /// ExpenseExpendEditDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ExpenseExpendEditDialog : Border
    {
        /// <summary>
        /// The owning page, whose RefreshData is called once an edit succeeds.
        /// </summary>
        private ExpenseMainPage expenseMainPage;

        /// <summary>
        /// Set when a save starts and cleared on a validation or server failure; OnLoaded clears it
        /// again every time the dialog loads.
        /// </summary>
        private Boolean saving;

        public ExpenseExpendEditDialog(ExpenseMainPage expenseMainPage)
        {
            InitializeComponent();

            this.expenseMainPage = expenseMainPage;
        }

        /// <summary>
        /// Relies on PrepareEdit having set Type and Id: Type chooses which categories are fetched
        /// and Id chooses the record to load.
        /// </summary>
        private void ExpenseDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            saving = false;

            var expenseDetailViewModel = DataContext as ExpenseDetailViewModel;

            // Copied into a local before queuing, so the worker uses the type as it was at load
            // time.
            var expenseType = expenseDetailViewModel.Type;
            //账单类型
            IWorkItemResult expenseConfigWir = FutureUtils.QueueWorkItem((a) =>
            {
                var expenseConfigBizVo = GBiz.ExpenseConfigService.GetListSimple(expenseType);
                if (expenseConfigBizVo.Flag)
                {
                    var expenseConfigVoList = expenseConfigBizVo.Data;
                    // Collection changes are marshalled to the UI thread; Invoke blocks until they
                    // finish, so the list is filled before this work item returns its result.
                    Dispatcher.Invoke(new Action(() =>
                    {
                        expenseDetailViewModel.ExpenseConfigs.Clear();
                        // A successful result with null data leaves the category list empty after
                        // the clear.
                        if (expenseConfigVoList != null)
                            foreach (var expenseConfigVo in expenseConfigVoList)
                            {
                                var expenseConfigViewModel = new ExpenseConfigViewModel();

                                expenseConfigViewModel.Id = expenseConfigVo.Id;
                                expenseConfigViewModel.ExpenseName = expenseConfigVo.Name;
                                expenseConfigViewModel.IconPath = expenseConfigVo.Icon;
                                expenseConfigViewModel.Sequence = expenseConfigVo.Sort;

                                expenseDetailViewModel.ExpenseConfigs.Add(expenseConfigViewModel);
                            }
                    }));
                }

                return expenseConfigBizVo;
            });

            //账户列表
            IWorkItemResult accountWir = FutureUtils.QueueWorkItem((a) =>
            {
                var accountBizVo = GBiz.AccountService.GetSimpleList(-1);
                if (accountBizVo.Flag)
                {
                    var accountVoList = accountBizVo.Data;
                    Dispatcher.Invoke(new Action(() =>
                    {
                        expenseDetailViewModel.Accounts.Clear();
                        if (accountVoList != null && accountVoList.Count > 0)
                        {
                            foreach (var accountVo in accountVoList)
                            {
                                var accountViewModel = new AccountViewModel();

                                accountViewModel.Id = accountVo.Id;
                                accountViewModel.Name = accountVo.Name;

                                expenseDetailViewModel.Accounts.Add(accountViewModel);
                            }
                        }
                    }));
                }
                return accountBizVo;
            });

            //账单详情
            IWorkItemResult loadWir = FutureUtils.QueueWorkItem((a) =>
            {
                // This item only fetches; its result is applied by the waiting item below, after
                // both lists are already in place.
                return GBiz.ExpenseService.GetDetail(expenseDetailViewModel.Id);
            });

            BusyIndicator.Show();

            // Reads the three results in a fixed order, so only the first failing fetch reports an
            // error and the rest of the load is skipped.
            FutureUtils.QueueWorkItem(() =>
            {
                var expenseConfigBizVo = expenseConfigWir.GetResult() as BizVo<List<ExpenseConfigVo>>;
                var accountBizVo = accountWir.GetResult() as BizVo<List<AccountVo>>;
                var loadBizVo = loadWir.GetResult() as BizVo<ExpenseVo>;

                // Hidden before the flags are checked, so the indicator also goes away on failure.
                Dispatcher.Invoke(() => { BusyIndicator.Hide(); });

                if (!expenseConfigBizVo.Flag)
                {
                    var remoteVo = Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(expenseConfigBizVo); });
                    return;
                }
                if (!accountBizVo.Flag)
                {
                    var remoteVo = Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(accountBizVo); });
                    return;
                }
                // Null only when the cast fails; in that case nothing is copied and no message is
                // shown.
                if (loadBizVo != null)
                {
                    if (!loadBizVo.Flag)
                    {
                        var remoteVo = Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(loadBizVo); });
                        return;
                    }
                    var expenseVo = loadBizVo.Data;
                    Dispatcher.Invoke(new Action(() =>
                        {
                            expenseDetailViewModel.Code = expenseVo.Code;
                            expenseDetailViewModel.Name = expenseVo.Name;
                            expenseDetailViewModel.Icon = expenseVo.Icon;

                            expenseDetailViewModel.Code = expenseVo.Code;
                            expenseDetailViewModel.Type = expenseVo.Type;
                            expenseDetailViewModel.Description = expenseVo.Description;
                            expenseDetailViewModel.AccountId = expenseVo.AccountId;
                            expenseDetailViewModel.AccountName = expenseVo.AccountName;
                            // Money is held as text for the edit box; BtnSave_Click parses it back
                            // into a decimal.
                            expenseDetailViewModel.Money = Convert.ToString(expenseVo.Money);

                            // CostTime arrives as a string and is parsed with the current culture;
                            // text it can't read throws inside the work item.
                            expenseDetailViewModel.CostTime = DateTime.Parse(expenseVo.CostTime);
                        }
                    ));
                }
            }, WorkItemPriority.Highest);
        }

        /// <summary>
        /// 点名修改时调用此方法
        /// </summary>
        /// <param name="expenseViewModel"></param>
        public void PrepareEdit(ExpenseViewModel expenseViewModel)
        {
            // Reset clears whatever a previous open left in the view model; OnLoaded fills in the
            // remaining fields afterwards.
            var expenseDetailViewModel = DataContext as ExpenseDetailViewModel;
            expenseDetailViewModel.Reset();

            expenseDetailViewModel.Type = expenseViewModel.Type;
            expenseDetailViewModel.Id = expenseViewModel.Id;
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            // Closing and cancelling both hide the host dialog without saving anything.
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Ignores repeated clicks while a save is still pending.
            if (saving)
            {
                return;
            }
            saving = true;

            var expenseDetailViewModel = DataContext as ExpenseDetailViewModel;

            // Each validation failure clears saving, so the user can correct the form and press
            // save again.
            if (string.IsNullOrWhiteSpace(expenseDetailViewModel.Code))
            {
                Growl.Error("收入单类型不能为空");
                saving = false;
                return;
            }
            if (!expenseDetailViewModel.CostTime.HasValue)
            {
                Growl.Error("收入单业务时间不能为空");
                saving = false;
                return;
            }
            if (string.IsNullOrWhiteSpace(expenseDetailViewModel.Money))
            {
                Growl.Error("收入单金额不能为空");
                saving = false;
                return;
            }
            decimal money;
            // Uses the current culture: for example "12.5" gives 12.5m, while "abc" fails and
            // shows an error.
            if (!decimal.TryParse(expenseDetailViewModel.Money, out money))
            {
                Growl.Error("收入单金额必须是数字");
                saving = false;
                return;
            }

            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var vo = new ExpenseVo();
                vo.Id = expenseDetailViewModel.Id;
                vo.Code = expenseDetailViewModel.Code;
                vo.Description = expenseDetailViewModel.Description;
                // Only the date part is sent, as yyyy-MM-dd; the time of day is dropped.
                vo.CostTime = expenseDetailViewModel.CostTime.Value.ToString("yyyy-MM-dd");
                vo.Type = expenseDetailViewModel.Type;
                vo.AccountId = expenseDetailViewModel.AccountId;
                vo.AccountName = expenseDetailViewModel.AccountName;
                // Uses the value parsed on the UI thread rather than reading the text again.
                vo.Money = money;

                var bizVo = GBiz.ExpenseService.EditExpense(vo);
                Dispatcher.Invoke(new Action(() => { BusyIndicator.Hide(); }));
                if (!bizVo.Flag)
                {
                    var remoteVo = Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(bizVo); });
                    // Cleared from the worker thread so the user can retry after a server error.
                    saving = false;
                    return;
                }

                Dispatcher.Invoke(new Action(() =>
                {
                    // After a success, saving stays true, so further clicks do nothing until
                    // OnLoaded runs again.
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("修改成功");
                    expenseMainPage.RefreshData();
                }));
            }, WorkItemPriority.Highest);
        }
    }
}
