/*
 * Confirms the deletion of a role. The delete button closes the dialog host and then calls Delete
 * on the PermissionRoleParts given at construction, which carries out the removal. The close
 * button only hides the host.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Manage.Permission
{
    /// <summary>
    /// PermissionDeleteDialog.xaml 的交互逻辑；确认后由 PermissionRoleParts 删除当前角色
    /// </summary>
    public partial class PermissionDeleteDialog : Border
    {
        private readonly PermissionRoleParts permissionRoleParts;

        public PermissionDeleteDialog(PermissionRoleParts permissionRoleParts)
        {
            InitializeComponent();
            this.permissionRoleParts = permissionRoleParts;
        }

        private void BtnDelete_Click(object sender, RoutedEventArgs e)
        {
            // The dialog is hidden before Delete runs, so it is already closed while the role is
            // removed.
            DialogHost.Hide("MainDialogHost");
            permissionRoleParts.Delete();
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
