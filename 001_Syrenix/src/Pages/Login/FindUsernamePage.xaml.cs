/*
 * Code-behind for the page that recovers a forgotten username by phone. It validates the phone and
 * code in a FindUsernameViewModel, calls GBiz.AuthorityService on a worker thread to send a code
 * or to look the account up, and applies each result on the UI thread with Dispatcher.Invoke. A
 * successful send starts a one-second System.Threading.Timer that counts down from 60 into
 * ValidCodeTimeout. A successful lookup stores FindTicket, ends that countdown and asks the
 * LoginWindow for the new-username page. The page also opens one reused NoCodeDialog for users who
 * cannot receive a code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Action = Syrenix.SDK.Future.Action;

namespace Syrenix.Pages.Login
{
    public partial class FindUsernamePage
    {
        private LoginWindow _loginWindow;
        /// <summary>
        /// Created on first use and reused for every later click.
        /// </summary>
        private NoCodeDialog _noCodeDialog;

        private System.Threading.Timer validCodeTimer;
        private bool firstInitialized = false;
        private int validCodeEffectiveTime = 60;
        /// <summary>
        /// Stays true from the click through the whole countdown after a successful send, so clicks
        /// during that time do nothing. It is cleared only by a failed send, by the countdown
        /// reaching zero, or by a successful lookup.
        /// </summary>
        private bool beingValidCode = false;

        public FindUsernamePage(LoginWindow loginWindow)
        {
            InitializeComponent();
            _loginWindow = loginWindow;
        }

        /// <summary>
        /// 密码登录
        /// </summary>
        private void BtnPasswordLogin_Click(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectPasswordLoginPage();
        }

        /// <summary>
        /// 验证码登录
        /// </summary>
        private void BtnCodeLogin_Click(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectCodeLoginPage();
        }

        private void BtnSendValidCode_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must be a FindUsernameViewModel, or the as-cast gives null and the
            // property read throws.
            var findUsernameViewModel = DataContext as Syrenix.ViewModels.Login.FindUsernameViewModel;
            ClearMistake();
            if (string.IsNullOrWhiteSpace(findUsernameViewModel.Phone))
            {
                DisplayMistakeText("手机号不能为空");
                return;
            }

            if (!beingValidCode)
            {
                beingValidCode = true;
                var phone = findUsernameViewModel.Phone;
                SDK.Future.FutureUtils.QueueWorkItem(() =>
                {
                    var bizVo = GBiz.AuthorityService.SendFindUsernameCode(phone);
                    if (!bizVo.Flag)
                    {
                        // On failure the flag is cleared so the user can retry at once, and no
                        // countdown is started.
                        Dispatcher.Invoke(() => { DisplayMistake(bizVo); });
                        beingValidCode = false;
                        return;
                    }

                    Dispatcher.Invoke(() =>
                    {
                        validCodeEffectiveTime = 60;
                        findUsernameViewModel.ValidCodeTimeout = validCodeEffectiveTime;
                        findUsernameViewModel.ValidCodeLoading = true;
                        // The timer is created on the first successful send and re-armed on later
                        // ones, with its first tick 1000 ms away.
                        if (validCodeTimer == null)
                            validCodeTimer = new System.Threading.Timer(CalcValidCodeTime, null, 1000, 1000);
                        else
                            validCodeTimer.Change(1000, 1000);
                    });
                });
            }
        }

        /// <summary>
        ///     找回账号
        /// </summary>
        private void BtnFindUsername_Click(object sender, RoutedEventArgs e)
        {
            var findUsernameViewModel = DataContext as Syrenix.ViewModels.Login.FindUsernameViewModel;

            if (string.IsNullOrWhiteSpace(findUsernameViewModel.Phone))
            {
                DisplayMistakeText("手机号不能为空");
                return;
            }

            if (string.IsNullOrWhiteSpace(findUsernameViewModel.Code))
            {
                DisplayMistakeText("验证码不能为空");
                return;
            }

            // The local named username holds the phone value. Both values are copied before
            // queuing, so later edits to the view model do not reach the worker.
            var username = findUsernameViewModel.Phone;
            var validCode = findUsernameViewModel.Code;
            findUsernameViewModel.LoginLoading = true;
            SDK.Future.FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.FindUsername(username, validCode);
                // LoginLoading is lowered on the UI thread before the outcome is checked, so it is
                // cleared on both success and failure.
                Dispatcher.Invoke(() => findUsernameViewModel.LoginLoading = false);
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => { DisplayMistake(bizVo); });
                    return;
                }

                Dispatcher.Invoke(() =>
                {
                    findUsernameViewModel.LoginLoading = false;
                    findUsernameViewModel.FindTicket = bizVo.Data;
                    // Zeroing the counter, pausing the timer and clearing beingValidCode lets a
                    // later visit send a new code right away.
                    if (validCodeTimer != null)
                    {
                        validCodeEffectiveTime = 0;
                        validCodeTimer.Change(-1, -1);
                        beingValidCode = false;
                        findUsernameViewModel.ValidCodeLoading = false;
                    }

                    _loginWindow.RedirectFindNewUsernamePage();
                });
            });
        }


        /// <summary>
        /// Thread-pool timer callback that pauses the timer, decrements and publishes the count,
        /// then stops at zero or re-arms. Example: from 60, the sixtieth tick shows 0, clears
        /// beingValidCode and ValidCodeLoading, and leaves the timer paused.
        /// </summary>
        private void CalcValidCodeTime(object state)
        {
            validCodeTimer.Change(-1, -1);
            validCodeEffectiveTime--;
            Dispatcher.Invoke(() =>
            {
                var findUsernameViewModel = DataContext as Syrenix.ViewModels.Login.FindUsernameViewModel;
                findUsernameViewModel.ValidCodeTimeout = validCodeEffectiveTime;
            });

            if (validCodeEffectiveTime <= 0)
            {
                validCodeTimer.Change(-1, -1);
                beingValidCode = false;
                Dispatcher.Invoke(() =>
                {
                    var findUsernameViewModel = DataContext as Syrenix.ViewModels.Login.FindUsernameViewModel;
                    findUsernameViewModel.ValidCodeLoading = false;
                });
                return;
            }

            validCodeTimer.Change(1000, 1000);
        }



        private void FindUsernamePage_OnLoaded(object sender, RoutedEventArgs e)
        {
            var findUsernameViewModel = DataContext as Syrenix.ViewModels.Login.FindUsernameViewModel;
            // Both inputs are emptied on every load so a revisit starts blank.
            findUsernameViewModel.Phone = null;
            findUsernameViewModel.Code = null;

            if (!firstInitialized)
            {
                firstInitialized = true;
            }

            ClearMistake();
        }

        /// <summary>
        /// 清空错误信息
        /// </summary>
        public void ClearMistake()
        {
            if (BrdMistake.Visibility != Visibility.Hidden)
                BrdMistake.Visibility = Visibility.Hidden;
            if (!string.IsNullOrWhiteSpace(TxtBlkMistake.Text))
                TxtBlkMistake.Text = string.Empty;
        }

        public void DisplayMistake(BizRemoteVo bizRemoteVo)
        {
            // Code 8555 goes to UIHelper.HandleRemoteResult; every other code shows its Mistake
            // text inline.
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

        private void TxtCode_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            ClearMistake();
        }

        private void TxbUsername_OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            ClearMistake();
        }

        private void BtnCantCode_OnClick(object sender, RoutedEventArgs e)
        {
            if (_noCodeDialog == null)
            {
                _noCodeDialog = new NoCodeDialog();
            }

            // Shown in the dialog host named LoginDialogHost.
            DialogHost.Show("LoginDialogHost", _noCodeDialog);
        }
    }
}
