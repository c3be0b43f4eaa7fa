/*
 * Edits one payer tally record in a dialog, mirroring the payee dialog but calling the payer
 * service. PrepareEdit resets the bound view model and stores the record Id. When the dialog
 * loads, two background work items fetch accounts and the record detail at once, and a third waits
 * on both before filling the view model through the Dispatcher. Save checks the form, submits the
 * edit in the background, and on success hides the dialog host and refreshes the scan page passed
 * to the constructor. Print submits the form's current values without saving them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.SDK.Future;
using Syrenix.ViewModels;
using Syrenix.ViewModels.MyApp.Tally;

namespace Syrenix.Pages.MyApp.Tally
{
    /// <summary>
    /// 修改应付账编辑对话框
    /// </summary>
    public partial class TallyPayerEditDialog
    {
        /// <summary>
        /// Owning scan page, whose RefreshData is called after an edit is saved successfully.
        /// </summary>
        private TallyPayerScanPage tallyPayerScanPage;

        /// <summary>
        /// 应付账编辑对话框
        /// </summary>
        public TallyPayerEditDialog(TallyPayerScanPage tallyPayerScanPage)
        {
            InitializeComponent();
            this.tallyPayerScanPage = tallyPayerScanPage;
        }

        /// <summary>
        /// Depends on PrepareEdit having set Id beforehand. That Id, turned into a string, selects
        /// the record that the detail query loads.
        /// </summary>
        private void TallyPayerDetailDialog_OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var tallyPayerDetailViewModel = this.DataContext as TallyPayerDetailViewModel;
            long id = tallyPayerDetailViewModel.Id;

            //加载所有账户信息
            IWorkItemResult accountWir = FutureUtils.QueueWorkItem(state =>
            {
                // Worker-thread query. The synchronous Dispatcher.Invoke fills Accounts on the UI
                // thread before this item returns, so the waiting item sees a populated list.
                var accountBizVo = GBiz.AccountService.GetSimpleList(1);
                if (accountBizVo.Flag)
                {
                    var accountVoList = accountBizVo.Data;
                    this.Dispatcher.Invoke(new System.Action(() =>
                    {
                        // Any earlier entries are removed first. With a null or empty result the
                        // dropdown stays empty.
                        tallyPayerDetailViewModel.Accounts.Clear();
                        if (accountVoList != null && accountVoList.Count > 0)
                        {
                            //将账户加载至账户下拉列表
                            foreach (var accountVo in accountVoList)
                            {
                                var accountViewModel = new AccountViewModel();
                                accountViewModel.Id = accountVo.Id;
                                accountViewModel.Name = accountVo.Name;
                                tallyPayerDetailViewModel.Accounts.Add(accountViewModel);
                            }
                        }
                    }));
                }
                // Returned in both the success and the failure case, so that the waiting item can
                // report the failure.
                return accountBizVo;
            });

            //加载当前应付账详情
            IWorkItemResult loadWir = FutureUtils.QueueWorkItem(state =>
            {
                // Runs in parallel with the account query, and is consumed only through loadWir.
                var tallyPayerBizVo = GBiz.TallyPayerService.GetDetail(Convert.ToString(id));
                return tallyPayerBizVo;
            });

            //显示忙提示
            BusyIndicator.Show(null, null);
            // Waits on both results at high priority and hides the busy indicator before checking
            // either one.
            FutureUtils.QueueWorkItem(new SDK.Future.Action(() =>
            {
                //等待并发调用结果
                var accountBizVo = accountWir.GetResult() as BizVo<List<AccountVo>>;
                var tallyPayerBizVo = loadWir.GetResult() as BizVo<TallyPayerVo>;

                //隐藏忙提示
                this.Dispatcher.Invoke(new System.Action(() =>
                {
                    BusyIndicator.Hide(null);
                }));

                //账户查询失败
                if (!accountBizVo.Flag)
                {
                    // The account query failure takes precedence: the item returns here, so a
                    // detail failure in the same load goes unreported.
                    this.Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(accountBizVo);
                    });
                    return;
                }

                //应付账详情失败
                if (!tallyPayerBizVo.Flag)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(tallyPayerBizVo);
                    });
                    return;
                }
                var tallyPayerVo = tallyPayerBizVo.Data;

                this.Dispatcher.Invoke(new System.Action(() =>
                {
                    //将查询得到的详情数据赋予ViewModel
                    {
                        // GetValueOrDefault maps a null TraderId or Money to 0. The amount is
                        // stored as text for editing, so a null amount displays as "0" and Save
                        // parses it back.
                        tallyPayerDetailViewModel.TraderId = tallyPayerVo.TraderId.GetValueOrDefault();
                        tallyPayerDetailViewModel.TraderName = tallyPayerVo.TraderName;
                        tallyPayerDetailViewModel.TraderPhone = tallyPayerVo.TraderPhone;
                        // The time string is parsed with DateTime.Parse under the current culture.
                        tallyPayerDetailViewModel.TraderTime = DateTime.Parse(tallyPayerVo.TraderTime);
                        tallyPayerDetailViewModel.Money = Convert.ToString(tallyPayerVo.Money.GetValueOrDefault());
                        tallyPayerDetailViewModel.AccountId = tallyPayerVo.AccountId;
                        tallyPayerDetailViewModel.AccountName = tallyPayerVo.AccountName;
                        tallyPayerDetailViewModel.Remark = tallyPayerVo.Remark;
                        tallyPayerDetailViewModel.AddTime = tallyPayerVo.AddTime;
                        tallyPayerDetailViewModel.LastUpdateTime = tallyPayerVo.LastUpdateTime;
                    }
                }));
            }), WorkItemPriority.High);
            // Runs right away, while the two queries may still be in flight.
            TxtName.Focus();
        }

        /// <summary>
        /// 关闭弹框
        /// </summary>
        private void BtnClose_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// 打印本条记录
        /// </summary>
        private void BtnPrint_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Prints the form as it stands, including unsaved edits. An amount that fails to parse
            // leaves money at 0 rather than stopping the print.
            var tallyPayerDetailViewModel = this.DataContext as TallyPayerDetailViewModel;
            var money = 0M;
            decimal.TryParse(tallyPayerDetailViewModel.Money, out money);
            // The account name comes from the loaded Accounts list matched on AccountId. If
            // nothing matches, AccountId and AccountName are left unset on the print object.
            var accountViewModel = tallyPayerDetailViewModel.Accounts.FirstOrDefault(x => x.Id == tallyPayerDetailViewModel.AccountId);
            var tallyPayerPrintVo = new TallyPayerPrintVo
            {
                TraderName = tallyPayerDetailViewModel.TraderName,
                TraderPhone = tallyPayerDetailViewModel.TraderPhone,
                Remark = tallyPayerDetailViewModel.Remark,
                Money = money,
                TraderTime = tallyPayerDetailViewModel.TraderTime,
            };
            if (accountViewModel != null)
            {
                tallyPayerPrintVo.AccountId = accountViewModel.Id;
                tallyPayerPrintVo.AccountName = accountViewModel.Name;
            }

            //提交打印
            FutureUtils.QueueWorkItem(() =>
            {
                // Background call with no busy indicator. Only a failure is reported to the user.
                var bizVo = GBiz.TallyPayerService.Print(tallyPayerPrintVo);
                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }
            }, WorkItemPriority.High);

        }


        /// <summary>
        /// 保存编辑
        /// </summary>
        private void BtnSave_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Validation stops at the first error: a blank name is rejected, a phone is checked
            // only if one was entered, and the amount must parse as a decimal. For example, "80"
            // is accepted and "8o" is refused.
            var tallyPayerDetailViewModel = this.DataContext as TallyPayerDetailViewModel;

            string traderName = tallyPayerDetailViewModel.TraderName;
            string traderPhone = tallyPayerDetailViewModel.TraderPhone;
            //1.表单验证
            if (String.IsNullOrWhiteSpace(traderName))
            {
                Growl.Error("客户名称不能为空", 3);
                return;
            }

            if (!String.IsNullOrWhiteSpace(traderPhone) && !CheckUtils.CheckPhone(traderPhone))
            {
                Growl.Error("联系电话格式不正确", 3);
                return;
            }

            decimal money = 0;
            if (!decimal.TryParse(tallyPayerDetailViewModel.Money, out money))
            {
                Growl.Error("付款金额不是正确的数字", 3);
                return;
            }

            // Reached only after every check passes. The worker hides it after Edit returns,
            // whatever the outcome.
            BusyIndicator.Show(null, null);

            // Remark, AccountId and TraderTime are read inside this work item, unlike the name,
            // phone and amount captured earlier. TraderTime goes out in the yyyy-MM-dd pattern,
            // which drops the time of day.
            FutureUtils.QueueWorkItem(() =>
            {
                //2.组装数据
                var tallyPayerVo = new TallyPayerVo
                {
                    Id = tallyPayerDetailViewModel.Id,
                    TraderName = traderName,
                    TraderPhone = traderPhone,
                    Remark = tallyPayerDetailViewModel.Remark,
                    AccountId = tallyPayerDetailViewModel.AccountId,
                    Money = money,
                    TraderTime = tallyPayerDetailViewModel.TraderTime.ToString("yyyy-MM-dd"),
                };

                //3.提交变更
                var bizVo = GBiz.TallyPayerService.Edit(tallyPayerVo);

                this.Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide(null);
                });

                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }


                // Only on success does the dialog close, a success message appear, and the scan
                // page refresh, all in one UI-thread call.
                this.Dispatcher.Invoke(() =>
                {
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("修改成功");
                    tallyPayerScanPage.RefreshData();
                });

            }, WorkItemPriority.High);

        }

        /// <summary>
        /// 关闭弹框
        /// </summary>
        private void BtnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Hides MainDialogHost the same way as the close button, and nothing is saved.
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// 在真正编辑前的准备工作
        /// </summary>
        /// <param name="tallyPayeeViewModel"></param>
        public void PrepareEdit(TallyPayerViewModel tallyPayerViewModel)
        {
            // Reset wipes the state left by the previous edit. Only the Id is copied from the
            // selected item, and the rest is loaded by the Loaded handler.
            var tallyPayerDetailViewModel = this.DataContext as TallyPayerDetailViewModel;
            tallyPayerDetailViewModel.Reset();

            //将选中的项目数据赋值给编辑弹窗的本地ViewModel上
            tallyPayerDetailViewModel.Id = tallyPayerViewModel.Id;
        }

    }
}
