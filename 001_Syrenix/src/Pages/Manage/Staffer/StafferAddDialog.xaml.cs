/*
 * Handles a dialog for adding a staff member. The form fields come from the StafferDetailViewModel
 * bound as DataContext, and the two passwords are read straight from the PasswordBox controls. On
 * load, two background work items fill the status choices and the role list, and each hands its
 * results back to the UI thread through Dispatcher.Invoke. Saving copies the form into a
 * PurchaserStaffVo and validates it on the UI thread. It then submits the record on a worker; on
 * success it closes the shared "MainDialogHost" and asks the owning StafferMainPage to reload.
 * PrepareAddStaffer clears the form so the same instance can take the next entry.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Shipper;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Syrenix.Pages.Manage.Staffer
{
    public partial class StafferAddDialog : Border
    {
        /// <summary>
        /// Owning list page, kept so that a successful save can call its RefreshData.
        /// </summary>
        private readonly StafferMainPage stafferMainPage;


        public StafferAddDialog(StafferMainPage stafferMainPage)
        {
            InitializeComponent();
            this.stafferMainPage = stafferMainPage;
        }

        /// <summary>
        /// The checks run in a fixed order and stop at the first failure, so each click shows only
        /// one error toast. For example, a blank name together with a bad phone reports only the
        /// name.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            StafferDetailViewModel vm = this.DataContext as StafferDetailViewModel;

            // 将数据转储为相应的参数值
            PurchaserStaffVo paramVo = new PurchaserStaffVo
            {
                Id = vm.Id,
                StaffName = vm.StaffName,
                Description = vm.Description,
                StaffPhone = vm.StaffPhone,
                StaffCode = vm.StaffCode,
                RoleId = vm.RoleId,
                Username = vm.Username,
                Status = Convert.ToInt32(vm.Status),
                Password = PbxPassword.Password,
                ConfrimPassword = PbxConfirmPassword.Password
            };

            // 基本的参数校验
            if (string.IsNullOrWhiteSpace(paramVo.StaffName))
            {
                Growl.Error("姓名不能为空", 3);
                return;
            }
            // Phone is optional: a blank value skips the format check, and any other value must
            // pass CheckUtils.CheckPhone.
            if (!String.IsNullOrWhiteSpace(paramVo.StaffPhone) && !CheckUtils.CheckPhone(paramVo.StaffPhone))
            {
                Growl.Error("联系电话格式不正确", 3);
                return;
            }
            if (string.IsNullOrWhiteSpace(paramVo.StaffCode))
            {
                Growl.Error("员工工号不能为空", 3);
                return;
            }
            // The keystroke filter on the code box blocks typed non-digits, while this check
            // covers the value as submitted, whatever set it.
            if (!CheckUtils.IsNumeric(paramVo.StaffCode))
            {
                Growl.Error("员工工号必须是数字", 3);
                return;
            }
            if (string.IsNullOrWhiteSpace(paramVo.RoleId))
            {
                Growl.Error("请选择员工角色", 3);
                return;
            }

            // 密码不能为空
            string pwd = paramVo.Password;
            // These locals are used only for the checks. paramVo keeps the raw box text, which
            // reaches the service only after both checks below pass.
            string cpwd = paramVo.ConfrimPassword;

            // 保证提交的密码是准确的
            if (UIConstants.EmptyMarkPassword == pwd)
            {
                // A box still holding UIConstants.EmptyMarkPassword counts as empty, so the blank
                // check below rejects it.
                pwd = null;
            }
            if (UIConstants.EmptyMarkPassword == cpwd)
            {
                cpwd = null;
            }

            // 两次密码
            if (String.IsNullOrWhiteSpace(pwd) || String.IsNullOrWhiteSpace(cpwd))
            {
                Growl.Error("密码和确认密码能不能为空");
                return;
            }
            // The comparison is exact: "abc" against "abc " fails here, even though both pass the
            // blank check.
            if (pwd != cpwd)
            {
                Growl.Error("两次密码输入不一致");
                return;
            }

            // Shown on the UI thread before queuing. The worker hides it through the Dispatcher
            // before looking at the result, so it clears on both success and failure.
            BusyIndicator.Show();

            // 提交数据
            FutureUtils.QueueWorkItem(() =>
            {
                // Runs on a worker thread. paramVo's values were copied from the view model at
                // click time, so editing the form afterwards does not change what is sent.
                BizVo bizVo = GBiz.PurchaserStaffService.AddStaffer(paramVo);

                Dispatcher.Invoke(() => { BusyIndicator.Hide(); });

                // On failure the dialog stays open with the entered values, and the result goes to
                // UIHelper.HandleRemoteResult on the UI thread.
                if (!bizVo.Flag)
                {
                    // 错误处理
                    Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(bizVo); });
                }
                else
                {
                    // 操作成功
                    Dispatcher.Invoke(() =>
                    {
                        // 成功了关闭窗口
                        DialogHost.Hide("MainDialogHost");

                        Growl.Success("新增成功");
                        // 刷新数据
                        this.stafferMainPage.RefreshData();
                    });
                }

            });
        }

        // 准备数据，新增
        public void PrepareAddStaffer()
        {
            // ActionMode 0 selects the add mode for the bindings. Both password boxes are cleared
            // because their text lives only in the controls and would otherwise remain between
            // showings of this instance.
            StafferDetailViewModel viewModel = this.DataContext as StafferDetailViewModel;
            viewModel.Reset();
            // 便于界面显示
            viewModel.ActionMode = 0;

            // 清空密码
            PbxConfirmPassword.Password = null;
            PbxPassword.Password = null;
        }

        private void StafferAddDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            StafferDetailViewModel viewModel = this.DataContext as StafferDetailViewModel;
            // LocalSession.Username is copied into the view model on every load, before either
            // background request starts.
            viewModel.PurchaserUsername = LocalSession.Username;

            // 后台初始化数据
            FutureUtils.QueueWorkItem(() =>
            {
                // First work item. The dictionary maps display names to integer codes, which are
                // stored as strings to match the string Status property.
                Dictionary<string, int> statusDic = GBiz.DataConstantService.GetEnableDictionary();

                Dispatcher.Invoke(() =>
                {
                    // The list is cleared and refilled rather than appended to, so repeated Loaded
                    // events leave one entry per status. Status defaults to "1" only after the
                    // entries exist.
                    viewModel.StatusList.Clear();
                    foreach (KeyValuePair<string, int> item in statusDic)
                    {
                        DataValueViewModel dataValueViewModel = new DataValueViewModel();
                        dataValueViewModel.DataName = item.Key;
                        dataValueViewModel.DataValue = Convert.ToString(item.Value);
                        viewModel.StatusList.Add(dataValueViewModel);
                    }

                    // 默认值
                    viewModel.Status = "1";
                });
            });

            // The busy indicator follows only the role request; the status request runs on its own
            // and may finish before or after it.
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<List<PurchaserRoleVo>> bizVo = GBiz.PurchaserRoleService.GetRoles();

                Dispatcher.Invoke( ()=>
                {
                    BusyIndicator.Hide();
                });

                // On failure the existing role list is left untouched and the result goes to
                // UIHelper.HandleRemoteResult.
                if (!bizVo.Flag)
                {
                    // 错误处理
                    Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(bizVo); });
                    return;
                }

                // Each role keeps only its Id and RoleName when mapped to a RoleViewModel.
                List<PurchaserRoleVo> purchaserRoleVoList = bizVo.Data;
                Dispatcher.Invoke(() =>
                {
                    viewModel.Roles.Clear();
                    foreach (var item in purchaserRoleVoList)
                    {
                        RoleViewModel roleViewModel = new RoleViewModel
                        {
                            Id = item.Id,
                            Name = item.RoleName,
                        };
                        viewModel.Roles.Add(roleViewModel);
                    }
                });

            });

            // Focus moves to the name field at once, without waiting for either background
            // request.
            TxtStaffName.Focus();
        }

        private void BtnCopyClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            StafferDetailViewModel viewModel = this.DataContext as StafferDetailViewModel;
            // Copies the view model's Username, not the staff name or code.
            Clipboard.SetDataObject(viewModel.Username);
            Growl.Success("复制成功", 3);
        }

        // 员工工号必须是数字
        private void TxtbStaffCode_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches when the typed text contains any non-digit, and setting Handled
            // drops the whole input. For example, "7" passes, while "7a" is blocked with a
            // two-second toast.
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex("[^0-9]+");
            e.Handled = re.IsMatch(e.Text);
            if (e.Handled)
            {
                Growl.Error("员工号必须是数字", 2);
                return;
            }
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void PbxPassword_OnGotFocus(object sender, RoutedEventArgs e)
        {
            PasswordBox pwd = sender as PasswordBox;
            // Clears the placeholder marker on focus so typing starts from an empty box; a
            // password the user has already typed is left alone.
            if (pwd != null && UIConstants.EmptyMarkPassword==pwd.Password)
            {
                pwd.Password = null;
            }
        }

        private void PbxConfirmPassword_OnGotFocus(object sender, RoutedEventArgs e)
        {
            PasswordBox pwd = sender as PasswordBox;
            // Same marker clearing as the password box, applied to the confirmation box.
            if (pwd != null && UIConstants.EmptyMarkPassword == pwd.Password)
            {
                pwd.Password = null;
            }
        }
    }
}
