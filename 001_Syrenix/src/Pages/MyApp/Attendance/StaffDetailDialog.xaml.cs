/*
 * Runs the add/edit dialog for one attendance staff member: it loads the department list and, when
 * editing, the staff record on background work items, and it saves the form through the staff
 * service's Add or Edit call. Every service call runs off the UI thread, and results go back to
 * the controls and the StaffDetailViewModel through Dispatcher.Invoke. The caller must run
 * PrepareAdd or PrepareEdit before the dialog loads, because the Loaded handler reads the view
 * model's Id to choose between a blank form and fetching a record. On a successful save, the
 * owning AttendanceStaffPage is refreshed. The department sub-dialog can call RefreshDept to merge
 * in newly created departments.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Service;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Attendance;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Action = Syrenix.SDK.Future.Action;

namespace Syrenix.Pages.MyApp.Attendance
{
    /// <summary>
    /// 员工详情框
    /// </summary>
    public partial class StaffDetailDialog
    {
        /// <summary>
        /// Created on the first department-button click and reused after that; it gets this dialog
        /// so it can call RefreshDept back.
        /// </summary>
        private DeptDetailDialog deptDetailDialog;
        /// <summary>
        /// Owning page, whose RefreshData runs only after a successful add or edit.
        /// </summary>
        private AttendanceStaffPage attendanceStaffPage;

        public StaffDetailDialog(AttendanceStaffPage attendanceStaffPage)
        {
            InitializeComponent();
            this.attendanceStaffPage = attendanceStaffPage;
            CboStatus.ItemsSource = DataConstantService.StatusDictionary;
            CboGender.ItemsSource = DataConstantService.GenderDictionary;
        }

        #region 事件

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Checks run in this order: name, department id, then whether that id matches an entry
            // in the loaded Depts list. A department id missing from Depts fails with the same
            // message as an empty one.
            var dataContextVm = (StaffDetailViewModel)DataContext;
            if (string.IsNullOrWhiteSpace(dataContextVm.Name))
            {
                Growl.Error("员工名称不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(dataContextVm.DeptId))
            {
                Growl.Error("部门不能为空");
                return;
            }

            if (dataContextVm.Depts.FirstOrDefault(x => x.Id == dataContextVm.DeptId) == null)
            {
                Growl.Error("部门不能为空");
                return;
            }

            // 新增
            if (string.IsNullOrWhiteSpace(dataContextVm.Id))
            {
                // A blank Id selects the add path. The view model's values are read inside the
                // work item, so they are the ones current when the item runs.
                BusyIndicator.Show();
                FutureUtils.QueueWorkItem(() =>
                {
                    var staffToAdd = new StaffVo
                    {
                        Name = dataContextVm.Name, Phone = dataContextVm.Phone, Address = dataContextVm.Address,
                        Gender = dataContextVm.Gender, DeptId = dataContextVm.DeptId, Status = dataContextVm.Status,
                        Remark = dataContextVm.Remark
                    };
                    var bizVo = GBiz.AttendanceStaffService.Add(staffToAdd);
                    // The busy indicator is hidden before the result is checked, so it clears on
                    // both success and failure.
                    Dispatcher.Invoke(() => { BusyIndicator.Hide(); });
                    if (!bizVo.Flag)
                    {
                        Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                        return;
                    }

                    Dispatcher.Invoke(() =>
                    {
                        // On failure the dialog stays open with the user's input. Only success
                        // refreshes the page and closes the dialog.
                        attendanceStaffPage.RefreshData();
                        DialogHost.Hide("MainDialogHost");
                        Growl.Success("新增成功");
                    });
                });
                return;
            }

            // 修改
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var staffToEdit = new StaffVo
                {
                    Id = dataContextVm.Id, Name = dataContextVm.Name, Phone = dataContextVm.Phone,
                    Address = dataContextVm.Address, Gender = dataContextVm.Gender, DeptId = dataContextVm.DeptId,
                    Status = dataContextVm.Status, Remark = dataContextVm.Remark
                };
                // Same flow as adding, except that Id is sent so the service updates the existing
                // record.
                var bizVo = GBiz.AttendanceStaffService.Edit(staffToEdit);
                Dispatcher.Invoke(() => { BusyIndicator.Hide(); });
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    return;
                }

                Dispatcher.Invoke(() =>
                {
                    attendanceStaffPage.RefreshData();
                    DialogHost.Hide("MainDialogHost");
                    Growl.Success("修改成功");
                });
            });
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// Reset leaves Id blank, which sends the Loaded handler down the no-fetch branch and the
        /// save button down the add path.
        /// </summary>
        public void PrepareAdd()
        {
            var dataContextVm = (StaffDetailViewModel)DataContext;

            TblTitle.Text = "新增成员";
            dataContextVm.Reset();
        }

        public void PrepareEdit(AttendStaffViewModel staffViewModel)
        {
            TblTitle.Text = "编辑成员";
            var dataContextVm = (StaffDetailViewModel)DataContext;
            dataContextVm.Reset();
            // Only the Id is copied from the list row. The Loaded handler fetches the remaining
            // fields from the service.
            dataContextVm.Id = staffViewModel.Id;
        }

        private void StaffDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            var dataContextVm = (StaffDetailViewModel)DataContext;

            // Department load: Depts is cleared and rebuilt on the UI thread only when the call
            // succeeds. The result is returned so the waiting work item can report a failure.
            var deptWir = FutureUtils.QueueWorkItem(state =>
            {
                var deptBizVo = GBiz.AttendanceDeptService.GetSimpleList();
                if (deptBizVo.Flag)
                {
                    var deptVoList = deptBizVo.Data;
                    Dispatcher.Invoke(() =>
                    {
                        dataContextVm.Depts.Clear();
                        if (deptVoList != null && deptVoList.Count > 0)
                        {
                            foreach (var deptVo in deptVoList)
                            {
                                var deptViewModel = new DeptViewModel();
                                deptViewModel.Id = deptVo.Id;
                                deptViewModel.Name = deptVo.Name;
                                dataContextVm.Depts.Add(deptViewModel);
                            }
                        }
                    });
                }

                return deptBizVo;
            });

            // loadWir is assigned in both branches so that WaitAll below always has two items to
            // wait on.
            IWorkItemResult loadWir = null;
            if (!string.IsNullOrWhiteSpace(dataContextVm.Id))
            {
                var staffId = dataContextVm.Id;
                BusyIndicator.Show();
                loadWir = FutureUtils.QueueWorkItem(state =>
                {
                    var staffBizVo = GBiz.AttendanceStaffService.GetStaffDetail(staffId);
                    Dispatcher.Invoke(() => { BusyIndicator.Hide(); });
                    if (staffBizVo.Flag)
                    {
                        var staffVo = staffBizVo.Data;
                        dataContextVm.Id = staffVo.Id;
                        dataContextVm.Name = staffVo.Name;
                        dataContextVm.Phone = staffVo.Phone;
                        dataContextVm.Gender = staffVo.Gender;
                        dataContextVm.Address = staffVo.Address;
                        // A null Status from the record becomes 0.
                        dataContextVm.Status = staffVo.Status ?? 0;
                        dataContextVm.Remark = staffVo.Remark;
                    }

                    return staffBizVo;
                });
            }
            else
            {
                BusyIndicator.Show();
                // In add mode an empty work item stands in for the staff load. The indicator shown
                // here is hidden by the waiting work item below.
                loadWir = FutureUtils.QueueWorkItem((Action)(() => { }));
            }

            // Waits for both loads, then reports the first failure found, checking departments
            // before the staff record. DeptId is set only after the department list has loaded, so
            // the selection is applied once Depts has been filled.
            FutureUtils.QueueWorkItem(() =>
            {
                deptWir.GetResult();
                FutureThreadPool.WaitAll(deptWir, loadWir);
                Dispatcher.Invoke(() => { BusyIndicator.Hide(); });

                // The department result is read back from the work item as a BizVo of the
                // department list.
                var deptBizVo = deptWir.GetResult() as BizVo<List<DeptVo>>;
                if (!deptBizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(deptBizVo));
                    return;
                }

                // The staff result is checked only in edit mode. In add mode loadWir holds the
                // empty item and its result is never read.
                if (!string.IsNullOrWhiteSpace(dataContextVm.Id))
                {
                    var staffBizVo = loadWir.GetResult() as BizVo<StaffVo>;
                    if (!staffBizVo.Flag)
                    {
                        Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(staffBizVo));
                        return;
                    }

                    var staffVo = staffBizVo.Data;
                    Dispatcher.Invoke(() => { dataContextVm.DeptId = staffVo.DeptId; });
                }
            });

            // Focus moves to the name box right away, without waiting for the background loads.
            TxtName.Focus();
        }

        private void BtnDept_Click(object sender, RoutedEventArgs e)
        {
            if (deptDetailDialog == null)
            {
                deptDetailDialog = new DeptDetailDialog(this);
            }

            // PrepareAdd runs before every show, so the reused sub-dialog opens for a new
            // department each time.
            deptDetailDialog.PrepareAdd();
            DialogHost.Show(deptDetailDialog);
        }

        /// <summary>
        /// Unlike the Loaded handler, Depts is not cleared here. Only departments whose Id is not
        /// already present are appended, so the current selection stays. Departments missing from
        /// the new list stay in Depts, and a failed call changes nothing and shows no message.
        /// </summary>
        public void RefreshDept()
        {
            var dataContextVm = (StaffDetailViewModel)DataContext;
            FutureUtils.QueueWorkItem(state =>
            {
                var deptBizVo = GBiz.AttendanceDeptService.GetSimpleList();
                if (deptBizVo.Flag)
                {
                    var deptVoList = deptBizVo.Data;
                    Dispatcher.Invoke(() =>
                    {
                        if (deptVoList != null && deptVoList.Count > 0)
                        {
                            foreach (var deptVo in deptVoList)
                            {
                                if (!dataContextVm.Depts.Any(x => x.Id == deptVo.Id))
                                {
                                    var deptViewModel = new DeptViewModel();
                                    deptViewModel.Id = deptVo.Id;
                                    deptViewModel.Name = deptVo.Name;
                                    dataContextVm.Depts.Add(deptViewModel);
                                }
                            }
                        }
                    });
                }

                return deptBizVo;
            });
        }

        #endregion
    }
}
