/*
 * Runs QR-code login with two timers. refreshCodeTimer fetches a login ticket at once and then
 * every five seconds, draws it as a 240×240 QR image and rearms checkLoginTimer, which polls the
 * server once per second for that ticket's status. Once the code is scanned, refreshing is
 * disposed so the shown code stays put. An expired code disposes polling and restarts refreshing.
 * Success leads to device verification or the main page. TopObject sets the header title and back
 * target, and unloading disposes both timers.
 */
using System.Windows;
using System.Windows.Controls;
using System.Threading;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.Login;

namespace Syrenix.Pages.Login
{
    /// <summary>
    /// ScanCodeLoginPage.xaml 的交互逻辑
    /// </summary>
    public partial class ScanCodeLoginPage
    {
        private LoginWindow _loginWindow;
        /// <summary>
        /// Read on load and on Back; only PasswordLoginPage and CodeLoginPage are recognised, and
        /// any other value leaves the title unchanged and makes Back do nothing.
        /// </summary>
        private object _topObject;
        private Timer checkLoginTimer;
        private Timer refreshCodeTimer;
        /// <summary>
        /// Latest ticket from ScanLoginCode; written by refresh work items and read by the check
        /// callback, with each refresh replacing the previous one.
        /// </summary>
        private string ticket;
        public object TopObject
        {
            get
            {
                return _topObject;
            }
            set
            {
                _topObject = value;
            }
        }
        public ScanCodeLoginPage(LoginWindow loginWindow)
        {
            InitializeComponent();
            _loginWindow = loginWindow;
        }

        private void BtnTopBack_Click(object sender, RoutedEventArgs e)
        {
            //回到父页面
            if (_topObject is PasswordLoginPage)
            {
                _loginWindow.RedirectPasswordLoginPage(null);
            }
            else if (_topObject is CodeLoginPage)
            {
                _loginWindow.RedirectCodeLoginPage(null);
            }
        }

        private void ScanCodeLoginPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            var scanCodeLoginViewModel = DataContext as ScanCodeLoginViewModel;
            if (_topObject is PasswordLoginPage)
            {
                scanCodeLoginViewModel.TopName = "密码登录";
            }
            else if(_topObject is CodeLoginPage)
            {
                scanCodeLoginViewModel.TopName = "验证码登录";
            }

            StartRefreshLoginCode();
        }

        /// <summary>
        /// 开始刷新登录码
        /// </summary>
        public void StartRefreshLoginCode()
        {
            if (refreshCodeTimer == null)
            {
                // Due time 0 runs the first refresh at once; later refreshes follow every 5000 ms
                // until the code is scanned or the page unloads.
                refreshCodeTimer = new Timer(RefreshLoginCode, null, 0, 5000);
            }
            else
            {
                refreshCodeTimer.Change(0, 5000);
            }
            //清除错误提示
            ClearMistake();
            TxtMsg.Text = "";
            TblTxtDesc.Text = "打开易农无忧APP，扫一扫登录";
        }

        /// <summary>
        /// 刷新登录码
        /// </summary>
        /// <param name="state"></param>
        private void RefreshLoginCode(object state)
        {
            RefreshData();
        }

