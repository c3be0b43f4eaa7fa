/*
 * Confirms and performs removal of one sealing-account record, whose view model the page sets as
 * the DataContext before showing the dialog. After the remote call succeeds, it closes the main
 * dialog host, shows a success toast and reloads the owning page's list.
 */
using System.Threading.Tasks;
using System.Windows;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;

namespace Syrenix.Pages.Setting
{
    public partial class SettingSealingAccountDeleteDialog
    {
        /// <summary>
        /// Owning page, reloaded after a successful delete.
        /// </summary>
        private readonly SettingSealingAccountPage settingSealingAccountPage;

        public SettingSealingAccountDeleteDialog(SettingSealingAccountPage settingSealingAccountPage)
        {
            InitializeComponent();
            this.settingSealingAccountPage = settingSealingAccountPage;
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            SealingAccountViewModel sealingAccountViewModel = this.DataContext as SealingAccountViewModel;
            // The remote call runs on the thread pool. The continuation is scheduled on the
            // synchronization context captured here, so it can update the UI.
            Task<BizVo> task =
                Task.Run(() =>
                {
                    return GBiz.SealingAccountService.RemoveSealingAccount(sealingAccountViewModel.Id);
                });

            BusyIndicator.Show();
            task.ContinueWith(task1 =>
            {
                BusyIndicator.Hide();

                // When task.Succeeded() is false, only the busy indicator is hidden. On a false
                // Flag the result is handled and the dialog stays open.
                if (task.Succeeded())
                {
                    BizVo bizVo = task.Result;
                    if (!bizVo.Flag)
                    {
                        // 处理远程调用结果
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("撤销成功");
                    settingSealingAccountPage.RefreshData();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
