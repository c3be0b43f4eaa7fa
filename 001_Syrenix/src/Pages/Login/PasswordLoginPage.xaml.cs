/*
 * Signs in with an account name and password. The constructor pre-fills the name from the first
 * remembered account and ticks RememberName. On login, the DES-encrypted password goes to the
 * authority service on a work item. A successful login then remembers or forgets the name on that
 * worker thread before the result reaches the UI thread. The result's tickets are kept on the view
 * model, and LoginWindow.RedirectLoginResult picks the next page. LoginWindow must be set before
 * any button is clicked.
 */
using System.Linq;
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
    /// 账号密码登录
    /// </summary>
    public partial class PasswordLoginPage
    {
        public LoginWindow LoginWindow { get; set; }

        public PasswordLoginPage()
        {
            InitializeComponent();
            // The remembered name fills the field once; LoginWindow may set another afterwards.
            var remembered = GBiz.AuthorityService.GetRememberAccounts().FirstOrDefault();
            if (remembered != null)
            {
                var viewModel = DataContext as PasswordLoginViewModel;
                viewModel.Username = remembered.AccountName;
                viewModel.RememberName = true;
            }
        }

        private void BtnLogin_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as PasswordLoginViewModel;
            var username = viewModel.Username;
            var password = PbxPassword.Password;
            // Read here on the UI thread, so the worker uses the checkbox state at the moment of
            // the click.
            var remember = viewModel.RememberName;
            // The name must hold more than white space, while any non-empty password, even one of
            // spaces, passes.
            if (string.IsNullOrWhiteSpace(username) || string.IsNullOrEmpty(password))
            {
                Growl.Error("请输入账号和密码");
                return;
            }

            viewModel.LoginLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.Login(username, DESUtils.EncryptDES(password));
                // The stored names change only after a successful login; a failed login leaves
                // them as they were.
                if (bizVo.Flag)
                {
                    if (remember)
                    {
                        GBiz.AuthorityService.RememberAccount(username);
                    }
                    else
                    {
                        GBiz.AuthorityService.RemoveRememberAccount(username);
                    }
                }
                Dispatcher.Invoke(() =>
                {
                    // Cleared before the error check, so the button is usable again after a
                    // failure.
                    viewModel.LoginLoading = false;
                    bizVo.DisplayMistake(BrdMistake, TxtBlkMistake);
                    if (!bizVo.Flag)
                    {
                        return;
                    }
                    // The next page reads the tickets of a further step from this view model.
                    viewModel.DeviceVerifyTicket = bizVo.Data.DeviceVerifyTicket;
                    viewModel.RegisterTicket = bizVo.Data.RegisterTicket;
                    LoginWindow.RedirectLoginResult(bizVo.Data);
                });
            });
        }

        private void BtnCodeLogin_OnClick(object sender, RoutedEventArgs e)
        {
            LoginWindow.RedirectCodeLoginPage();
        }

        private void BtnScanCodeLogin_OnClick(object sender, RoutedEventArgs e)
        {
            LoginWindow.RedirectScanCodeLoginPage();
        }

        private void BtnRegister_OnClick(object sender, RoutedEventArgs e)
        {
            LoginWindow.RedirectRegisterPage(true);
        }

        private void BtnFindPassword_OnClick(object sender, RoutedEventArgs e)
        {
            LoginWindow.RedirectFindPasswordPage(true);
        }

        private void BtnFindUsername_OnClick(object sender, RoutedEventArgs e)
        {
            LoginWindow.RedirectFindUsernamePage(true);
        }
    }
}
