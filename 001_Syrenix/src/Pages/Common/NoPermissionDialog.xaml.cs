/*
 * Its OK button only hides MainDialogHost and resets the dialog state kept under the
 * NoPermissionDialogHandler name. The user stays signed in.
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// 无权限提示
    /// </summary>
    public partial class NoPermissionDialog
    {
        public NoPermissionDialog()
        {
            InitializeComponent();
        }

        private void BtnOK_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.NoPermissionDialogHandler");
        }
    }
}
