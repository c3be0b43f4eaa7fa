/*
 * Confirms a phone number with an SMS code when a login calls for device verification, then opens
 * the main page. TopObject holds the page that sent the user here. Its view model, whichever of
 * the three login view models it is, supplies the device-verify ticket, and the back button puts
 * that page back into the login window. Sending and verifying run on work items and return to the
 * UI thread for DisplayMistake and view-model updates.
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
    /// 新设备登录：验证账号的手机号
    /// </summary>
    public partial class NewDeviceVerifyPage
    {
        private readonly LoginWindow _loginWindow;

        /// <summary>
        /// The login page that asked for this step; its view model holds the verify ticket.
        /// </summary>
        public object TopObject { get; set; }

        public NewDeviceVerifyPage(LoginWindow loginWindow)
        {
            InitializeComponent();
            _loginWindow = loginWindow;
        }

        private void BtnSendValidCode_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as NewDeviceVerifyViewModel;
            var phone = viewModel.Phone;
            // The countdown starts at 60 before the request. A failed send leaves it there and
            // only clears ValidCodeLoading.
            viewModel.ValidCodeTimeout = 60;
            viewModel.ValidCodeLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.SendDeviceVerifyValidCode(phone);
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
                        // Decrement before compare: 60 one-second ticks bring it to 0 and stop the
                        // timer.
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

        private void BtnVerify_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as NewDeviceVerifyViewModel;
            var phone = viewModel.Phone;
            var validCode = viewModel.ValidCode;
            if (string.IsNullOrWhiteSpace(validCode))
            {
                Growl.Error("验证码不能为空");
                return;
            }
            // The ticket comes from the first view-model type that matches and has a non-null
            // ticket. If TopObject is not a FrameworkElement, or none match, the ticket stays
            // null.
            var top = (TopObject as FrameworkElement)?.DataContext;
            var ticket = (top as PasswordLoginViewModel)?.DeviceVerifyTicket
                         ?? (top as CodeLoginViewModel)?.DeviceVerifyTicket
                         ?? (top as ScanCodeLoginViewModel)?.DeviceVerifyTicket;

            viewModel.LoginLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.LoginDeviceVerifyCode(ticket, phone, validCode);
                Dispatcher.Invoke(() =>
                {
                    viewModel.LoginLoading = false;
                    bizVo.DisplayMistake(BrdMistake, TxtBlkMistake);
                    if (!bizVo.Flag)
                    {
                        return;
                    }
                    // A successful verification goes straight to the main page; no other login
                    // result is consulted here.
                    _loginWindow.TransferMainPage();
                });
            });
        }

        private void BtnTopBack_OnClick(object sender, RoutedEventArgs e)
        {
            _loginWindow.LoginContentControl.Content = TopObject;
        }
    }
}
