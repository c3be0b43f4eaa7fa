/*
 * Editor for one role's name and permission ticks, filled and shown by
 * PermissionMainPage.RedirectRoleEditView. Checkbox handlers tick or untick one permission type or
 * every type at once. Save requires a non-blank name and at least one ticked permission. It then
 * calls EditRole when the model has a role Id, or AddRole when it has none, on a queued work item,
 * and on success asks the main page to reload. Cancel returns the main page to the role that was
 * selected before an add began.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.Manage.Permission;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Manage.Permission
{
    /// <summary>
    /// Interaction logic for PermissionRoleEditParts.xaml
    /// </summary>
    public partial class PermissionRoleEditParts
    {
        private readonly PermissionMainPage permissionMainPage;

        public PermissionRoleEditParts(PermissionMainPage permissionMainPage)
        {
            InitializeComponent();
            this.permissionMainPage = permissionMainPage;
        }

        /// <summary>
        /// The role this editor was opened for; null while adding a new role.
        /// </summary>
        public ViewModels.PermsRolePartsViewModel PermsRolePartsViewModel { get; set; }

        /// <summary>
        /// 之前的 Selected RoleId
        /// </summary>
        public string BeforeRoleId { get; set; }

        private void BtnCancel_OnClick(object sender, RoutedEventArgs e)
        {
            // Restores the role saved when the add began, so RedirectRoleView can select it again.
            permissionMainPage.CacheRoleId = BeforeRoleId;
            this.permissionMainPage.RedirectRoleView();
        }

        private void BtnPermsType_OnClick(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            // An indeterminate (null) checkbox state is treated as unticked.
            bool isChecked = checkBox.IsChecked.HasValue && checkBox.IsChecked.Value == true;

            PermsTypePartsViewModel viewModel = checkBox.DataContext as PermsTypePartsViewModel;
            // A type with permissions applies the tick to each of its permissions; a type with
            // none stores the tick on the type itself.
            if (viewModel.Permissions.Count > 0)
            {
                foreach (PermsPartsViewModel permsPartsViewModel in viewModel.Permissions)
                {
                    permsPartsViewModel.IsSelected = isChecked;
                }
            }
            else
            {
                viewModel.IsSelected = isChecked;
            }
        }

        private void BtnPermsAll_OnClick(object sender, RoutedEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            bool isChecked = checkBox.IsChecked.HasValue && checkBox.IsChecked.Value == true;

            PermissionRoleEditPartsViewModel model = this.DataContext as PermissionRoleEditPartsViewModel;

            // Applies the same rule as the single-type handler to every type in the edit model.
            foreach (PermsTypePartsViewModel viewModel in model.PermissionTypes)
            {
                if (viewModel.Permissions != null && viewModel.Permissions.Count > 0)
                {
                    foreach (PermsPartsViewModel permsPartsViewModel in viewModel.Permissions)
                    {
                        permsPartsViewModel.IsSelected = isChecked;
                    }
                }
                else
                {
                    viewModel.IsSelected = isChecked;
                }
            }
        }

        private void BtnSave_OnClick(object sender, RoutedEventArgs e)
        {
            // The saving flag is checked outside and again inside the lock, so a second click
            // while a save is running does nothing.
            if (!this.saving)
            {
                lock (this.saveLock)
                {
                    if (!this.saving)
                    {
                        this.saving = true;

                        var viewModel =
                            this.DataContext as PermissionRoleEditPartsViewModel;
                        var roleId = viewModel.RoleId;
                        var roleName = viewModel.RoleName;

                        // Every early return clears saving first, so the button works again after
                        // a validation message.
                        if (string.IsNullOrWhiteSpace(roleName))
                        {
                            Growl.Error("角色名称不能为空", 3);
                            this.saving = false;
                            return;
                        }

                        // A non-blank RoleId means an existing role is being edited; null or
                        // whitespace means a new role is being added.
                        if (!string.IsNullOrWhiteSpace(roleId)) //edit
                        {
                            var permissionIdList = new List<string>();
                            foreach (PermsTypePartsViewModel permsTypePartsViewModel in viewModel.PermissionTypes)
                            {
                                foreach (PermsPartsViewModel permsPartsViewModel in permsTypePartsViewModel.Permissions)
                                {
                                    if (permsPartsViewModel.IsSelected)
                                    {
                                        permissionIdList.Add(permsPartsViewModel.Id);
                                    }
                                }
                            }

                            // Saving is refused when no permission is ticked, for example a role
                            // whose ticks were all cleared with the select-all checkbox.
                            if (permissionIdList.Count == 0)
                            {
                                Growl.Error("角色的权限至少要有一个", 3);
                                this.saving = false;
                                return;
                            }

                            BusyIndicator.Show();

                            // The remote call runs off the UI thread, and every UI action
                            // afterwards is marshalled back through Dispatcher.Invoke.
                            FutureUtils.QueueWorkItem(() =>
                            {
                                var bizVo = GBiz.PurchaserRoleService.EditRole(roleId, roleName, permissionIdList);
                                this.Dispatcher.Invoke(() => { BusyIndicator.Hide(); });
                                // saving is cleared on the worker thread as soon as the call
                                // returns, before the result is checked, so a failed save can be
                                // retried.
                                this.saving = false;
                                if (bizVo.Flag == false)
                                {
                                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(bizVo); });
                                }
                                else
                                {
                                    //success
                                    this.Dispatcher.Invoke(() =>
                                    {
                                        // After a successful save the main page reloads, and
                                        // RefreshData keeps the cached role selected if it is
                                        // still in the list.
                                        permissionMainPage.RefreshData();
                                    });
                                }
                            }, WorkItemPriority.High);
                        }
                        else //add
                        {
                            var permissionIdList = new List<string>();
                            foreach (PermsTypePartsViewModel permsTypePartsViewModel in viewModel.PermissionTypes)
                            {
                                foreach (PermsPartsViewModel permsPartsViewModel in permsTypePartsViewModel.Permissions)
                                {
                                    if (permsPartsViewModel.IsSelected)
                                    {
                                        permissionIdList.Add(permsPartsViewModel.Id);
                                    }
                                }
                            }

                            if (permissionIdList.Count == 0)
                            {
                                // This message uses Growl.Error's default display time, unlike the
                                // edit path, which passes 3.
                                Growl.Error("角色的权限至少要有一个");
                                this.saving = false;
                                return;
                            }

                            BusyIndicator.Show();

                            FutureUtils.QueueWorkItem(() =>
                            {
                                var bizVo = GBiz.PurchaserRoleService.AddRole(roleName, permissionIdList);
                                this.Dispatcher.Invoke(() => { BusyIndicator.Hide(); });
                                this.saving = false;
                                if (bizVo.Flag == false)
                                {
                                    this.Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(bizVo); });
                                }
                                else
                                {
                                    //success
                                    this.Dispatcher.Invoke(() =>
                                    {
                                        permissionMainPage.RefreshData();
                                    });
                                }
                            }, WorkItemPriority.High);
                        }
                    }
                }
            }
        }

        private void PermissionRoleEditParts_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Each time the editor is shown, saving is reset and focus moves to the role name box.
            this.saving = false;
            this.TxtRoleName.Focus();
        }

        private object saveLock = new object();
        private bool saving = false;
    }
}
