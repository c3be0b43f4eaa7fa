/*
 * Adds or edits a department in a dialog opened either from a StaffDetailDialog or from
 * AttendanceDeptPage, depending on which constructor was used. PrepareAdd or PrepareEdit sets the
 * title and a fresh DataContext before the dialog is shown. Saving checks the name, then on a
 * worker thread sends Add when there is no Id and Edit otherwise. It then closes the dialog and
 * refreshes the owner.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Attendance;

namespace Syrenix.Pages.MyApp.Attendance
{
    /// <summary>
    /// DeptDetailDialog.xaml 的交互逻辑：新增或修改部门，保存后刷新打开它的员工框或部门页
    /// </summary>
    public partial class DeptDetailDialog : Border
    {
        /// <summary>
        /// Only one of these two is set, by whichever constructor was used; the other stays null,
        /// and save skips it with ?.
        /// </summary>
        private StaffDetailDialog staffDetailDialog;
        private AttendanceDeptPage attendanceDeptPage;

        public DeptDetailDialog(StaffDetailDialog staffDetailDialog)
        {
            InitializeComponent();
            this.staffDetailDialog = staffDetailDialog;
        }

        public DeptDetailDialog(AttendanceDeptPage attendanceDeptPage)
        {
            InitializeComponent();
            this.attendanceDeptPage = attendanceDeptPage;
        }

        public void PrepareAdd()
        {
            TblTitle.Text = "新增部门";
            // The new view model has no Id, so saving it calls Add.
            DataContext = new DeptViewModel();
        }

        /// <summary>
        /// 编辑行的副本，取消时列表不变
        /// </summary>
        public void PrepareEdit(DeptViewModel dept)
        {
            TblTitle.Text = "编辑部门";
            DataContext = new DeptViewModel
            {
                Id = dept.Id,
                Name = dept.Name,
                AllTimeSalary = dept.AllTimeSalary,
                PartTimeSalary = dept.PartTimeSalary,
                EarlyTimeSalary = dept.EarlyTimeSalary,
                Remark = dept.Remark
            };
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as DeptViewModel;
            // Empty or whitespace-only names are refused, and the dialog stays open.
            if (string.IsNullOrWhiteSpace(viewModel.Name))
            {
                Growl.Error("部门名称不能为空", 3);
                return;
            }
            // Built on the UI thread so the worker does not read the view model.
            var deptVo = new DeptVo
            {
                Id = viewModel.Id,
                Name = viewModel.Name,
                AllTimeSalary = viewModel.AllTimeSalary,
                PartTimeSalary = viewModel.PartTimeSalary,
                EarlyTimeSalary = viewModel.EarlyTimeSalary,
                Remark = viewModel.Remark
            };
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // A null, empty or whitespace Id means a new department and goes to Add; any other
                // Id goes to Edit.
                var bizVo = string.IsNullOrWhiteSpace(deptVo.Id) ? GBiz.AttendanceDeptService.Add(deptVo) : GBiz.AttendanceDeptService.Edit(deptVo);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        // On failure, the dialog stays open with what was entered.
                        bizVo.HandleRemoteResult();
                        return;
                    }
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("保存成功");
                    staffDetailDialog?.RefreshDept();
                    attendanceDeptPage?.RefreshData();
                });
            });
        }
    }
}
