/*
 * Collects a cut-off date and description for a new sealing-account record and sends it to the
 * service. The page that opened the dialog is refreshed after a successful add. Each Loaded event
 * clears the description and fills the worker from the current session. The sealing time is not
 * reset there, so a reused dialog keeps the previous date.
 */
using System.Threading.Tasks;
using System.Windows;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Setting;

namespace Syrenix.Pages.Setting
{
    public partial class SettingSealingAccountDetailDialog
    {
        /// <summary>
        /// Owning page, whose RefreshData runs after a successful add.
        /// </summary>
        private readonly SettingSealingAccountPage settingSealingAccountPage;

        public SettingSealingAccountDetailDialog(SettingSealingAccountPage settingSealingAccountPage)
        {
            InitializeComponent();
            this.settingSealingAccountPage = settingSealingAccountPage;
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            SettingSealingAccountDetailViewModel settingSealingAccountDetailViewModel =
                this.DataContext as SettingSealingAccountDetailViewModel;
            // Values are copied out of the view model on the UI thread, so the background task
            // only sees the built SealingAccountVo.
            string sealingTime = DateUtils.FormatYmh(settingSealingAccountDetailViewModel.SealingTime);
            string description = settingSealingAccountDetailViewModel.Description;
            string workerId = settingSealingAccountDetailViewModel.WorkerId;
            string workerName = settingSealingAccountDetailViewModel.WorkerName;

            // Validation applies to the formatted string. If formatting yields empty or
            // whitespace, an error toast shows and no call is made.
            if (string.IsNullOrWhiteSpace(sealingTime))
            {
                Growl.Error("截止日期不能为空", 3);
                return;
            }
            SealingAccountVo sealingAccountVo = new SealingAccountVo
                {SealingTime = sealingTime, Description = description, WorkerId = workerId, WorkerName = workerName};
            Task<BizVo> task =
                Task.Run(() =>
                {
                    return GBiz.SealingAccountService.AddSealingAccount(sealingAccountVo);
                });

            BusyIndicator.Show();
            // Continues on the UI context captured here. A false Flag keeps the dialog open with
            // its input; a true Flag closes it and reloads the page list.
            task.ContinueWith(task1 =>
            {
                BusyIndicator.Hide();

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
                    settingSealingAccountPage.RefreshData();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Runs on every Loaded event, resetting the description and the worker fields but not
        /// SealingTime.
        /// </summary>
        private void SettingSealingAccountDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            SettingSealingAccountDetailViewModel settingSealingAccountDetailViewModel =
                this.DataContext as SettingSealingAccountDetailViewModel;
            settingSealingAccountDetailViewModel.Description = null;
            // WorkerId is filled from the session's PurchaserId, and WorkerName from its Username.
            settingSealingAccountDetailViewModel.WorkerId = LocalSession.PurchaserId;
            settingSealingAccountDetailViewModel.WorkerName = LocalSession.Username;
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
