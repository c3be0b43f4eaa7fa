/*
 * Signs in with a phone number and an SMS code. Sending a code and logging in each check the view
 * model's fields, call the authority service on a work item, and return to the UI thread, where
 * DisplayMistake shows any error. A sent code starts a one-second DispatcherTimer that counts
 * ValidCodeTimeout down. A successful login stores the device-verify and register tickets on this
 * view model before LoginWindow.RedirectLoginResult picks the next page. The other buttons only
 * switch pages through the login window.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Login;

namespace Syrenix.Pages.Login
{
    /// <summary>
    /// 手机验证码登录；未注册的手机号转到设置密码
    /// </summary>
    public partial class CodeLoginPage
    {
        private readonly LoginWindow _loginWindow;

        public CodeLoginPage(LoginWindow loginWindow)
        {
            InitializeComponent();
            _loginWindow = loginWindow;
        }

        private void BtnSendValidCode_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as CodeLoginViewModel;
            var phone = viewModel.Phone;
            if (string.IsNullOrWhiteSpace(phone))
            {
                Growl.Error("手机号不能为空");
                return;
            }

            // The button stays disabled from the send until the 60-second countdown ends.
            viewModel.ValidCodeTimeout = 60;
            // A failed send clears ValidCodeLoading at once and leaves the count at 60 for the
            // next try.
            viewModel.ValidCodeLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.SendLoginValidCode(phone);
                Dispatcher.Invoke(() =>
                {
                    bizVo.DisplayMistake(BrdMistake, TxtBlkMistake);
                    if (!bizVo.Flag)
                    {
                        viewModel.ValidCodeLoading = false;
                        return;
                    }
                    var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
                    timer.Tick += (s, args) =>
                    {
                        // Decrement comes before the test, so from 60 the ticks give 59, 58 … 0.
                        // The timer stops on the 60th tick, about a minute after the send.
                        if (--viewModel.ValidCodeTimeout <= 0)
                        {
                            timer.Stop();
                            viewModel.ValidCodeLoading = false;
                        }
                    };
                    timer.Start();
                });
            });
        }

        private void BtnLogin_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as CodeLoginViewModel;
            var phone = viewModel.Phone;
            var validCode = viewModel.ValidCode;
            if (string.IsNullOrWhiteSpace(phone) || string.IsNullOrWhiteSpace(validCode))
            {
                Growl.Error("请输入手机号和验证码");
                return;
            }

            viewModel.LoginLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.LoginByCode(phone, validCode);
                Dispatcher.Invoke(() =>
                {
                    // Cleared before the result is checked, so a failed login leaves the form
                    // usable.
                    viewModel.LoginLoading = false;
                    bizVo.DisplayMistake(BrdMistake, TxtBlkMistake);
                    if (!bizVo.Flag)
                    {
                        return;
                    }
                    // NewDeviceVerifyPage and RegisterPasswordPage read these tickets from this
                    // view model through their TopObject.
                    viewModel.DeviceVerifyTicket = bizVo.Data.DeviceVerifyTicket;
                    viewModel.RegisterTicket = bizVo.Data.RegisterTicket;
                    _loginWindow.RedirectLoginResult(bizVo.Data);
                });
            });
        }

        private void BtnPasswordLogin_OnClick(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectPasswordLoginPage();
        }

        private void BtnScanCodeLogin_OnClick(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectScanCodeLoginPage();
        }

        private void BtnRegister_OnClick(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectRegisterPage(true);
        }
    }
}
