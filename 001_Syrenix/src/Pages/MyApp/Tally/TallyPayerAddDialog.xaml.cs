/*
 * Code-behind for a dialog that records a new entry made of a trader name, phone, remark, account,
 * amount and date, bound to a TallyPayerDetailViewModel. When loaded, it fetches accounts on a
 * worker thread, fills the view model's Accounts on the UI thread, and then a dependent work item
 * selects the account id stored by GetTallyPayerAccountId, or the first account. Save checks the
 * name, the optional phone and the amount, then posts the entry through TallyPayerService once at
 * a time, using the adding flag. On success it closes the shared dialog host and refreshes the
 * owning scan page. Print sends the unvalidated form to TallyPayerService.Print.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.MyApp.Tally;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.MyApp.Tally
{
    /// <summary>
    /// TallyPayerAddDialog.xaml 的交互逻辑
    /// </summary>
    public partial class TallyPayerAddDialog : Border
    {
        /// <summary>
        /// The page that opened this dialog; RefreshData is called on it only after a save
        /// succeeds.
        /// </summary>
        private TallyPayerScanPage tallyPayerScanPage;
        /// <summary>
        /// Used with the adding flag so that a second save cannot start while one is still waiting
        /// for the service.
        /// </summary>
        private object addLock = new object();
        private bool adding = false;
        public TallyPayerAddDialog(TallyPayerScanPage tallyPayerScanPage)
        {
            InitializeComponent();
            this.tallyPayerScanPage = tallyPayerScanPage;
        }

        /// <summary>
        /// The second work item depends on the first through accountWir, so the default account is
        /// chosen only once the list is in place.
        /// </summary>
        private void TallyPayerDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            TallyPayerDetailViewModel viewModel = DataContext as TallyPayerDetailViewModel;
            IWorkItemResult accountWir = FutureUtils.QueueWorkItem((state) =>
            {
                var bizVo = GBiz.AccountService.GetSimpleList(1);
                if (bizVo.Flag)
                {
                    var accountVoList = bizVo.Data;
                    // This synchronous Invoke finishes filling Accounts before the first item
                    // returns, which is what GetResult in the second item waits for.
                    Dispatcher.Invoke(() =>
                    {
                        viewModel.Accounts.Clear();
                        if (accountVoList != null && accountVoList.Count > 0)
                        {
                            foreach (var accountVo in accountVoList)
                            {
                                var accountViewModel = new AccountViewModel();
                                accountViewModel.Id = accountVo.Id;
                                accountViewModel.Name = accountVo.Name;
                                viewModel.Accounts.Add(accountViewModel);
                            }
                        }
                    });
                }
                return bizVo;
            });

            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // Waiting here keeps the UI thread free; the busy indicator is hidden as soon as
                // the account call completes, on both success and failure.
                var accountBizVo = accountWir.GetResult() as BizVo<List<AccountVo>>;
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });
                // On failure the error goes through HandleRemoteResult and the default-account
                // step is skipped.
                if (!accountBizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        return UIHelper.HandleRemoteResult(accountBizVo);
                    });
                    return;
                }
                string defaultAccountId = GBiz.DataConfigService.GetTallyPayerAccountId();
                Dispatcher.Invoke(() =>
                {
                    // Prefers the stored default id and falls back to the first account. With
                    // accounts X and Y and a stored id of Y, Y is chosen; with an unknown id, X is
                    // chosen. An empty list leaves AccountId as it was.
                    if (viewModel.Accounts.Count > 0)
                    {
                        AccountViewModel accountViewModel = viewModel.Accounts.Where(a => a.Id == defaultAccountId).FirstOrDefault();
                        if (accountViewModel == null)
                        {
                            accountViewModel = viewModel.Accounts.FirstOrDefault();
                        }
                        viewModel.AccountId = accountViewModel.Id;
                    }
                });
            });
            // Focus is set at once, without waiting for the queued account work.
            TxtName.Focus();
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            TallyPayerDetailViewModel viewModel = DataContext as TallyPayerDetailViewModel;
            decimal money;
            // The result of TryParse is not checked, so unparsable text prints as amount 0, and
            // 8.75 prints as 8.75.
            decimal.TryParse(viewModel.Money, out money);
            AccountViewModel account = viewModel.Accounts.Where(x => x.Id == viewModel.AccountId).FirstOrDefault();
            TallyPayerPrintVo printVo = new TallyPayerPrintVo();
            printVo.TraderName = viewModel.TraderName;
            printVo.TraderPhone = viewModel.TraderPhone;
            printVo.Remark = viewModel.Remark;
            // If no loaded account has the selected id, the account fields of the print object are
            // left unset.
            if (account != null)
            {
                printVo.AccountId = account.Id;
                printVo.AccountName = account.Name;
            }
            printVo.Money = money;
            printVo.TraderTime = viewModel.TraderTime;
            //异步打印
            FutureUtils.QueueWorkItem(() =>
            {
                //执行打印
                var bizVo = GBiz.TallyPayerService.Print(printVo);
                // Nothing is shown when printing succeeds; only a failed result is passed to
                // HandleRemoteResult.
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        return UIHelper.HandleRemoteResult(bizVo);
                    });
                }
            });
        }

        /// <summary>
        /// Each check returns early with a three-second error toast, so the save starts only once
        /// the name is present, the phone is valid or blank, and the amount parses.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            TallyPayerDetailViewModel viewModel = DataContext as TallyPayerDetailViewModel;
            string payerName = viewModel.TraderName;
            string traderPhone = viewModel.TraderPhone;
            if (string.IsNullOrWhiteSpace(payerName))
            {
                Growl.Error("客户名称不能为空", 3);
                return;
            }
            // A blank phone is accepted, and only a non-blank one is passed to CheckPhone.
            if (!string.IsNullOrWhiteSpace(traderPhone) && !CheckUtils.CheckPhone(traderPhone))
            {
                Growl.Error("联系电话格式不正确", 3);
                return;
            }
            decimal money = 0;
            if (!decimal.TryParse(viewModel.Money, out money))
            {
                Growl.Error("付款金额不是正确的数字", 3);
                return;
            }
            // The outer check skips the lock when a save is already running; the inner check,
            // under the lock, stops two callers that both saw adding as false from each queuing a
            // save.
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
                            // Remark, AccountId and TraderTime are read from the view model on the
                            // worker thread, unlike the name, phone and amount captured before
                            // queuing.
                            TallyPayerVo vo = new TallyPayerVo();
                            vo.TraderName = payerName;
                            vo.TraderPhone = traderPhone;
                            vo.Remark = viewModel.Remark;
                            vo.AccountId = viewModel.AccountId;
                            vo.Money = money;
                            // The date is formatted as a four-digit year, two-digit month and
                            // two-digit day, joined by hyphens.
                            vo.TraderTime = viewModel.TraderTime.ToString("yyyy-MM-dd");
                            var bizVo = GBiz.TallyPayerService.Add(vo);

                            Dispatcher.Invoke(() =>
                            {
                                BusyIndicator.Hide();
                            });

                            // Reset before the result branch, so the next click can save again
                            // after both outcomes.
                            adding = false;

                            if (!bizVo.Flag)
                            {
                                Dispatcher.Invoke(() =>
                                {
                                    return UIHelper.HandleRemoteResult(bizVo);
                                });
                                return;
                            }

                            // Closing the dialog, the success toast and the page refresh all run
                            // together on the UI thread.
                            Dispatcher.Invoke(() =>
                            {
                                DialogHost.Hide("MainDialogHost");
                                Growl.Success("新增成功");
                                tallyPayerScanPage.RefreshData();
                            });
                        });
                    }
                }
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// Calls the view model's Reset; the accounts are loaded by the Loaded handler, not here.
        /// </summary>
        public void PrepareAdd()
        {
            TallyPayerDetailViewModel viewModel = DataContext as TallyPayerDetailViewModel;
            viewModel.Reset();
        }
    }
}
