/*
 * Drives phone-number registration: the user requests an SMS code, a 60-second countdown blocks
 * repeat requests, and submitting phone plus code registers and passes the returned ticket to the
 * password step. Remote calls run on FutureUtils work items, and every UI or view-model change
 * goes back through Dispatcher.Invoke. The countdown timer is created once and afterwards only
 * rearmed or stopped with Change. The beingValidCode flag ties the flow together: it is set when a
 * send starts and cleared on send failure, at the end of the countdown, or after a successful
 * registration.
 */
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.Login;

namespace Syrenix.Pages.Login
{
    /// <summary>
    /// RegisterUserPage.xaml 的交互逻辑
    /// </summary>
    public partial class RegisterUserPage
    {
        private readonly LoginWindow _loginWindow;
        /// <summary>
        /// Created lazily on the first successful send and reused afterwards; Change(-1, -1) stops
        /// it without disposing it.
        /// </summary>
        private Timer validCodeTimer;
        /// <summary>
        /// Seconds left in the resend countdown; reset to 60 on each successful send and
        /// decremented once per tick.
        /// </summary>
        private int validCodeEffectiveTime = 60;
        /// <summary>
        /// True from the moment a send is requested until the countdown ends or the send fails, so
        /// repeated clicks do not queue a second request.
        /// </summary>
        private bool beingValidCode;

        public RegisterUserPage(LoginWindow loginWindow)
        {
            InitializeComponent();
            _loginWindow = loginWindow;
        }

        /// <summary>
        ///     使用密码登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnPasswordLogin_Click(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectPasswordLoginPage(null);
        }

        /// <summary>
        ///     使用验证码登录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCodeLogin_Click(object sender, RoutedEventArgs e)
        {
            _loginWindow.RedirectCodeLoginPage(null);
        }

