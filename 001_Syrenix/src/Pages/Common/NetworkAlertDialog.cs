/*
 * Shows a dialog when the network is lost and counts down from 30 seconds, pushing each value to
 * NetworkAlertViewModel.TryConnectTime. When the count reaches zero, or when Retry is clicked, it
 * hides the dialog host and runs TryConnect, while Exit stops the countdown and logs out. One
 * System.Threading.Timer drives the countdown: each callback pauses the timer, does its work, then
 * rearms it. timerLock guards the timer and tryConnectStopped, which the UI thread and the timer
 * thread share. TryConnect pings a host on a worker thread, resets the dialog state, and hands a
 * failed result to UIHelper.HandleRemoteResult on the UI thread.
 */
namespace Syrenix.Pages.Common
{
    using Biz.Support;
    using Syrenix.Biz.Model.Vo;
    using SDK.Future;
    using Skin.Windows.Controls;
    using Support;
    using System;
    using System.Net.NetworkInformation;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using ViewModels.Common;

    /// <summary>
    /// NetworkAlertDialog.xaml 的交互逻辑
    /// </summary>
    public partial class NetworkAlertDialog : Border, IComponentConnector
    {
        #region UI响应事件

        /// <summary>
        /// 点击重试按钮
        /// </summary>
        private void BtnTryConnect_OnClick(object sender, RoutedEventArgs e)
        {
            // Retry only pauses the timer, so the next Loaded can rearm the same instance with
            // Change.
            lock (timerLock)
            {
                tryConnectStopped = true;
                if (tryConnectTimer != null)
                {
                    tryConnectTimer.Change(-1, -1);
                }
            }
            DialogHost.Hide("MainDialogHost");
            TryConnect();
        }

        /// <summary>
        /// 点击退出按钮
        /// </summary>
        private void BtnExit_OnClick(object sender, RoutedEventArgs e)
        {
            // Exit disposes the timer and nulls it, so the next Loaded creates a new one.
            lock (timerLock)
            {
                tryConnectStopped = true;
                if (tryConnectTimer != null)
                {
                    tryConnectTimer.Change(-1, -1);
                    tryConnectTimer.Dispose();
                    tryConnectTimer = null;
                }
            }

            UI.ResetDialogState("Syrenix.Support.DialogHandler.NetworkAlertDialogHandler");

            UI.MainForm.LogoutWithoutServer();
        }

        /// <summary>
        /// 窗体初始化
        /// </summary>
        private void DisableNetworkDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            lock (timerLock)
            {
                // Loaded clears the stopped flag and restarts the count at 30, reusing the timer
                // if it still exists.
                tryConnectStopped = false;
                if (tryConnectTimer == null)
                {
                    tryConnectTime = 30;
                    // The first tick comes after 1000 ms, then one tick every 1000 ms.
                    tryConnectTimer = new Timer(CalcTryConnectTime, null, 1000, 1000);
                }
                else
                {
                    tryConnectTime = 30;
                    tryConnectTimer.Change(1000, 1000);
                }
            }
        }

        #endregion

        #region 成员变量

        private Timer tryConnectTimer;

        /// <summary>
        /// Seconds left before an automatic retry.
        /// </summary>
        private int tryConnectTime = 30;

        /// <summary>
        /// Serialises access to tryConnectTimer and tryConnectStopped between the UI thread and the
        /// timer callback.
        /// </summary>
        private readonly object timerLock = new object();

        /// <summary>
        /// Set by either button so that an in-flight tick neither rearms the timer nor triggers a
        /// retry.
        /// </summary>
        private bool tryConnectStopped;

        #endregion

        #region 构造函数

        public NetworkAlertDialog()
        {
            InitializeComponent();
        }

        #endregion

        #region 成员方法

        /// <summary>
        /// 检测网络是否已经恢复连接
        /// </summary>
        public void TryConnect()
        {
            FutureUtils.QueueWorkItem(() =>
            {
                // Code stays 1000 unless the ping fails or throws.
                var result = new BizVo
                {
                    Code = 1000
                };

                try
                {
                    Ping pingSender = new Ping();

                    if (pingSender.Send("www.baidu.com").Status != IPStatus.Success)
                    {
                        result.Code = StateCode.CommonRemoteTimeout;
                        result.Mistake = "网络连接不上";
                    }
                }
                catch (Exception)
                {
                    // An exception counts the same as a ping that did not succeed.
                    result.Code = StateCode.CommonRemoteTimeout;
                    result.Mistake = "网络连接不上";
                }

                // Resets the dialog state whether the ping succeeded or not.
                UI.ResetDialogState("Syrenix.Support.DialogHandler.NetworkAlertDialogHandler");

                // On success nothing more happens here.
                if (!result.Flag)
                {
                    UI.MainForm.Dispatcher.Invoke(() => { UIHelper.HandleRemoteResult(result); });

                    return;
                }
            }, WorkItemPriority.Normal);
        }

        private void CalcTryConnectTime(object state)
        {
            lock (timerLock)
            {
                if (tryConnectStopped || tryConnectTimer == null)
                {
                    return;
                }
                // The timer is paused before the slow Dispatcher work, so ticks cannot overlap
                // while the callback runs.
                tryConnectTimer.Change(-1, -1);
            }

            // Starting from 30, the thirtieth tick, about 30 seconds after loading, brings the
            // count to 0.
            tryConnectTime--;

            // Invoke blocks this timer thread until the view model shows the new count.
            Dispatcher.Invoke(() =>
            {
                (DataContext as NetworkAlertViewModel).TryConnectTime = tryConnectTime;
            });

            if (tryConnectTime <= 0)
            {
                Dispatcher.Invoke(() =>
                {
                    // A click on retry or exit may already have stopped or cleared the timer
                    // during this tick, hence the checks.
                    lock (timerLock)
                    {
                        // A button click between the tick and this Invoke means the retry has
                        // already been handled.
                        if (tryConnectStopped)
                        {
                            return;
                        }
                        if (tryConnectTimer != null)
                        {
                            tryConnectTimer.Dispose();
                            tryConnectTimer = null;
                        }
                    }

                    DialogHost.Hide("MainDialogHost");
                    TryConnect();
                });
            }
            else
            {
                // The timer is rearmed only if no click stopped it during this tick, so a click is
                // never undone.
                lock (timerLock)
                {
                    if (!tryConnectStopped && tryConnectTimer != null)
                    {
                        tryConnectTimer.Change(1000, 1000);
                    }
                }
            }
        }

        #endregion
    }
}
