/*
 * Confirmation dialog for deleting one expense config item, whose view model is its DataContext.
 * Delete removes the item by Id on a thread pool task. A continuation on the UI thread shows any
 * error and keeps the dialog open, or on success closes the "MainDialogHost" dialog and refreshes
 * the page passed to the constructor. Close only hides the dialog.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Setting;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// SettingExpenseConfigDeleteDialog.xaml 的交互逻辑
    /// </summary>
    public partial class SettingExpenseConfigDeleteDialog : Border
    {
        /// <summary>
        /// The owning page, refreshed after a successful delete so the removed item disappears from
        /// its list.
        /// </summary>
        private readonly SettingExpenseConfigPage settingExpenseConfigPage;

        public SettingExpenseConfigDeleteDialog(SettingExpenseConfigPage settingExpenseConfigPage)
        {
            InitializeComponent();
            this.settingExpenseConfigPage = settingExpenseConfigPage;
        }

        #region 删除

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            SettingExpenseConfigItemViewModel viewModel = this.DataContext as SettingExpenseConfigItemViewModel;
            // The continuation is scheduled on the synchronization context captured here on the UI
            // thread, so its UI calls run on that thread.
            Task.Run(() =>
            {
                BizVo bizVo = GBiz.ExpenseConfigService.RemoveExpenseConfig(viewModel.Id);
                return bizVo;
            }).ContinueWith(task =>
            {
                // When task.Succeeded() is false, nothing is shown and the dialog stays open.
                if (task.Succeeded())
                {
                    //删除结果
                    BizVo bizVo = task.Result;
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    // The dialog closes only after a successful delete; on failure it stays open
                    // so the user can retry or close it.
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("删除成功");
                    settingExpenseConfigPage.RefreshData();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        #endregion

        #region 关闭

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        #endregion
    }
}
