using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.Support;
using System.Threading.Tasks;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Manage.Permission
{
    /// <summary>
    /// Interaction logic for PermissionRoleParts.xaml
    /// </summary>
    public partial class PermissionRoleParts
    {
        /// <summary>
        /// Created on the first delete click and reused afterwards; it receives this view, so the
        /// dialog can call back into Delete.
        /// </summary>
        private PermissionDeleteDialog _permissionDeleteDialog = null;
        private readonly PermissionMainPage permissionMainPage;

        public PermissionRoleParts(PermissionMainPage permissionMainPage)
        {
            InitializeComponent();
            this.permissionMainPage = permissionMainPage;
        }

        /// <summary>
        /// Set by PermissionMainPage.RedirectRoleView each time a role is shown; Delete and Edit
        /// both act on it.
        /// </summary>
        public ViewModels.PermsRolePartsViewModel PermsRolePartsViewModel { get; set; }

        /// <summary>
        /// Edit reuses the main page's edit view, filled from the role currently shown here.
        /// </summary>
        private void BtnEdit_OnClick(object sender, RoutedEventArgs e)
        {
            this.permissionMainPage.RedirectRoleEditView(this.PermsRolePartsViewModel);
        }

        private void BtnDel_OnClick(object sender, RoutedEventArgs e)
        {
            if (this._permissionDeleteDialog == null)
            {
                this._permissionDeleteDialog = new PermissionDeleteDialog(this);
            }

            DialogHost.Show(this._permissionDeleteDialog);
        }

        /// <summary>
        /// Deletes the shown role through PurchaserRoleService on a worker task, then handles the
        /// result on the UI context. A failed result goes to UIHelper, and a successful one makes
        /// the main page reload and reselect a role.
        /// </summary>
        public void Delete()
        {
            // The role Id is read inside the task when it runs, not before it starts.
            var task = Task.Run(() => { return GBiz.PurchaserRoleService.DelRole(this.PermsRolePartsViewModel.Id); });

            BusyIndicator.Show();

            task.ContinueWith(x =>
            {
                // The busy indicator is hidden whether or not the task succeeded.
                BusyIndicator.Hide();
                if (x.Succeeded())
                {
                    var result = x.Result;
                    if (result.Flag == false)
                    {
                        UIHelper.HandleRemoteResult(result);
                    }
                    else
                    {
                        this.permissionMainPage.RefreshData();
                    }
                }
            }, TaskScheduler.FromCurrentSynchronizationContext());
        }
    }
}
