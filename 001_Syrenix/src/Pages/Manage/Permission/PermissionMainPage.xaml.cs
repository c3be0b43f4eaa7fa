/*
 * Shows the list of roles and, beside it, either a read-only view of the selected role's granted
 * permissions or an editor for adding or changing a role. RefreshData loads roles and the full
 * permission catalogue through PurchaserRoleService and rebuilds the role list and
 * OwnPermissionTypeList in PermissionMainViewModel. RedirectRoleView and RedirectRoleEditView copy
 * data from those view models into one cached instance per child view and swap it into
 * PermissionContent. cacheRoleId ties these together: it holds the last chosen role so the
 * selection survives reloads, a cancelled add and an empty selection.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Manage.Permission;
using Syrenix.Skin.Windows.Controls;
using System.Threading.Tasks;

namespace Syrenix.Pages.Manage.Permission
{
    /// <summary>
    /// Interaction logic for PermissionMainPage.xaml
    /// </summary>
    public partial class PermissionMainPage : IPage
    {
        /// <summary>
        /// Id of the role last shown; null means none. RefreshData falls back to the first role
        /// when this Id is missing, RedirectRoleEditView clears it when starting an add, and the
        /// Unloaded handler resets it.
        /// </summary>
        private string cacheRoleId;

        public string CacheRoleId
        {
            get { return this.cacheRoleId; }
            set { this.cacheRoleId = value; }
        }

        /// <summary>
        /// Holds one instance of each child view, keyed by the view type's full name, so switching
        /// between the read-only and edit views reuses the same controls and their DataContexts.
        /// </summary>
        private Dictionary<string, object> cacheContent = new Dictionary<string, object>();

        public PermissionMainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 切换角色视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBoxRole_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            RedirectRoleView();
        }

        /// <summary>
        /// 切换角色视图详细
        /// </summary>
        public void RedirectRoleView()
        {
            // Only the first selected item is used. An empty selection goes to the else branch,
            // which re-applies the cached role Id instead of clearing the detail view.
            if (this.ListBoxRole.SelectedItems != null && this.ListBoxRole.SelectedItems.Count > 0)
            {
                PermsRolePartsViewModel viewModel = this.ListBoxRole.SelectedItems[0] as PermsRolePartsViewModel;

                PermissionRoleParts view;
                if (this.cacheContent.ContainsKey(typeof (PermissionRoleParts).FullName))
                {
                    view = this.cacheContent[typeof (PermissionRoleParts).FullName] as PermissionRoleParts;
                }
                else
                {
                    // The child view gets this page so its buttons can call back into
                    // RedirectRoleEditView and RefreshData.
                    view = new PermissionRoleParts(this);
                    this.cacheContent.Add(typeof (PermissionRoleParts).FullName, view);
                }

                view.PermsRolePartsViewModel = viewModel;
                // Recording the shown role here is what lets RefreshData keep the same role
                // selected after a reload.
                this.cacheRoleId = viewModel.Id;

                PermissionRolePartsViewModel model = view.DataContext as PermissionRolePartsViewModel;
                // The read-only model is rebuilt from scratch on every call, so it never keeps
                // rows from a previously shown role.
                model.PermissionTypes.Clear();

                //赋值
                model.RoleId = viewModel.Id;
                model.RoleName = viewModel.RoleName;
                if (model.PermissionTypes != null)
                {
                    foreach (PermsTypePartsViewModel viewModelPermissionType in viewModel.PermissionTypeList)
                    {
                        PermsTypePartsViewModel modelPermissionType = new PermsTypePartsViewModel();

                        modelPermissionType.Id = viewModelPermissionType.Id;
                        modelPermissionType.PermissionTypeName = viewModelPermissionType.PermissionTypeName;

                        if (viewModelPermissionType.Permissions != null && viewModelPermissionType.Permissions.Count > 0)
                        {
                            foreach (PermsPartsViewModel viewModelPermission in viewModelPermissionType.Permissions)
                            {
                                // Only granted permissions are copied, and each copy is marked
                                // selected, so the read-only view lists exactly what the role has.
                                if (viewModelPermission.IsSelected)
                                {
                                    PermsPartsViewModel modelPermission = new PermsPartsViewModel(modelPermissionType);
                                    modelPermission.Id = viewModelPermission.Id;
                                    modelPermission.PermissionName = viewModelPermission.PermissionName;
                                    modelPermission.IsSelected = true;
                                    modelPermissionType.Permissions.Add(modelPermission);
                                }
                            }

                            // A permission type with no granted permission is left out. For
                            // example, a type with three permissions of which none is selected
                            // produces no row at all.
                            if (modelPermissionType.Permissions.Count > 0)
                            {
                                model.PermissionTypes.Add(modelPermissionType);
                            }
                        }
                    }

                    // Content is replaced only when another view is showing, so reselecting a role
                    // while this view is up just refreshes its bound model.
                    if (this.PermissionContent.Content != view)
                    {
                        this.PermissionContent.Content = view;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(this.cacheRoleId))
                {
                    PermissionMainViewModel model = this.DataContext as PermissionMainViewModel;
                    // With nothing selected, the cached Id is written back to the page model's
                    // SelectedRoleId, so the last role shown is the one the page model points at
                    // again.
                    model.SelectedRoleId = this.cacheRoleId;
                }
            }
        }

        /// <summary>
        /// 切换角色基本视图详细
        /// </summary>
        public void RedirectRoleEditView(PermsRolePartsViewModel permsRolePartsViewModel = null)
        {
            PermissionMainViewModel model = this.DataContext as PermissionMainViewModel;
            // The page model's Status is set to 0 on every entry into the edit view, before the
            // view is fetched or filled.
            model.Status = 0;

            PermissionRoleEditParts view;
            if (this.cacheContent.ContainsKey(typeof (PermissionRoleEditParts).FullName))
            {
                view = this.cacheContent[typeof (PermissionRoleEditParts).FullName] as PermissionRoleEditParts;
            }
            else
            {
                view = new PermissionRoleEditParts(this);
                this.cacheContent.Add(typeof (PermissionRoleEditParts).FullName, view);
            }

            // The chosen role is stored on the view even when the data below is not refilled.
            view.PermsRolePartsViewModel = permsRolePartsViewModel;

            // Data is only refilled when switching into the edit view, or from editing a role to
            // adding one, so a second call while it is already shown leaves the user's ticks as
            // they are.
            if (this.PermissionContent.Content != view
                || (permsRolePartsViewModel == null && (view.DataContext as PermissionRoleEditPartsViewModel).RoleId != null))
            {
                PermissionRoleEditPartsViewModel modelEdit = view.DataContext as PermissionRoleEditPartsViewModel;
                modelEdit.PermissionTypes.Clear();

                if (permsRolePartsViewModel != null)
                {
                    //赋值
                    modelEdit.RoleId = permsRolePartsViewModel.Id;
                    modelEdit.RoleName = permsRolePartsViewModel.RoleName;

                    foreach (PermsTypePartsViewModel viewModelPermissionType in permsRolePartsViewModel.PermissionTypeList)
                    {
                        // Unlike the read-only copy, each type here is created with the edit model
                        // as its parent, and every permission of the role is copied with its
                        // current tick, not just the granted ones.
                        PermsTypePartsViewModel modelPermissionType = new PermsTypePartsViewModel(modelEdit);

                        modelPermissionType.Id = viewModelPermissionType.Id;
                        modelPermissionType.PermissionTypeName = viewModelPermissionType.PermissionTypeName;

                        if (viewModelPermissionType.Permissions != null && viewModelPermissionType.Permissions.Count > 0)
                        {
                            foreach (PermsPartsViewModel viewModelPermission in viewModelPermissionType.Permissions)
                            {
                                PermsPartsViewModel modelPermission = new PermsPartsViewModel(modelPermissionType);
                                modelPermission.Id = viewModelPermission.Id;
                                modelPermission.PermissionName = viewModelPermission.PermissionName;
                                modelPermission.IsSelected = viewModelPermission.IsSelected;
                                modelPermissionType.Permissions.Add(modelPermission);
                            }
                        }

                        modelEdit.PermissionTypes.Add(modelPermissionType);
                    }
                }
                else
                {
                    // Saves the role that was selected before the add began; the edit view's
                    // cancel button writes it back into CacheRoleId and calls RedirectRoleView, so
                    // cancelling an add returns to that role.
                    view.BeforeRoleId = model.SelectedRoleId;
                    this.cacheRoleId = null;

                    // Clearing the selection as well as the cache means the role list shows
                    // nothing selected while a new role is being entered.
                    model.SelectedRoleId = null;

                    modelEdit.RoleId = null;
                    modelEdit.RoleName = null;

                    // A new role is offered the whole catalogue loaded by RefreshData; if that
                    // list is still empty, the editor opens with no permission types.
                    if (model.OwnPermissionTypeList != null && model.OwnPermissionTypeList.Count > 0)
                    {
                        foreach (PermsTypePartsViewModel viewModel in model.OwnPermissionTypeList)
                        {
                            PermsTypePartsViewModel modelPermissionType = new PermsTypePartsViewModel(modelEdit);

                            modelPermissionType.Id = viewModel.Id;
                            modelPermissionType.PermissionTypeName = viewModel.PermissionTypeName;

                            if (viewModel.Permissions != null && viewModel.Permissions.Count > 0)
                            {
                                foreach (PermsPartsViewModel viewModelPermission in viewModel.Permissions)
                                {
                                    PermsPartsViewModel modelPermission = new PermsPartsViewModel(modelPermissionType);
                                    modelPermission.Id = viewModelPermission.Id;
                                    modelPermission.PermissionName = viewModelPermission.PermissionName;
                                    // Every permission starts unticked for a new role.
                                    modelPermission.IsSelected = false;
                                    modelPermissionType.Permissions.Add(modelPermission);
                                }
                            }

                            modelEdit.PermissionTypes.Add(modelPermissionType);
                        }
                    }
                }

                this.PermissionContent.Content = view;
            }
        }

        private void PermissionMainPage_OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        #region IPage 成员

        public void OnFragmentNavigation(FragmentNavigationEventArgs e)
        {
        }

        public void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        public void OnSelfNavigated(NavigationEventArgs e)
        {
        }

        /// <summary>
        /// Each navigation to this page reloads roles and the permission catalogue from the
        /// service.
        /// </summary>
        public void OnNavigatedTo(NavigationEventArgs e)
        {
            RefreshData();
        }

        public void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        #endregion

        public void RefreshData()
        {
            PermissionMainViewModel viewModel = this.DataContext as PermissionMainViewModel;
            // The service call starts on a worker task before the busy indicator is shown. The
            // continuation runs on the UI context, so the view-model collections below are changed
            // on the UI thread.
            var task = Task.Run(() => { return GBiz.PurchaserRoleService.GetRolePermissionList(); });
            BusyIndicator.Show();
            task.ContinueWith(x =>
            {
                // The indicator is hidden before the success check, so it goes away even when the
                // task did not succeed.
                BusyIndicator.Hide();
                if (x.Succeeded())
                {
                    var result = x.Result;
                    if (result.Flag)
                    {
                        List<Biz.Model.Vo.PurchaserRoleVo> roleList = result.Data.PurchaserRoleList;
                        
                        // Roles are cleared only after a successful call with Flag set; on failure
                        // the old list stays in place.
                        viewModel.Roles.Clear();
                        if (roleList != null)
                        {
                            foreach (Biz.Model.Vo.PurchaserRoleVo item in roleList)
                            {
                                PermsRolePartsViewModel permsRolePartsViewModel = new PermsRolePartsViewModel
                                {
                                    Id = item.Id,
                                    RoleName = item.RoleName,
                                    Description = item.Description,
                                    Status = item.Status,
                                    AddTime = item.AddTime,
                                    LastUpdateTime = item.LastUpdateTime
                                };

                                List<Biz.Model.Vo.SysPermissionTypeVo> sysPermissionTypeList = item.SysPermissionTypeList;
                                if (sysPermissionTypeList != null && sysPermissionTypeList.Count > 0)
                                {
                                    foreach (Biz.Model.Vo.SysPermissionTypeVo sysPermissionTypeVo in sysPermissionTypeList)
                                    {
                                        PermsTypePartsViewModel permsTypePartsViewModel = new PermsTypePartsViewModel();
                                        permsTypePartsViewModel.Id = sysPermissionTypeVo.Id;
                                        permsTypePartsViewModel.PermissionTypeName = sysPermissionTypeVo.Name;
                                        List<Biz.Model.Vo.SysPermissionVo> sysPermissionList = sysPermissionTypeVo.SysPermissionList;
                                        if (sysPermissionList != null && sysPermissionList.Count > 0)
                                        {
                                            foreach (Biz.Model.Vo.SysPermissionVo sysPermissionVo in sysPermissionList)
                                            {
                                                PermsPartsViewModel permsPartsViewModel = new PermsPartsViewModel();
                                                permsPartsViewModel.Id = sysPermissionVo.Id;
                                                permsPartsViewModel.PermissionName = sysPermissionVo.PermsName;
                                                // A permission counts as granted only when Selected
                                                // equals 1; for example, 0 or 2 both give an
                                                // unticked permission.
                                                permsPartsViewModel.IsSelected = sysPermissionVo.Selected == 1;
                                                permsTypePartsViewModel.Permissions.Add(permsPartsViewModel);
                                            }
                                        }
                                        permsRolePartsViewModel.PermissionTypeList.Add(permsTypePartsViewModel);
                                    }
                                }
                                viewModel.Roles.Add(permsRolePartsViewModel);
                            }

                            if (viewModel.Roles.Count > 0)
                            {
                                // Keeps the previous selection when that role still exists.
                                // Example: cached "r2" with reloaded roles r1 and r3 falls back to
                                // r1; with a null cache, the first role is chosen.
                                if (this.cacheRoleId == null || !viewModel.Roles.Any(o => o.Id == this.cacheRoleId))
                                {
                                    this.cacheRoleId = viewModel.Roles.FirstOrDefault().Id;
                                }
                                // Selection is set through the page model's SelectedRoleId, not on
                                // the ListBox directly.
                                viewModel.SelectedRoleId = this.cacheRoleId;
                            }
                        }

                        // The full catalogue is stored separately from the roles and is used as
                        // the blank template when a role is added.
                        List<Biz.Model.Vo.SysPermissionTypeVo> sysPermissionTypeVoList = result.Data.SysPermissionTypeList;
                        viewModel.OwnPermissionTypeList.Clear();
                        if (sysPermissionTypeVoList != null && sysPermissionTypeVoList.Count > 0)
                        {
                            foreach (Biz.Model.Vo.SysPermissionTypeVo sysPermissionTypeVo in sysPermissionTypeVoList)
                            {
                                PermsTypePartsViewModel permsTypePartsViewModel = new PermsTypePartsViewModel();
                                permsTypePartsViewModel.Id = sysPermissionTypeVo.Id;
                                permsTypePartsViewModel.PermissionTypeName = sysPermissionTypeVo.Name;
                                List<Biz.Model.Vo.SysPermissionVo> sysPermissionList = sysPermissionTypeVo.SysPermissionList;
                                if (sysPermissionList != null && sysPermissionList.Count > 0)
                                {
                                    foreach (Biz.Model.Vo.SysPermissionVo sysPermissionVo in sysPermissionList)
                                    {
                                        // Catalogue permissions are created with their type as
                                        // parent and all unticked, matching what the add path
                                        // copies.
                                        PermsPartsViewModel permsPartsViewModel = new PermsPartsViewModel(permsTypePartsViewModel);
                                        permsPartsViewModel.Id = sysPermissionVo.Id;
                                        permsPartsViewModel.PermissionName = sysPermissionVo.PermsName;
                                        permsPartsViewModel.IsSelected = false;
                                        permsTypePartsViewModel.Permissions.Add(permsPartsViewModel);
                                    }
                                }
                                viewModel.OwnPermissionTypeList.Add(permsTypePartsViewModel);
                            }
                        }
                    }
                    else
                    {
                        // A Flag of false leaves both lists unchanged and passes the result to
                        // UIHelper.
                        UIHelper.HandleRemoteResult(result);
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void BtnAddRole_OnClick(object sender, RoutedEventArgs e)
        {
            // Calling with no argument switches the detail area to adding a new role.
            this.RedirectRoleEditView();
        }

        private void PermissionMainPage_Unloaded(object sender, RoutedEventArgs e)
        {
            // Dropping the cached role on unload means the next load selects the first role again.
            this.cacheRoleId = null;
        }
    }
}
