/*
 * A dialog on the login window's LoginDialogHost; its OK button only hides that host again.
 */
using System.Windows;
using Syrenix.Skin.Windows.Controls;

namespace Syrenix.Pages.Login
{
    /// <summary>
    /// 收不到验证码的说明
    /// </summary>
    public partial class NoCodeDialog
    {
        public NoCodeDialog()
        {
            InitializeComponent();
        }

        private void BtnOK_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("LoginDialogHost");
        }
    }
}
