/*
 * Drives one reused dialog for adding or editing a staff member, bound to a StafferDetailViewModel
 * whose ActionMode (0 add, 1 edit) is set by PrepareAddStaffer or PrepareEditStaffer before the
 * host page shows it. When it loads, it fetches the status options, the role list and the current
 * purchaser username in parallel, plus the staff record in edit mode, then fills the view model on
 * the UI thread. Saving checks the form, sends an add or edit request on a background thread and,
 * on success, closes the dialog and asks StafferMainPage to reload its list. In edit mode the
 * password boxes hold UIConstants.EmptyMarkPassword as a placeholder, which the focus handlers
 * clear and the save handler treats as no password given.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Shipper;

namespace Syrenix.Pages.Manage.Staffer
{
    /// <summary>
    /// StafferDetailDialog.xaml 的交互逻辑
    /// </summary>
    public partial class StafferDetailDialog : Border
    {
        /// <summary>
        /// Owning list page, kept so that a successful add or edit can call its RefreshData and
        /// show the change.
        /// </summary>
        private readonly StafferMainPage stafferMainPage;

        public StafferDetailDialog(StafferMainPage stafferMainPage)
        {
            InitializeComponent();
            this.stafferMainPage = stafferMainPage;
        }

        /// <summary>
        /// Copies the form from the view model into a new PurchaserStaffVo, then checks it field by
        /// field and stops at the first failure with an error toast, leaving the dialog open.
        /// Passwords come from the PasswordBox controls rather than the view model.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            StafferDetailViewModel stafferViewModel = this.DataContext as StafferDetailViewModel;
            PurchaserStaffVo purchaserStaffVo = new PurchaserStaffVo();
            purchaserStaffVo.Id = stafferViewModel.Id;
            purchaserStaffVo.StaffName = stafferViewModel.StaffName;
            purchaserStaffVo.Description = stafferViewModel.Description;
            purchaserStaffVo.StaffPhone = stafferViewModel.StaffPhone;
            purchaserStaffVo.StaffCode = stafferViewModel.StaffCode;
            purchaserStaffVo.RoleId = stafferViewModel.RoleId;
            purchaserStaffVo.Username = stafferViewModel.Username;
            // Status is held as text from the status options; Convert.ToInt32 turns "1" into 1,
            // and a null Status becomes 0.
            purchaserStaffVo.Status = Convert.ToInt32(stafferViewModel.Status);
            String pbxPassword = PbxPassword.Password;
            String pbxConfirmPassword = PbxConfirmPassword.Password;

            //判断姓名
            if (String.IsNullOrWhiteSpace(purchaserStaffVo.StaffName))
            {
                Growl.Error("姓名不能为空", 3);
                return;
            }
            // Phone is optional: an empty or blank value skips the format check, but any other
            // text must pass CheckUtils.CheckPhone.
            if (!String.IsNullOrWhiteSpace(purchaserStaffVo.StaffPhone) &&
                !CheckUtils.CheckPhone(purchaserStaffVo.StaffPhone))
            {
                Growl.Error("联系电话格式不正确", 3);
                return;
            }
            if (String.IsNullOrWhiteSpace(purchaserStaffVo.StaffCode))
            {
                Growl.Error("员工工号不能为空", 3);
                return;
            }
            // Digits are checked again here because the keystroke filter in
            // TxtbStaffCode_PreviewTextInput only sees typed text.
            if (!CheckUtils.IsNumeric(purchaserStaffVo.StaffCode))
            {
                Growl.Error("员工工号必须是数字", 3);
                return;
            }
            if (String.IsNullOrWhiteSpace(purchaserStaffVo.RoleId))
            {
                Growl.Error("请选择员工角色", 3);
                return;
            }
            // The placeholder written into the boxes in edit mode means the user left the password
            // untouched, so it is mapped to null before any comparison or sending.
            if (UIConstants.EmptyMarkPassword == pbxPassword)
            {
                pbxPassword = null;
            }
            if (UIConstants.EmptyMarkPassword == pbxConfirmPassword)
            {
                pbxConfirmPassword = null;
            }
            // Add mode needs both passwords and needs them to match; for example "abc" and "abd"
            // fail with the mismatch message.
            if (stafferViewModel.ActionMode == 0)
            {
                //新增数据
                if (String.IsNullOrWhiteSpace(pbxPassword) || String.IsNullOrWhiteSpace(pbxConfirmPassword))
                {
                    Growl.Error("密码和确认密码能不能为空");
                    return;
                }
                if (pbxPassword != pbxConfirmPassword)
                {
                    Growl.Error("两次密码输入不一致");
                    return;
                }
                purchaserStaffVo.Password = pbxPassword;
                purchaserStaffVo.ConfrimPassword = pbxConfirmPassword;
                // The service call runs on the thread pool, and the continuation is scheduled on
                // the UI synchronization context so it can touch controls and the dialog host.
                // When Flag is false the result goes to UIHelper.HandleRemoteResult and the dialog
                // stays open for correction.
                Task.Run(() => { return GBiz.PurchaserStaffService.AddStaffer(purchaserStaffVo); }).ContinueWith(task =>
                {
                    if (task.Succeeded())
                    {
                        BizVo bizVo = task.Result;
                        if (!bizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(bizVo);
                            return;
                        }
                        DialogHost.Hide("MainDialogHost");
                        Growl.Success("新增成功");
                        // Reloads the page's list with its current keyword and paging.
                        stafferMainPage.RefreshData();
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else
            {
                //修改数据
                if (!String.IsNullOrWhiteSpace(pbxPassword) || !String.IsNullOrWhiteSpace(pbxConfirmPassword))
                {
                    if (pbxPassword != pbxConfirmPassword)
                    {
                        Growl.Error("两次密码输入不一致");
                        return;
                    }
                }
                purchaserStaffVo.Password = pbxPassword;
                purchaserStaffVo.ConfrimPassword = pbxConfirmPassword;
                // Same flow as the add branch, but it calls EditStaffer with the Id set by
                // PrepareEditStaffer and then by the loaded detail.
                Task.Run(() => { return GBiz.PurchaserStaffService.EditStaffer(purchaserStaffVo); }).ContinueWith(task =>
                {
                    if (task.Succeeded())
                    {
                        BizVo bizVo = task.Result;
                        if (!bizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(bizVo);
                            return;
                        }
                        DialogHost.Hide("MainDialogHost");
                        Growl.Success("修改成功");
                        stafferMainPage.RefreshData();
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
        }

        /// <summary>
        /// 获取是否启用
        /// </summary>
        /// <returns></returns>
        private Task<Dictionary<string, int>> LoadEnabledData()
        {
            StafferDetailViewModel stafferViewModel = this.DataContext as StafferDetailViewModel;
            // Returns the fetch task itself, not the continuation that fills StatusList, so a
            // caller that waits on it only knows the dictionary has been fetched.
            Task<Dictionary<string, int>> task = Task.Run(() => { return GBiz.DataConstantService.GetEnableDictionary(); });
            task.ContinueWith(t =>
            {
                if (t.Succeeded())
                {
                    // StatusList is filled only when it is empty, so reopening the reused dialog
                    // does not add the options again. Each entry keeps the key as its display name
                    // and the number as text; for example, value 1 becomes "1".
                    bool isEmpty = stafferViewModel.StatusList.Count == 0;
                    if (isEmpty)
                    {
                        foreach (KeyValuePair<string, int> kv in t.Result)
                        {
                            DataValueViewModel item = new DataValueViewModel();
                            item.DataName = kv.Key;
                            item.DataValue = Convert.ToString(kv.Value);
                            stafferViewModel.StatusList.Add(item);
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
            return task;
        }

        /// <summary>
        /// Must run before the dialog is shown, because the Loaded handler reads ActionMode to
        /// choose its path. Reset clears the previous record, and the password boxes are emptied
        /// because they are not bound to the view model.
        /// </summary>
        public void PrepareAddStaffer()
        {
            this.TblTitle.Text = "新增员工";
            StafferDetailViewModel stafferViewModel = this.DataContext as StafferDetailViewModel;
            stafferViewModel.Reset();
            stafferViewModel.ActionMode = 0;
            PbxConfirmPassword.Password = null;
            PbxPassword.Password = null;
        }

        /// <summary>
        /// Sets edit mode and the record Id that the Loaded handler uses to fetch details; the
        /// password boxes stay as they are until that fetch fills them with the placeholder.
        /// </summary>
        public void PrepareEditStaffer(String id)
        {
            this.TblTitle.Text = "编辑员工";
            StafferDetailViewModel stafferViewModel = this.DataContext as StafferDetailViewModel;
            stafferViewModel.Reset();
            stafferViewModel.ActionMode = 1;
            stafferViewModel.Id = id;
        }

        /// <summary>
        /// Reloads the role choices: Roles is cleared once the call succeeds, then filled with one
        /// RoleViewModel per role when Flag is true, so a false Flag leaves the list empty. Like
        /// LoadEnabledData, it returns the fetch task rather than the continuation.
        /// </summary>
        public Task<BizVo<List<PurchaserRoleVo>>> RefreshPurchaserRole()
        {
            StafferDetailViewModel stafferViewModel = this.DataContext as StafferDetailViewModel;
            Task<BizVo<List<PurchaserRoleVo>>> task = Task.Run(() => { return GBiz.PurchaserRoleService.GetRoles(); });
            task.ContinueWith(t =>
            {
                if (t.Succeeded())
                {
                    BizVo<List<PurchaserRoleVo>> bizVo = t.Result;
                    stafferViewModel.Roles.Clear();
                    if (bizVo.Flag)
                    {
                        foreach (PurchaserRoleVo vo in bizVo.Data)
                        {
                            RoleViewModel roleViewModel = new RoleViewModel { Id = vo.Id, Name = vo.RoleName };
                            stafferViewModel.Roles.Add(roleViewModel);
                        }
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
            return task;
        }

        /// <summary>
        /// Shows the busy indicator and starts every fetch at once; Task.WhenAll waits for all of
        /// them before the view model is filled on the UI thread and the indicator is hidden.
        /// </summary>
        private void StafferDetailDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            StafferDetailViewModel stafferViewModel = this.DataContext as StafferDetailViewModel;
            BusyIndicator.Show();
            //获取是否启用的下拉选项数据
            Task<Dictionary<string, int>> enabledTask = LoadEnabledData();
            // The purchaser username is read from LocalSession on the thread pool so that it can
            // join the other tasks in WhenAll.
            Task<String> purchaserNameTask = Task.Run(() => { return LocalSession.PurchaserUsername; });
            //获取角色信息
            Task<BizVo<List<PurchaserRoleVo>>> roleTask = RefreshPurchaserRole();
            if (stafferViewModel.ActionMode == 0)
            {
                //新增操作,设置默认值
                Task.WhenAll(roleTask, purchaserNameTask, enabledTask).ContinueWith(t =>
                {
                    BusyIndicator.Hide();
                    stafferViewModel.PurchaserUsername = purchaserNameTask.Result;
                    // New staff start with Status "1".
                    stafferViewModel.Status = "1";
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            else if (stafferViewModel.ActionMode == 1)
            {
                //编辑模式,加载对应数据
                Task<BizVo<PurchaserStaffVo>> detailTask = Task.Run(()=>{ return GBiz.PurchaserStaffService.GetStafferDetail(stafferViewModel.Id); });
                // The detail is copied only when every task succeeded. A false Flag from the
                // detail call is passed to UIHelper.HandleRemoteResult, and the form stays as
                // Reset left it.
                Task.WhenAll(roleTask, purchaserNameTask, enabledTask, detailTask).ContinueWith(t =>
                {
                    BusyIndicator.Hide();
                    if (t.Succeeded())
                    {
                        BizVo<PurchaserStaffVo> bizVo = detailTask.Result;
                        if (!bizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(bizVo);
                            return;
                        }
                        PurchaserStaffVo detailVo = bizVo.Data;
                        stafferViewModel.Id = detailVo.Id;
                        stafferViewModel.StaffName = detailVo.StaffName;
                        stafferViewModel.StaffPhone = detailVo.StaffPhone;
                        stafferViewModel.StaffCode = detailVo.StaffCode;
                        stafferViewModel.Username = detailVo.Username;
                        stafferViewModel.PurchaserUsername = purchaserNameTask.Result;
                        stafferViewModel.RoleId = detailVo.RoleId;
                        stafferViewModel.Description = detailVo.Description;
                        stafferViewModel.Status = Convert.ToString(detailVo.Status);
                        // The stored password is never loaded. The boxes get the placeholder so
                        // they look filled, and saving without touching them sends null passwords.
                        PbxPassword.Password = UIConstants.EmptyMarkPassword;
                        PbxConfirmPassword.Password = UIConstants.EmptyMarkPassword;
                    }
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }
            // Focus is set right away, before the fetches finish.
            this.TxtStaffName.Focus();
        }

        private void BtnCopyClipboard_OnClick(object sender, RoutedEventArgs e)
        {
            StafferDetailViewModel stafferViewModel = this.DataContext as StafferDetailViewModel;
            // Copies the login username shown in the form to the clipboard.
            Clipboard.SetDataObject(stafferViewModel.Username);
            Growl.Success("复制成功", 3);
        }

        /// <summary>
        /// Blocks typed characters that are not digits: the pattern matches any run of non-digit
        /// characters, so "a" is rejected with a toast while "7" passes. Setting Handled stops the
        /// text from reaching the box.
        /// </summary>
        private void TxtbStaffCode_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            // 使用正则表达式筛选不允许输入的字符
            Regex regex = new Regex("[^0-9]+");
            e.Handled = regex.IsMatch(e.Text);
            if (e.Handled)
            {
                Growl.Error("员工号必须是数字", 2);
            }
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        /// <summary>
        /// Clears the placeholder when the box gains focus, so the user types a fresh password
        /// instead of adding to it; a real password typed earlier is kept.
        /// </summary>
        private void PbxPassword_OnGotFocus(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            if (passwordBox != null)
            {
                if (UIConstants.EmptyMarkPassword == passwordBox.Password)
                {
                    passwordBox.Password = null;
                }
            }
        }

        /// <summary>
        /// Same placeholder clearing, for the confirm box.
        /// </summary>
        private void PbxConfirmPassword_OnGotFocus(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            if (passwordBox != null)
            {
                if (UIConstants.EmptyMarkPassword == passwordBox.Password)
                {
                    passwordBox.Password = null;
                }
            }
        }
    }
}
