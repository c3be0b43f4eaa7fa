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
            UI.ResetDialogState("Syrenix.Support.DialogHandler.SiteMaintainDialogHandler");
            // On a sign-in page there is no session to leave: the notice just closes.
            if (Window.GetWindow(this) is LoginWindow)
            {
                DialogHost.Hide("LoginDialogHost");
                return;
            }
            DialogHost.Hide("MainDialogHost");
            UI.MainForm.LogoutWithoutServer();
        }
    }
}
