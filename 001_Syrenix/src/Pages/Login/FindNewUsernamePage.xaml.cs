/*
 * The second step of finding an account. A phone number receives an SMS code, and submitting phone
 * and code with the find ticket from FindUsernamePage's view model calls FindNewUsername. Sending
 * uses ValidCodeLoading and a 60-second countdown run by a DispatcherTimer on the UI thread.
 * Errors show in BrdMistake and TxtBlkMistake. On success the login window moves to the success
 * page, and the back button returns to the first step.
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
    /// 找回账号：设置新的手机号账号
    /// </summary>
    public partial class FindNewUsernamePage
    {
        private readonly LoginWindow _loginWindow;
        /// <summary>
        /// The previous step; its view model holds the find ticket.
        /// </summary>
        private readonly FindUsernamePage _findUsernamePage;

        public FindNewUsernamePage(LoginWindow loginWindow, FindUsernamePage findUsernamePage)
        {
            InitializeComponent();
            _loginWindow = loginWindow;
            _findUsernamePage = findUsernamePage;
        }

        private void BtnSendValidCode_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as FindNewUsernameViewModel;
            var phone = viewModel.Phone;
            if (string.IsNullOrWhiteSpace(phone))
            {
                Growl.Error("手机号不能为空");
                return;
            }

            // Both values are set before the request. A failed send clears only ValidCodeLoading,
            // so the count stays at 60.
            viewModel.ValidCodeTimeout = 60;
            viewModel.ValidCodeLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.SendFindNewUsernameCode(phone);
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
                        // Each tick decrements first, so the count runs from 59 down to 0 and the
                        // timer stops on the 60th tick.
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

        private void BtnSubmit_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as FindNewUsernameViewModel;
            var phone = viewModel.Phone;
            var validCode = viewModel.ValidCode;
            if (string.IsNullOrWhiteSpace(phone) || string.IsNullOrWhiteSpace(validCode))
            {
                Growl.Error("请输入手机号和验证码");
                return;
            }
            // A missing previous page or view model gives a null ticket, which is passed on as it
            // is.
            var ticket = (_findUsernamePage?.DataContext as FindUsernameViewModel)?.FindTicket;

            // Marks the request as running. The callback clears it first, whatever the result.
            viewModel.LoginLoading = true;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.FindNewUsername(ticket, phone, validCode);
                Dispatcher.Invoke(() =>
                {
                    viewModel.LoginLoading = false;
                    bizVo.DisplayMistake(BrdMistake, TxtBlkMistake);
                    if (!bizVo.Flag)
                    {
                        return;
                    }
                    _loginWindow.RedirectFindUsernameSuccessPage();
                });
            });
        }

        private void BtnBack_OnClick(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectFindUsernamePage();
        }
    }
}
