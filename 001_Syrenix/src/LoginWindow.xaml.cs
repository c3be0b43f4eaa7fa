/*
 * Hosts every login-related screen in one content control and swaps between them. Each
 * page-showing method builds its page on first use, caches it in a field and reuses that instance
 * afterwards, so a page's view model keeps what was typed until a clean flag or an argument
 * overwrites it. Every switch is skipped when a page of the target type is already shown. The
 * scan-code, register-password and new-device pages are told which content they replaced, and
 * RedirectLoginResult picks among them from a login reply before handing over to MainWindow.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Syrenix.Biz.Model.Vo;
using Syrenix.Pages.Login;
using Syrenix.ViewModels.Login;
using System.ComponentModel;
using Syrenix.Support;

namespace Syrenix
{
    /// <summary>
    /// LoginWindow.xaml 的交互逻辑
    /// </summary>
    public partial class LoginWindow : Window
    {
        /// <summary>
        /// Each page field is filled by its matching method on first use and kept for the window's
        /// lifetime; null means that page has not been shown yet.
        /// </summary>
        private PasswordLoginPage _passwordLoginPage;
        private CodeLoginPage _codeLoginPage;

        #region user

        private FindPasswordPage _findPasswordPage;
        private FindNewPasswordPage _findNewPasswordPage;
        private FindUsernamePage _findUsernamePage;
        private FindNewUsernamePage _findNewUsernamePage;
        private FindUsernameSuccessPage _findUsernameSuccessPage;
        private RegisterUserPage _registerUserPage;
        private RegisterUserSuccessPage _registerUserSuccessPage;
        private FindPasswordSuccessPage _findPasswordSuccessPage;
        #endregion

        /// <summary>
        /// When shown, these three pages are given the content they replaced as TopObject.
        /// </summary>
        private ScanCodeLoginPage _scanCodeLoginPage;
        private RegisterPasswordPage _registerPasswordPage;
        private NewDeviceVerifyPage _newDeviceVerifyPage;

        public LoginWindow()
        {
            InitializeComponent();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // OnSourceInitialized runs once the native window handle exists and before Loaded, so
            // this registration is in place before Window_Loaded shows the first page.
            UI.CurrentForm = this;
            UI.LoginForm = this;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Falls back to the password page only when nothing was placed in the content control
            // before the window loaded, so a caller that redirected earlier keeps its page.
            if (LoginContentControl.Content == null)
            {
                RedirectPasswordLoginPage();
            }
        }

        private void LoginWindow_OnClosing(object sender, CancelEventArgs e)
        {
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left mouse button to be down, which this handler's event
            // ensures; the window then follows the mouse until the button is released.
            DragMove();
        }

        public void RedirectPasswordLoginPage(string username = null)
        {
            // Returns before touching the view model, so a username passed while this page is
            // already shown is ignored.
            if (LoginContentControl.Content is PasswordLoginPage)
            {
                return;
            }

            if (_passwordLoginPage == null)
            {
                _passwordLoginPage = new PasswordLoginPage { LoginWindow = this };
            }

            var viewModel = _passwordLoginPage.DataContext as PasswordLoginViewModel;
            // A null or blank username leaves the value kept in the cached view model; for example
            // "  " keeps whatever was typed on the last visit.
            if (!string.IsNullOrWhiteSpace(username))
            {
                viewModel.Username = username;
            }
            LoginContentControl.Content = _passwordLoginPage;
        }

        public void RedirectCodeLoginPage(string phone = null)
        {
            if (LoginContentControl.Content is CodeLoginPage)
            {
                return;
            }

            if (_codeLoginPage == null)
            {
                _codeLoginPage = new CodeLoginPage(this);
            }
            var viewModel = _codeLoginPage.DataContext as CodeLoginViewModel;
            // As with the username, only a non-blank phone replaces the one kept from a previous
            // visit.
            if (!string.IsNullOrWhiteSpace(phone))
            {
                viewModel.Phone = phone;
            }
            LoginContentControl.Content = _codeLoginPage;
        }

        public void RedirectFindPasswordPage(bool clean = false)
        {
            if (LoginContentControl.Content is FindPasswordPage)
            {
                return;
            }

            if (_findPasswordPage == null)
            {
                _findPasswordPage = new FindPasswordPage(this);
            }

            // clean wipes the phone and code kept from an earlier visit; without it, a return to
            // this page shows them again.
            if (clean)
            {
                var vm = _findPasswordPage.DataContext as FindPasswordViewModel;
                vm.Phone = null;
                vm.ValidCode = null;
            }
            LoginContentControl.Content = _findPasswordPage;
        }

        public void RedirectFindNewPasswordPage()
        {
            if (LoginContentControl.Content is FindNewPasswordPage)
            {
                return;
            }

            if (_findNewPasswordPage == null)
            {
                // The find-password page is passed only at construction, so this page keeps
                // whichever instance existed on its first call, even if it is shown again later.
                _findNewPasswordPage = new FindNewPasswordPage(this, _findPasswordPage);
            }
            LoginContentControl.Content = _findNewPasswordPage;
        }

        public void RedirectFindUsernamePage(bool clean = false)
        {
            if (LoginContentControl.Content is FindUsernamePage)
            {
                return;
            }

            if (_findUsernamePage == null)
            {
                _findUsernamePage = new FindUsernamePage(this);
            }

            if (clean)
            {
                var vm = _findUsernamePage.DataContext as FindUsernameViewModel;
                vm.Phone = null;
                vm.Code = null;
            }
            LoginContentControl.Content = _findUsernamePage;
        }

        public void RedirectFindNewUsernamePage()
        {
            if (LoginContentControl.Content is FindNewUsernamePage)
            {
                return;
            }

            if (_findNewUsernamePage == null)
            {
                // Same as the password flow: the find-username instance is bound once, when this
                // page is first built.
                _findNewUsernamePage = new FindNewUsernamePage(this, _findUsernamePage);
            }
            LoginContentControl.Content = _findNewUsernamePage;
        }

        public void RedirectFindUsernameSuccessPage()
        {
            if (LoginContentControl.Content is FindUsernameSuccessPage)
            {
                return;
            }

            if (_findUsernameSuccessPage == null)
            {
                _findUsernameSuccessPage = new FindUsernameSuccessPage(this);
            }
            LoginContentControl.Content = _findUsernameSuccessPage;
        }

        public void RedirectRegisterPage(bool clean = false)
        {
            if (LoginContentControl.Content is RegisterUserPage)
            {
                return;
            }

            if (_registerUserPage == null)
            {
                _registerUserPage = new RegisterUserPage(this);
            }

            if (clean)
            {
                var vm = _registerUserPage.DataContext as RegisterUserViewModel;
                vm.Phone = null;
                vm.ValidCode = null;
            }
            LoginContentControl.Content = _registerUserPage;
        }

        public void RedirectRegisterUserSuccessPage()
        {
            if (LoginContentControl.Content is RegisterUserSuccessPage)
            {
                return;
            }

            if (_registerUserSuccessPage == null)
            {
                _registerUserSuccessPage = new RegisterUserSuccessPage(this);
            }

            LoginContentControl.Content = _registerUserSuccessPage;
        }

        public void ChangeFindPasswordSuccessContent()
        {
            if (LoginContentControl.Content is FindPasswordSuccessPage)
            {
                return;
            }

            if (_findPasswordSuccessPage == null)
            {
                _findPasswordSuccessPage = new FindPasswordSuccessPage(this);
            }

            LoginContentControl.Content = _findPasswordSuccessPage;
        }

        public void RedirectScanCodeLoginPage()
        {
            if (LoginContentControl.Content is ScanCodeLoginPage)
            {
                return;
            }

            if (_scanCodeLoginPage == null)
            {
                _scanCodeLoginPage = new ScanCodeLoginPage(this);
            }
            // TopObject must be read before Content is replaced; assigning Content first would
            // record this page itself. When the page is already shown, the early return leaves the
            // earlier TopObject in place.
            _scanCodeLoginPage.TopObject = LoginContentControl.Content;
            LoginContentControl.Content = _scanCodeLoginPage;
        }

        public void RedirectRegisterPasswordPage(object topObject)
        {
            if (LoginContentControl.Content is RegisterPasswordPage)
            {
                return;
            }

            if (_registerPasswordPage == null)
            {
                _registerPasswordPage = new RegisterPasswordPage(this);
            }

            // Same order as in RedirectScanCodeLoginPage: capture the page being shown, then swap.
            _registerPasswordPage.TopObject = LoginContentControl.Content;
            LoginContentControl.Content = _registerPasswordPage;
        }

        public void RedirectNewDeviceVerifyPage(string phone)
        {
            if (LoginContentControl.Content is NewDeviceVerifyPage)
            {
                return;
            }

            if (_newDeviceVerifyPage == null)
            {
                _newDeviceVerifyPage = new NewDeviceVerifyPage(this);
            }
            (_newDeviceVerifyPage.DataContext as NewDeviceVerifyViewModel).Phone = phone;

            // Unlike the login pages, the phone above is assigned on every call, null included.
            // The replaced content is then captured before the swap.
            _newDeviceVerifyPage.TopObject = LoginContentControl.Content;
            LoginContentControl.Content = _newDeviceVerifyPage;
        }

        /// <summary>
        /// Goes to the step a login reply asks for, else to the main window. The page shown keeps
        /// the reply's tickets in its view model, where the next page reads them.
        /// </summary>
        public void RedirectLoginResult(LoginResultVo result)
        {
            // Flags are checked in a fixed order and only the value 1 counts. For example, a reply
            // with NeedRegister = 1 and NeedDeviceVerify = 1 goes to the register-password page,
            // and one with every flag at 0 or 2 goes to the main window.
            if (result.NeedRegister == 1)
            {
                RedirectRegisterPasswordPage(LoginContentControl.Content);
            }
            else if (result.NeedDeviceVerify == 1)
            {
                RedirectNewDeviceVerifyPage(result.DeviceVerifyPhone);
            }
            else if (result.NeedScanLogin == 1)
            {
                RedirectScanCodeLoginPage();
            }
            else
            {
                TransferMainPage();
            }
        }

        public void TransferMainPage()
        {
            MainWindow mainForm = new MainWindow();
            // MainWindow is reassigned before this window closes, so closing the login window no
            // longer closes the application's main window, and the new window is already visible
            // when Close runs.
            Application.Current.MainWindow = mainForm;
            mainForm.Show();
            Close();
        }

        private void BtnLoginClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
