/*
 * The second step of finding a password. The new password and its confirmation are both
 * DES-encrypted and sent with the find ticket taken from the previous page's view model. The
 * submit button is disabled while the request runs and enabled again on the UI thread. Errors show
 * through DisplayMistake. On success both boxes are cleared, and then the login window shows its
 * success content.
 */
using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Login;

namespace Syrenix.Pages.Login
{
    /// <summary>
    /// 找回密码：设置新密码
    /// </summary>
    public partial class FindNewPasswordPage
    {
        private readonly LoginWindow _loginWindow;
        /// <summary>
        /// The previous step; its view model holds the find ticket.
        /// </summary>
        private readonly FindPasswordPage _findPasswordPage;

        public FindNewPasswordPage(LoginWindow loginWindow, FindPasswordPage findPasswordPage)
        {
            InitializeComponent();
            _loginWindow = loginWindow;
            _findPasswordPage = findPasswordPage;
        }

        private void BtnSubmit_OnClick(object sender, RoutedEventArgs e)
        {
            var password = PbxPassword.Password;
            var confirmPassword = PbxConfirmPassword.Password;
            // Only emptiness is checked here; whether the two entries match is left to
            // FindNewPassword.
            if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(confirmPassword))
            {
                Growl.Error("请输入新密码和确认密码");
                return;
            }
            // If the previous page or its view model is missing, the ticket is null and is still
            // sent.
            var ticket = (_findPasswordPage?.DataContext as FindPasswordViewModel)?.FindTicket;

            BtnSubmit.IsEnabled = false;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.FindNewPassword(ticket, DESUtils.EncryptDES(password), DESUtils.EncryptDES(confirmPassword));
                Dispatcher.Invoke(() =>
                {
                    BtnSubmit.IsEnabled = true;
                    bizVo.DisplayMistake(BrdMistake, TxtBlkMistake);
                    if (!bizVo.Flag)
                    {
                        return;
                    }
                    PbxPassword.Clear();
                    PbxConfirmPassword.Clear();
                    _loginWindow.ChangeFindPasswordSuccessContent();
                });
            });
        }

        private void BtnBack_OnClick(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectFindPasswordPage();
        }
    }
}
