/*
 * Creates a new expense record in a dialog that shares an ExpenseDetailViewModel through
 * DataContext. PrepareAdd must run first: it resets the view model and sets the type. On load, the
 * categories for that type and the account list are fetched in parallel, and the first category is
 * preselected. A waiting item then picks the configured default account, or the first account if
 * none matches. Saving validates the form and claims the saving flag under a lock. It then sends
 * an ExpenseVo without an Id to AddExpense, and on success closes the dialog and refreshes the
 * owning page.
 */
using Syrenix.SDK.Future;
using Action = System.Action;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.MyApp.Expense;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Syrenix.Pages.MyApp.Expense
{
    /// <summary>
    /// ExpenseIncomeAddDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ExpenseIncomeAddDialog : Border
    {
        /// <summary>
        /// The owning page, refreshed after a successful add.
        /// </summary>
        private ExpenseMainPage expenseMainPage;

        /// <summary>
        /// True while an add is in flight; it is claimed under saveLock and cleared on server
        /// failure or the next load.
        /// </summary>
        private Boolean saving;

        /// <summary>
        /// Makes the check-and-set of saving atomic, so two clicks can't both start a save.
        /// </summary>
        private object saveLock = new object();

        public ExpenseIncomeAddDialog(ExpenseMainPage expenseMainPage)
        {
            InitializeComponent();

            this.expenseMainPage = expenseMainPage;
        }

        /// <summary>
        /// Expects PrepareAdd to have set Type, because that value decides which categories are
        /// fetched.
        /// </summary>
        private void ExpenseAddDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            saving = false;

            var expenseDetailViewModel = DataContext as ExpenseDetailViewModel;

            var expenseType = expenseDetailViewModel.Type;
            //账单类型
            IWorkItemResult expenseConfigWir = FutureUtils.QueueWorkItem((a) =>
            {
                var expenseConfigBizVo = GBiz.ExpenseConfigService.GetListSimple(expenseType);
                if (expenseConfigBizVo.Flag)
                {
                    var expenseConfigVoList = expenseConfigBizVo.Data;
                    Dispatcher.Invoke(new Action(() =>
                    {
                        expenseDetailViewModel.ExpenseConfigs.Clear();
                        // An empty or null list leaves Code as Reset left it, so save validation
                        // will reject the form.
                        if (expenseConfigVoList != null && expenseConfigVoList.Count > 0)
                        {
                            foreach (var expenseConfigVo in expenseConfigVoList)
                            {
                                var expenseConfigViewModel = new ExpenseConfigViewModel();

                                expenseConfigViewModel.Id = expenseConfigVo.Id;
                                expenseConfigViewModel.ExpenseName = expenseConfigVo.Name;
                                expenseConfigViewModel.IconPath = expenseConfigVo.Icon;
                                expenseConfigViewModel.Sequence = expenseConfigVo.Sort;

                                expenseDetailViewModel.ExpenseConfigs.Add(expenseConfigViewModel);
                            }

                            // Preselects the first category so a new record has a type without the
                            // user choosing one.
                            expenseDetailViewModel.Code = expenseConfigVoList[0].Id;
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

            BusyIndicator.Show();

            // Waits for both fetches; because each one filled its list synchronously through
            // Invoke, the Accounts list is complete when the default is chosen.
            FutureUtils.QueueWorkItem(() =>
            {
                var expenseConfigBizVo = expenseConfigWir.GetResult() as BizVo<List<ExpenseConfigVo>>;
                var accountBizVo = accountWir.GetResult() as BizVo<List<AccountVo>>;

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
                // The configured default account id is read on the worker thread, away from the
                // UI.
                string defaultAccountId = GBiz.DataConfigService.GetExpenseIncomeAccountId();
                Dispatcher.Invoke(new Action(() =>
                {
                    // With no accounts loaded, AccountId is left unchanged.
                    if (expenseDetailViewModel.Accounts.Count > 0)
                    {
                        // If no account has the configured id, the first account in list order is
                        // used instead.
                        var defaultAccount = expenseDetailViewModel.Accounts.FirstOrDefault(a => a.Id == defaultAccountId);
                        if (defaultAccount == null)
                        {
                            defaultAccount = expenseDetailViewModel.Accounts.FirstOrDefault();
                        }
                        expenseDetailViewModel.AccountId = defaultAccount.Id;
                    }
                }));
            }, WorkItemPriority.Highest);
        }

        /// <summary>
        /// 点名添加时调用此方法
        /// </summary>
        /// <param name="expenseType">账单类型</param>
        public void PrepareAdd(Int32 expenseType)
        {
            var expenseDetailViewModel = DataContext as ExpenseDetailViewModel;
            expenseDetailViewModel.Reset();

            expenseDetailViewModel.Type = expenseType;
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            var expenseDetailViewModel = DataContext as ExpenseDetailViewModel;

            if (string.IsNullOrWhiteSpace(expenseDetailViewModel.Code))
            {
                Growl.Error("收入单类型不能为空");
                return;
            }
            if (!expenseDetailViewModel.CostTime.HasValue)
            {
                Growl.Error("收入单业务时间不能为空");
                return;
            }
            if (string.IsNullOrWhiteSpace(expenseDetailViewModel.Money))
            {
                Growl.Error("收入单金额不能为空");
                return;
            }
            decimal money;
            if (!decimal.TryParse(expenseDetailViewModel.Money, out money))
            {
                Growl.Error("收入单金额必须是数字");
                return;
            }
            // Validation runs before this check, so error messages still appear while a save is
            // pending. This unlocked read is a cheap early exit, and the check inside the lock
            // decides for certain.
            if (saving)
            {
                return;
            }

            lock (saveLock)
            {
                // A second check under the lock, because another caller may have set the flag
                // between the first check and taking the lock.
                if (saving)
                {
                    return;
                }
                saving = true;
            }

            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var vo = new ExpenseVo();
                // No Id is set, since the server creates the new record.
                vo.Code = expenseDetailViewModel.Code;
                vo.Description = expenseDetailViewModel.Description;
                // Only the date part is sent, as yyyy-MM-dd.
                vo.CostTime = expenseDetailViewModel.CostTime.Value.ToString("yyyy-MM-dd");
                vo.Type = expenseDetailViewModel.Type;
                vo.AccountId = expenseDetailViewModel.AccountId;
                vo.AccountName = expenseDetailViewModel.AccountName;
                // The text already passed decimal.TryParse above, so this conversion reads the
                // same number.
                vo.Money = Convert.ToDecimal(expenseDetailViewModel.Money);

                var bizVo = GBiz.ExpenseService.AddExpense(vo);
                Dispatcher.Invoke(new Action(() => { BusyIndicator.Hide(); }));
                if (!bizVo.Flag)
                {
                    var remoteVo = Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(bizVo); });
                    // Cleared so the user can retry after a server error.
                    saving = false;
                    return;
                }

                Dispatcher.Invoke(new Action(() =>
                {
                    // After a success, saving stays true, so no second add can start before
                    // OnLoaded clears it.
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("新增成功");
                    expenseMainPage.RefreshData();
                }));
            }, WorkItemPriority.Highest);
        }
    }
}
