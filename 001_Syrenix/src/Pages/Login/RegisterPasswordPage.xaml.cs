/*
 * Sets the account password during registration. Both entries are DES-encrypted and sent with the
 * register ticket. On success the boxes are cleared and the registration success page opens.
 * TopObject is the page that led here: its view model supplies the ticket, and the back button
 * restores that page in the login window.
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
    /// 注册：设置账号密码
    /// </summary>
    public partial class RegisterPasswordPage
    {
        private readonly LoginWindow _loginWindow;

        /// <summary>
        /// The page that asked for this step; its view model holds the register ticket.
        /// </summary>
        public object TopObject { get; set; }

        public RegisterPasswordPage(LoginWindow loginWindow)
        {
            InitializeComponent();
            _loginWindow = loginWindow;
        }

        private void BtnSubmit_OnClick(object sender, RoutedEventArgs e)
        {
            var password = PbxPassword.Password;
            var confirmPassword = PbxConfirmPassword.Password;
            if (string.IsNullOrEmpty(password) || string.IsNullOrEmpty(confirmPassword))
            {
                Growl.Error("请输入密码和确认密码");
                return;
            }
            // The ticket comes from the first of the register, code-login or password-login view
            // models that matches and has a non-null ticket. Otherwise null is sent.
            var top = (TopObject as FrameworkElement)?.DataContext;
            var ticket = (top as RegisterUserViewModel)?.RegisterTicket
                         ?? (top as CodeLoginViewModel)?.RegisterTicket
                         ?? (top as PasswordLoginViewModel)?.RegisterTicket;

            // Disabled while the request runs, and enabled again on the UI thread before the
            // result is examined, so a failure leaves it usable.
            BtnSubmit.IsEnabled = false;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.RegisterPassword(ticket, DESUtils.EncryptDES(password), DESUtils.EncryptDES(confirmPassword));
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
                    _loginWindow.RedirectRegisterUserSuccessPage();
                });
            });
        }

        private void BtnTopBack_OnClick(object sender, RoutedEventArgs e)
        {
            _loginWindow.LoginContentControl.Content = TopObject;
        }
    }
}
