/*
 * Lists sealing-account records and opens the add and delete dialogs. Each dialog is created once
 * and given this page, so it can call RefreshData after a change. RefreshData always reloads from
 * page 1: it fetches on a thread-pool task and rebuilds SealingAccounts on the UI thread from the
 * returned records.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Setting;

namespace Syrenix.Pages.Setting
{
    public partial class SettingSealingAccountPage
    {
        private SettingSealingAccountDetailDialog settingSealingAccountDetailDialog;
        private SettingSealingAccountDeleteDialog settingSealingAccountDeleteDialog;
        private bool canRefreshPage = true;

        public SettingSealingAccountPage()
        {
            InitializeComponent();
        }

        private void BtnItemDelete_OnClick(object sender, RoutedEventArgs e)
        {
            // The clicked row button's DataContext is that row's record view model. It is set on
            // the shared delete dialog before each show, so one dialog instance serves every row.
            SealingAccountViewModel sealingAccountViewModel = (sender as Button).DataContext as SealingAccountViewModel;
            if (settingSealingAccountDeleteDialog == null)
            {
                settingSealingAccountDeleteDialog = new SettingSealingAccountDeleteDialog(this);
            }
            settingSealingAccountDeleteDialog.DataContext = sealingAccountViewModel;
            DialogHost.Show(settingSealingAccountDeleteDialog);
        }

        private void BtnAddSealingAccount_OnClick(object sender, RoutedEventArgs e)
        {
            // Created on the first click and reused after that.
            if (settingSealingAccountDetailDialog == null)
            {
                settingSealingAccountDetailDialog = new SettingSealingAccountDetailDialog(this);
            }
            DialogHost.Show(settingSealingAccountDetailDialog);
        }

        private void SettingSealingAccountPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Called on Loaded and by both dialogs after a successful change.
        /// </summary>
        public void RefreshData()
        {
            SettingSealingAccountViewModel settingSealingAccountViewModel =
                this.DataContext as SettingSealingAccountViewModel;
            this.canRefreshPage = true;
            int pageIndex;
            int pageSize;
            // PageIndex is reset to 1 on every refresh. Both values are copied into locals so the
            // background lambda does not read the view model.
            pageIndex = settingSealingAccountViewModel.PageIndex = 1;
            pageSize = settingSealingAccountViewModel.PageSize;
            Task<BizVo<List<SealingAccountVo>>> task =
                Task.Run(() =>
                {
                    return GBiz.SealingAccountService.GetAllByPage(pageIndex, pageSize);
                });

            BusyIndicator.Show();
            // Runs on the UI context captured here, so the collection can be changed directly.
            task.ContinueWith(task1 =>
            {
                BusyIndicator.Hide();

                if (task.Succeeded())
                {
                    BizVo<List<SealingAccountVo>> bizVo = task.Result;
                    // On a false Flag the existing list is left as it was; it is cleared only once
                    // a successful result arrives.
                    if (!bizVo.Flag)
                    {
                        // 处理远程调用结果
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }

                    List<SealingAccountVo> sealingAccountVos = bizVo.Data;
                    settingSealingAccountViewModel.SealingAccounts.Clear();
                    // A null Data leaves the list empty. Otherwise each record is mapped field by
                    // field into a new row view model.
                    if (sealingAccountVos != null)
                    {
                        foreach (SealingAccountVo sealingAccountVo in sealingAccountVos)
                        {
                            SealingAccountViewModel sealingAccountViewModel =
                                new SealingAccountViewModel
                                {
                                    Id = sealingAccountVo.Id,
                                    SealingTime = sealingAccountVo.SealingTime,
                                    Description = sealingAccountVo.Description,
                                    AddTime = sealingAccountVo.AddTime,
                                    WorkerId = sealingAccountVo.WorkerId,
                                    WorkerName = sealingAccountVo.WorkerName
                                };
                            settingSealingAccountViewModel.SealingAccounts.Add(sealingAccountViewModel);
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
