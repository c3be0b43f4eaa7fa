/*
 * Removes one staff member. The Id comes from the StafferViewModel bound as DataContext, and the
 * remote call runs on a thread-pool task. The continuation runs on the UI synchronization context,
 * where it closes the dialog, reports the result and has the owning StafferMainPage reload.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace Syrenix.Pages.Manage.Staffer
{
    public partial class StafferDeleteDialog : Border
    {
        private StafferMainPage stafferMainPage;

        public StafferDeleteDialog(StafferMainPage stafferMainPage)
        {
            InitializeComponent();
            this.stafferMainPage = stafferMainPage;
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            StafferViewModel vm = this.DataContext as StafferViewModel;

            // 后台获取远程数据
            Task<BizVo> task = Task.Run(() =>
            {
                // vm.Id is read on the worker thread when the task runs.
                return GBiz.PurchaserStaffService.RemoveStaffer(vm.Id);
            });

            // 刷新界面
            task.ContinueWith(t =>
            {
                // 关闭窗口
                DialogHost.Hide("MainDialogHost");
                // The dialog is already hidden here, so it closes on success, on a remote failure,
                // and when the task itself does not succeed. In that last case no message is shown
                // and no reload happens.
                if (t.Succeeded())
                {
                    BizVo bizVo = t.Result;
                    if (!bizVo.Flag)
                    {
                        // 错误处理
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }

                    Growl.Success("删除成功");
                    // 刷新数据
                    this.stafferMainPage.RefreshData();
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
