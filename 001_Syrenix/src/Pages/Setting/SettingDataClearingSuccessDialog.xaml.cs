/*
 * Confirms that data clearing is done, closes the main dialog host and logs out locally so the
 * user can log in again.
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// 数据清除成功提示：账号已注销，回到登录窗口
    /// </summary>
    public partial class SettingDataClearingSuccessDialog
    {
        public SettingDataClearingSuccessDialog()
        {
            InitializeComponent();
        }

        private void BtnReLogin_OnClick(object sender, RoutedEventArgs e)
        {
            // The dialog host is closed before logging out.
            DialogHost.Hide("MainDialogHost");
            UI.MainForm.LogoutWithoutServer();
        }
    }
}