        public void RefreshData()
        {
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.AuthorityService.ScanLoginCode();

                if (bizVo.Flag)
                {
                    ticket = bizVo.Data;
                    Dispatcher.Invoke(() =>
                    {
                        ImgQrCode.Source =  ZxingUtils.GenerateQRCodeImageSource(ticket, 240, 240);
                    });

                    // Every successful refresh rearms one-second polling, creating the timer on
                    // the first refresh or after an expired code.
                    if (checkLoginTimer == null)
                    {
                        checkLoginTimer = new Timer(LoginByCode, null, 1000, 1000);
                    }
                    else
                    {
                        checkLoginTimer.Change(1000, 1000);
                    }
                }
                else
                {
                    Dispatcher.Invoke(() =>
                    {
                        DisplayMistake(bizVo);
                    });

                    // A failed refresh stops polling, while the refresh timer keeps running and
                    // tries again five seconds later.
                    if (checkLoginTimer != null)
                    {
                        checkLoginTimer.Change(-1, -1);
                    }
                }
            },priority: WorkItemPriority.Normal);
        }

        private void LoginByCode(object state)
        {
            // Before the first ticket arrives, the tick returns without stopping the timer, so
            // polling simply waits.
            if (string.IsNullOrWhiteSpace(ticket))
            {
                return;
            }

            // Polling is paused while the blocking LoginByScan call runs; only statuses 0 and 2
            // rearm it, so success, expiry, other statuses and a failed call all end this timer's
            // polling.
            checkLoginTimer.Change(-1, -1);

            var bizVo = GBiz.AuthorityService.LoginByScan(ticket);
            if (bizVo.Flag)
            {
                var loginResult = bizVo.Data;
                //登录成功
                if (loginResult.ScanLoginStatus == 1)
                {
                    // NeedDeviceVerify == 1 stores the verify ticket and phone on the view model
                    // before redirecting to the device verification page.
                    if (loginResult.NeedDeviceVerify == 1)
                    {
                        //进入验证设备-手机验证页面
                        Dispatcher.Invoke(() =>
                        {
                            var vm = DataContext as ScanCodeLoginViewModel;
                            vm.LoginLoading = false;

                            vm.DeviceVerifyTicket = loginResult.DeviceVerifyTicket;
                            vm.DeviceVerifyPhone = loginResult.DeviceVerifyPhone;

                            _loginWindow.RedirectNewDeviceVerifyPage(loginResult.DeviceVerifyPhone);
                        });
                    }
                    else
                    {
                        Dispatcher.Invoke(() =>
                        {
                            (DataContext as ScanCodeLoginViewModel).LoginLoading = false;
                            _loginWindow.TransferMainPage();
                        });
                    }

                }
                //扫码成功，待确认
                else if (loginResult.ScanLoginStatus == 2)
                {
                    Dispatcher.Invoke(() =>
                    {
                        // Checked so the message is set once per code; StartRefreshLoginCode
                        // empties TxtMsg, which lets the message show again for a later code.
                        if (string.IsNullOrEmpty(TxtMsg.Text))
                        {
                            TxtMsg.Text = "扫码成功";
                            TblTxtDesc.Text = "需在手机上完成登录";
                        }
                    });

                    // The refresh timer is disposed so no new ticket replaces the one that was
                    // just scanned.
                    if (refreshCodeTimer != null)
                    {
                        refreshCodeTimer.Change(-1, -1);
                        refreshCodeTimer.Dispose();
                        refreshCodeTimer = null;
                    }
                    checkLoginTimer?.Change(1000, 1000);
                }
                else if (loginResult.ScanLoginStatus == 3)
                {
                    //登录码失效
                    if (checkLoginTimer != null)
                    {
                        // Disposed and nulled so the next successful RefreshData creates a fresh
                        // check timer.
                        checkLoginTimer.Change(-1, -1);
                        checkLoginTimer.Dispose();
                        checkLoginTimer = null;
                    }
                    Dispatcher.Invoke(() =>
                    {
                        // Runs on the UI thread because it also resets the message texts; the
                        // refresh timer restarts with due time 0, so a new code is fetched at
                        // once.
                        StartRefreshLoginCode();
                    });
                }
                else if (loginResult.ScanLoginStatus == 0)
                {
                    //未扫码
                    checkLoginTimer?.Change(1000, 1000);
                }
            }
            else
            {
                // A failed LoginByScan clears the scan message and shows the error; polling stays
                // stopped, but a refresh timer that still exists keeps fetching codes, and each
                // successful fetch rearms polling.
                Dispatcher.Invoke(() =>
                {
                    (DataContext as ScanCodeLoginViewModel).LoginLoading = false;
                    TxtMsg.Text = "";
                    DisplayMistake(bizVo);
                });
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

        #endregion

        /// <summary>
        /// Both timers are stopped, disposed and nulled so neither callback runs after the page is
        /// gone and a later load recreates them.
        /// </summary>
        private void ScanCodeLoginPage_OnUnloaded(object sender, RoutedEventArgs e)
        {
            //关闭定时器
            if (refreshCodeTimer != null)
            {
                refreshCodeTimer.Change(-1, -1);
                refreshCodeTimer.Dispose();
                refreshCodeTimer = null;
            }

            if (checkLoginTimer != null)
            {
                checkLoginTimer.Change(-1, -1);
                checkLoginTimer.Dispose();
                checkLoginTimer = null;
            }
        }
    }
}