        /// <summary>
        ///     注册
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnRegister_Click(object sender, RoutedEventArgs e)
        {
            // Assumes DataContext is a RegisterUserViewModel; phone and code are read here on the
            // UI thread, so the work item uses these captured values.
            var registerUserViewModel = (DataContext as RegisterUserViewModel);

            var phone = registerUserViewModel.Phone;
            var validCode = registerUserViewModel.ValidCode;

            // Only blank input is rejected; this page does no format check.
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

            registerUserViewModel.RegisterLoading = true;
            ClearMistake();

            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.Register(phone, validCode);
                if (bizVo.Flag)
                {
                    Dispatcher.Invoke(() =>
                    {
                        // Stops a running resend countdown so its callback no longer updates the
                        // view model after the redirect, and clears the flags so a later visit can
                        // send again.
                        if (validCodeTimer != null)
                        {
                            validCodeTimer.Change(-1, -1);
                        }
                        beingValidCode = false;
                        registerUserViewModel.ValidCodeLoading = false;
                        registerUserViewModel.RegisterLoading = false;
                        // bizVo.Data, the register ticket, is stored on the shared view model
                        // before the redirect.
                        registerUserViewModel.RegisterTicket = bizVo.Data;
                        _loginWindow.RedirectRegisterPasswordPage(this);
                    });
                }
                else
                {
                    Dispatcher.Invoke(() =>
                    {
                        registerUserViewModel.RegisterLoading = false;
                        DisplayMistake(bizVo);
                    });
                }
            },priority: WorkItemPriority.Normal);
        }

        /// <summary>
        /// On each load the previous code is cleared and the error hidden, while the entered phone
        /// number is kept.
        /// </summary>
        private void RegisterUserPage_Loaded(object sender, RoutedEventArgs e)
        {
            (DataContext as RegisterUserViewModel).ValidCode = null;
            ClearMistake();
        }

        /// <summary>
        ///     发送验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSendCode_Click(object sender, RoutedEventArgs e)
        {
            var registerUserViewModel = (DataContext as RegisterUserViewModel);

            var phone = registerUserViewModel.Phone;

            if (string.IsNullOrWhiteSpace(phone))
            {
                DisplayMistakeText("手机号不能为空");
                return;
            }

            ClearMistake();

            // A click during a countdown or an in-flight send is ignored once the phone check
            // passes.
            if (!beingValidCode)
            {
                //如果未计时中
                beingValidCode = true;

                FutureUtils.QueueWorkItem(() =>
                {
                    var bizVo = GBiz.AuthorityService.SendRegisterCode(phone);

                    if (bizVo.Flag)
                    {
                        // Set before the dispatcher call so the view model and the first tick both
                        // start from 60.
                        validCodeEffectiveTime = 60;
                        Dispatcher.Invoke(() =>
                        {
                            registerUserViewModel.ValidCodeTimeout = validCodeEffectiveTime;
                            registerUserViewModel.ValidCodeLoading = true;

                            // The timer first fires after one second, so starting from 60 the
                            // label reads 59 after one second and 0 after sixty ticks.
                            if (validCodeTimer == null)
                            {
                                validCodeTimer = new Timer(CalcValidCodeTime, null, 1000, 1000);
                            }
                            else
                            {
                                validCodeTimer.Change(1000, 1000);
                            }
                        });
                    }
                    else
                    {
                        Dispatcher.Invoke(() =>
                        {
                            DisplayMistake(bizVo);
                        });
                        // Cleared after the synchronous Dispatcher.Invoke has shown the error, so
                        // the user can retry at once.
                        beingValidCode = false;
                    }
                },priority: WorkItemPriority.Normal);
            }
        }

        /// <summary>
        ///     计算验证码有效时间
        /// </summary>
        /// <param name="state"></param>
        private void CalcValidCodeTime(object state)
        {
            // The timer is paused at the start of every tick and rearmed only at the end, so a
            // slow dispatcher call cannot make ticks overlap and decrement the counter twice.
            validCodeTimer.Change(-1, -1);
            validCodeEffectiveTime--;
            Dispatcher.Invoke(() =>
            {
                (DataContext as RegisterUserViewModel).ValidCodeTimeout = validCodeEffectiveTime;
            });
            // Reaching 0 ends the countdown: the timer stays stopped, sending is allowed again and
            // the view model's loading state is cleared.
            if (validCodeEffectiveTime <= 0)
            {
                validCodeTimer.Change(-1, -1);
                beingValidCode = false;
                Dispatcher.Invoke(() =>
                {
                    (DataContext as RegisterUserViewModel).ValidCodeLoading = false;
                });
            }
            else
            {
                validCodeTimer.Change(1000, 1000);
            }
        }



        #region 错误提示

        public void ClearMistake()
        {
            if (BrdMistake.Visibility != Visibility.Hidden)
            {
                BrdMistake.Visibility = Visibility.Hidden;
            }
            if (!string.IsNullOrWhiteSpace(TxtBlkMistake.Text))
            {
                TxtBlkMistake.Text = string.Empty;
            }
        }

        /// <summary>
        /// Code 8555 goes to UIHelper.HandleRemoteResult instead of the inline border; every other
        /// failure shows its Mistake text inline.
        /// </summary>
        public void DisplayMistake(BizRemoteVo bizRemoteVo)
        {
            //需要单独处理网络异常
            if (bizRemoteVo.Code != 8555)
            {
                BrdMistake.Visibility = Visibility.Visible;
                TxtBlkMistake.Text = bizRemoteVo.Mistake;
                return;
            }
            UIHelper.HandleRemoteResult(bizRemoteVo);
        }

        public void DisplayMistakeText(string mistake)
        {
            BrdMistake.Visibility = Visibility.Visible;
            TxtBlkMistake.Text = mistake;
        }

        #endregion

        #region 手机号或验证码 输入时清除错误提示

        /// <summary>
        /// Any key press in the phone or code box hides the current error.
        /// </summary>
        private void TxtCode_OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            ClearMistake();
        }

        private void TxbUsername_OnPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            ClearMistake();
        }

        #endregion
    }
}
