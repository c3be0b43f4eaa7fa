/*
 * Code-behind for the page where a user resets a forgotten password. It checks the phone number
 * and verification code held in a FindPasswordViewModel, then asks GBiz.AuthorityService on a
 * worker thread either to send a code or to verify one, and applies every result on the UI thread
 * with Dispatcher.Invoke. A successful send starts a System.Threading.Timer that counts
 * validCodeEffectiveTime down once a second into ValidCodeTimeout. A successful check stores the
 * returned ticket in FindTicket, stops that countdown and asks the LoginWindow for the
 * new-password page. Errors appear in the BrdMistake border and TxtBlkMistake text, and a key
 * press in either input clears them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Inject.Annotation;
using Action = Syrenix.SDK.Future.Action;

namespace Syrenix.Pages.Login
{
    /// <summary>
    /// FindPasswordPage.xaml 的交互逻辑
    /// </summary>
    [InjectControl]
    public partial class FindPasswordPage
    {
        private readonly LoginWindow _loginWindow;
        private System.Threading.Timer validCodeTimer;
        private bool firstInitialized = false;
        private int validCodeEffectiveTime = 60;
        /// <summary>
        /// Guards against queuing a second send while one is still in flight.
        /// </summary>
        private bool beingValidCode = false;

        public FindPasswordPage(LoginWindow loginWindow)
        {
            InitializeComponent();
            _loginWindow = loginWindow;
        }

        /// <summary>
        ///     登录/账号登录/密码登录
        /// </summary>
        private void BtnPasswordLogin_Click(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectPasswordLoginPage();
        }

        /// <summary>
        ///     验证码登录按钮
        ///     登录/账号登录/验证码登录
        /// </summary>
        private void BtnCodeLogin_Click(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectCodeLoginPage();
        }

        private void BtnFindPassword_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must be a FindPasswordViewModel; otherwise the as-cast gives null and
            // the next line throws.
            var findPasswordViewModel = DataContext as Syrenix.ViewModels.Login.FindPasswordViewModel;

            var phone = findPasswordViewModel.Phone;
            var validCode = findPasswordViewModel.ValidCode;
            if (string.IsNullOrWhiteSpace(phone))
            {
                DisplayMistakeText("手机号不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(validCode))
            {
                DisplayMistakeText("验证码不能为空");
                return;
            }

            findPasswordViewModel.LoginLoading = true;
            SDK.Future.FutureUtils.QueueWorkItem(() =>
            {
                // Runs on a worker thread, which is why phone and code were copied to locals first
                // and every UI update below goes through Dispatcher.Invoke.
                var bizVo = GBiz.AuthorityService.FindPassword(phone, validCode);
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        findPasswordViewModel.LoginLoading = false;
                        DisplayMistake(bizVo);
                    });
                    return;
                }

                Dispatcher.Invoke(() =>
                {
                    // Resetting the counter, clearing ValidCodeLoading and pausing the timer means
                    // a later visit to this page starts with no countdown running.
                    validCodeEffectiveTime = 60;
                    findPasswordViewModel.ValidCodeLoading = false;
                    findPasswordViewModel.LoginLoading = false;
                    findPasswordViewModel.FindTicket = bizVo.Data;
                    if (validCodeTimer != null)
                        validCodeTimer.Change(-1, -1);
                    _loginWindow.RedirectFindNewPasswordPage();
                });
            });
        }

        private void BtnSendValidCode_OnClick(object sender, RoutedEventArgs e)
        {
            var findPasswordViewModel = DataContext as Syrenix.ViewModels.Login.FindPasswordViewModel;
            ClearMistake();
            if (string.IsNullOrWhiteSpace(findPasswordViewModel.Phone))
            {
                DisplayMistakeText("手机号不能为空");
                return;
            }

            if (!beingValidCode)
            {
                beingValidCode = true;
                var phone = findPasswordViewModel.Phone;
                SDK.Future.FutureUtils.QueueWorkItem(() =>
                {
                    // beingValidCode is cleared before the outcome is checked, so it covers only
                    // the request itself and not the countdown that follows.
                    var bizVo = GBiz.AuthorityService.SendEditPasswordCode(phone);
                    beingValidCode = false;
                    if (!bizVo.Flag)
                    {
                        Dispatcher.Invoke(() => { DisplayMistake(bizVo); });
                        return;
                    }

                    Dispatcher.Invoke(() =>
                    {
                        validCodeEffectiveTime = 60;
                        findPasswordViewModel.ValidCodeTimeout = validCodeEffectiveTime;
                        findPasswordViewModel.ValidCodeLoading = true;
                        // The timer is created on the first successful send and only re-armed on
                        // later ones, with its first tick 1000 ms away.
                        if (validCodeTimer == null)
                            validCodeTimer = new System.Threading.Timer(CalcCodeLostTime, null, 1000, 1000);
                        else
                            validCodeTimer.Change(1000, 1000);
                    });
                });
            }
        }

        /// <summary>
        /// Timer callback on a thread-pool thread. It pauses the timer first so a slow tick cannot
        /// overlap the next one, decrements the counter and publishes it to ValidCodeTimeout, then
        /// either stops at zero or re-arms for another second. Example: starting from 60, the
        /// sixtieth tick sets ValidCodeTimeout to 0, clears beingValidCode and ValidCodeLoading,
        /// and leaves the timer paused.
        /// </summary>
        private void CalcCodeLostTime(object state)
        {
            validCodeTimer.Change(-1, -1);
            validCodeEffectiveTime--;
            Dispatcher.Invoke(() =>
            {
                var findPasswordViewModel = DataContext as Syrenix.ViewModels.Login.FindPasswordViewModel;
                findPasswordViewModel.ValidCodeTimeout = validCodeEffectiveTime;
            });

            if (validCodeEffectiveTime <= 0)
            {
                validCodeTimer.Change(-1, -1);
                beingValidCode = false;
                Dispatcher.Invoke(() =>
                {
                    var findPasswordViewModel = DataContext as Syrenix.ViewModels.Login.FindPasswordViewModel;
                    findPasswordViewModel.ValidCodeLoading = false;
                });
                return;
            }

            validCodeTimer.Change(1000, 1000);
        }

        #region 相关Display和Clear

        private void FindPasswordParts_Loaded(object sender, RoutedEventArgs e)
        {
            var findPasswordViewModel = DataContext as Syrenix.ViewModels.Login.FindPasswordViewModel;
            // Only the code is emptied on each load; the phone number is kept.
            findPasswordViewModel.ValidCode = null;
            if (!firstInitialized)
            {
                firstInitialized = true;
            }

            ClearMistake();
        }

        /// <summary>
        /// Writes only when the state differs, so calling this on every key press costs little when
        /// no error is shown.
        /// </summary>
        public void ClearMistake()
        {
            if (BrdMistake.Visibility != Visibility.Hidden)
                BrdMistake.Visibility = Visibility.Hidden;
            if (!string.IsNullOrWhiteSpace(TxtBlkMistake.Text))
                TxtBlkMistake.Text = string.Empty;
        }

        /// <summary>
        /// Code 8555 is handed to UIHelper.HandleRemoteResult; any other code shows its Mistake
        /// text in the error border.
        /// </summary>
        public void DisplayMistake(BizRemoteVo bizRemoteVo)
        {
            if (bizRemoteVo.Code != 8555)
            {
                BrdMistake.Visibility = Visibility.Visible;
                TxtBlkMistake.Text = bizRemoteVo.Mistake;
            }
            else
            {
                Support.UIHelper.HandleRemoteResult(bizRemoteVo);
            }
        }

        public void DisplayMistakeText(string mistake)
        {
            BrdMistake.Visibility = Visibility.Visible;
            TxtBlkMistake.Text = mistake;
        }

        /// <summary>
        /// Any key in the code or phone box hides the current error.
        /// </summary>
        private void TxtCode_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            ClearMistake();
        }

        private void TxtPhone_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            ClearMistake();
        }

        #endregion
    }
}
