using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Common
{
    /// <summary>
    /// 系统维护提示
    /// </summary>
    public partial class SiteMaintainDialog
    {
        public SiteMaintainDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
            UI.ResetDialogState("Syrenix.Support.DialogHandler.SiteMaintainDialogHandler");
            UI.MainForm.LogoutWithoutServer();
        }
    }
}
