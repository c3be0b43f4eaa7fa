/*
 * Drives the data-clearing page, where the user picks data categories, gets a verification code,
 * trades that code for a ticket, and then confirms the clear in a dialog. Loading the page resets
 * the form and sets haveSendCode to false. BtnGetValidCode_OnClick requires CheckAllItem, sends
 * the code in the background and starts a 60-second countdown on codeTimer. BtnClear_Click
 * requires a sent code and a non-blank ValidCode, then calls ClearConfirm and opens the confirm
 * dialog with the returned ticket. DataClear sends the chosen categories, ticket and ConfirmWord,
 * then stops the countdown and resets the model. The flags sendCodeing and clearing keep repeated
 * clicks from starting a second request.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Setting;
using Action = System.Action;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// SettingDataClearPage.xaml 的交互逻辑
    /// </summary>
    public partial class SettingDataClearPage : Border
    {
        //数据清除成功的全屏Dialog，确保只打开一次
        private SettingDataClearingSuccessDialog _settingDataClearingSuccessDialog;

        //数据清除确认的Dialog
        private SettingDataClearConfirmDialog _settingDataClearConfirmDialog;

        public SettingDataClearPage()
        {
            InitializeComponent();
        }
        #region 发送验证码

        /// <summary>
        /// Guards the check-and-set of sendCodeing so that fast repeated clicks queue only one send
        /// request.
        /// </summary>
        private object sendCodeLock = new object();

        /// <summary>
        /// Countdown timer that ticks once a second. It is non-null while a countdown runs and is
        /// set back to null when the countdown reaches zero or after a successful clear.
        /// </summary>
        private Timer codeTimer;

        //是否正在发送
        private bool sendCodeing = false;

        //是否已经发送过验证码
        private bool haveSendCode = false;

        /// <summary>
        /// 获取验证码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnGetValidCode_OnClick(object sender, RoutedEventArgs e)
        {
            // The DataContext must be a SettingDataClearViewModel; the `as` cast gives null for
            // any other type.
            SettingDataClearViewModel model = this.DataContext as SettingDataClearViewModel;
            if (!model.CheckAllItem)
            {
                Growl.Error("还未打勾确认清除以上选择的数据项");
                return;
            }

            // Double-checked flag: the outer test skips the lock while a send is in progress, and
            // the inner test under the lock lets only one caller set sendCodeing.
            if (!sendCodeing)
            {
                lock (sendCodeLock)
                {
                    if (!sendCodeing)
                    {
                        sendCodeing = true;

                        // The remote call runs off the UI thread, and every UI or model update
                        // goes back through Dispatcher.Invoke.
                        FutureUtils.QueueWorkItem(() =>
                        {
                            BizVo bizVo = GBiz.SoftwareService.SendDataClearValidCode();
                            // The flag is reset before the result is checked, so a new send is
                            // allowed after both success and failure.
                            sendCodeing = false;
                            if (!bizVo.Flag)
                            {
                                // On failure the error is handled on the UI thread, and
                                // haveSendCode keeps its previous value.
                                this.Dispatcher.Invoke(new Func<BizRemoteVo>(() => { return UIHelper.HandleRemoteResult(bizVo); }));
                                return;
                            }
                            // Set only after a successful send; BtnClear_Click refuses to continue
                            // until this is true.
                            haveSendCode = true;

                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                // If a countdown is already running, a second successful send does
                                // not start another timer.
                                if (codeTimer == null)
                                {
                                    model.CodeTimeout = 60;
                                    // The first tick comes after 1000 ms and then one every 1000
                                    // ms. Starting from 60, the get-code button reappears after
                                    // about 60 ticks.
                                    codeTimer = new Timer(new TimerCallback(CalcCodeLostTime), null, 1000, 1000);

                                    BtnGetValidCode.Visibility = Visibility.Hidden;
                                    GrdValidCodeTimeZone.Visibility = Visibility.Visible;
                                }
                            }));
                        });
                    }
                }
            }
        }

        /// <summary>
        /// 计算验证码剩余的时间
        /// </summary>
        /// <param name="state"></param>
        private void CalcCodeLostTime(object state)
        {
            // Works on a local copy, so the same timer is used throughout even if DataClear sets
            // codeTimer to null at the same time.
            Timer timer = codeTimer;
            if (timer == null)
            {
                return;
            }
            try
            {
                // Pauses the timer while this tick runs, so ticks do not overlap while
                // Dispatcher.Invoke blocks. If the timer was already disposed elsewhere, the tick
                // just stops.
                timer.Change(-1, -1);
            }
            catch (ObjectDisposedException)
            {
                return;
            }

            int timeout = 0;
            // The bound model is changed on the UI thread, and the new value is copied out for the
            // check on the timer thread.
            this.Dispatcher.Invoke(new Action(() =>
            {
                SettingDataClearViewModel model = this.DataContext as SettingDataClearViewModel;
                model.CodeTimeout--;
                timeout = model.CodeTimeout;
            }));

            if (timeout <= 0)
            {
                // Clears the field only if it still holds this timer, so a timer set in the
                // meantime is not lost.
                Interlocked.CompareExchange(ref codeTimer, null, timer);
                timer.Dispose();
                this.Dispatcher.Invoke(new Action(() =>
                {
                    GrdValidCodeTimeZone.Visibility = Visibility.Hidden;
                    BtnGetValidCode.Visibility = Visibility.Visible;
                }));
            }
            else
            {
                try
                {
                    // Restarts the one-second ticks. If the timer was disposed in between, the
                    // exception is swallowed and the countdown ends.
                    timer.Change(1000, 1000);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        #endregion

        #region 清除数据

        /// <summary>
        /// Guards the check-and-set of clearing in DataClear, in the same way sendCodeLock guards
        /// sending.
        /// </summary>
        private object clearLock = new object();

        private bool clearing = false;

        private void BtnClear_Click(object sender, RoutedEventArgs e)
        {
            SettingDataClearViewModel model = this.DataContext as SettingDataClearViewModel;
            // A code must have been sent successfully since this page last loaded.
            if (!haveSendCode)
            {
                Growl.Error("请获得验证码");
                return;
            }
            if (StringUtils.IsBlank(model.ValidCode))
            {
                Growl.Error("验证码不为空");
                return;
            }

            if (StringUtils.IsBlank(model.ValidCode))
            {
                Growl.Error("验证码不为空");
                return;
            }

            BusyIndicator.Show(); //显示进度条

            FutureUtils.QueueWorkItem(() =>
            {
                // ClearConfirm checks the code. On success its Data string is stored as
                // model.Ticket and later passed to GBiz.SoftwareService.Clear.
                BizVo<string> remoteVo = GBiz.SoftwareService.ClearConfirm(model.ValidCode);
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // The indicator is hidden before the result is checked, so it goes away on
                    // both success and failure.
                    BusyIndicator.Hide();
                }));
                if (!remoteVo.Flag)
                {
                    this.Dispatcher.Invoke(new Func<BizRemoteVo>(() => { return UIHelper.HandleRemoteResult(remoteVo); }));
                    return;
                }

                string ticket = remoteVo.Data;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    //打开数据清除确认Dialog
                    if (_settingDataClearConfirmDialog == null)
                    {
                        // Created once and then reused. It receives this page and shares the
                        // model, so the Ticket and ConfirmWord written here are the values it
                        // sees.
                        _settingDataClearConfirmDialog = new SettingDataClearConfirmDialog(this);
                        _settingDataClearConfirmDialog.DataContext = model;
                    }
                    model.Ticket = ticket;
                    // Cleared on every open, so a word typed for an earlier ticket is not sent
                    // again.
                    model.ConfirmWord = null;
                    DialogHost.Show(_settingDataClearConfirmDialog);
                }));


            });
        }

        #endregion

        #region 加载

        /// <summary>
        /// Runs on each page load. It clears the code and every checkbox so that every visit starts
        /// unchecked.
        /// </summary>
        private void SettingDataClearPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            //清除数据的验证码页面
            SettingDataClearViewModel model = this.DataContext as SettingDataClearViewModel;

            model.ValidCode = null;
            model.CheckAllItem = false;
            model.IsExchangeOrderClear = false;
            model.IsStockOrderClear = false;
            model.IsStockClear = false;
            model.IsProductClear = false;
            model.IsShipperClear = false;
            model.IsUserNameClear = false;

            //清除数据的验证码页面
            FutureUtils.QueueWorkItem(() =>
            {
                //本地客户端登录的账户
                AuthorityLite authorityLite = LocalSession.Authority;

                //UI渲染
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // The phone shown on the page is the username of the locally logged-in
                    // account, read on a worker thread and set on the UI thread.
                    model.Phone = authorityLite.Username;
                }));
            });

            haveSendCode = false;
        }

        #endregion

        #region 确认清除数据

        /// <summary>
        /// Turns each checkbox into 1 or 0 before queuing, so the background call uses a snapshot.
        /// For example, with only IsStockClear checked the first six arguments are 0,0,1,0,0,0.
        /// </summary>
        public void DataClear()
        {
            //清除数据的确认页面
            SettingDataClearViewModel model = this.DataContext as SettingDataClearViewModel;
            int exchangeOrderClear = model.IsExchangeOrderClear ? 1 : 0;
            int stockOrderClear = model.IsStockOrderClear ? 1 : 0;
            int stockClear = model.IsStockClear ? 1 : 0;
            int productClear = model.IsProductClear ? 1 : 0;
            int shipperClear = model.IsShipperClear ? 1 : 0;
            int usernameClear = model.IsUserNameClear ? 1 : 0;
            string ticket = model.Ticket;
            string confirmWord = model.ConfirmWord;


            // Same double-checked pattern as sending the code: only one clear request can be in
            // flight.
            if (!clearing)
            {
                lock (clearLock)
                {
                    if (!clearing)
                    {
                        clearing = true;
                        BusyIndicator.Show();

                        FutureUtils.QueueWorkItem(() =>
                        {
                            BizVo remoteVo = GBiz.SoftwareService.Clear(exchangeOrderClear, stockOrderClear, stockClear, productClear, shipperClear, usernameClear, ticket, confirmWord);
                            // Reset as soon as the call returns, whether or not Flag is set.
                            clearing = false;
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                BusyIndicator.Hide();
                            }));

                            if (!remoteVo.Flag)
                            {
                                this.Dispatcher.Invoke(new Func<BizRemoteVo>(() => { return UIHelper.HandleRemoteResult(remoteVo); }));
                                return;
                            }


                            //停止计秒
                            if (codeTimer != null)
                            {
                                // After a successful clear the running countdown is halted,
                                // disposed and set to null. The UI then resets to the 60-second
                                // value and shows the get-code button again.
                                codeTimer.Change(-1, -1);
                                if (codeTimer != null)
                                {
                                    codeTimer.Dispose();
                                    codeTimer = null;
                                }

                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    model.CodeTimeout = 60;
                                    GrdValidCodeTimeZone.Visibility = Visibility.Hidden;
                                    BtnGetValidCode.Visibility = Visibility.Visible;
                                }));
                            }
                            this.Dispatcher.Invoke(new Action(() =>
                            {
                                // Resets the whole form, so another clear needs a new code, a new
                                // tick of CheckAllItem and a new ticket.
                                model.Ticket = null;
                                model.ConfirmWord = null;
                                model.ValidCode = null;
                                model.CheckAllItem = false;
                                model.IsExchangeOrderClear = false;
                                model.IsStockOrderClear = false;
                                model.IsStockClear = false;
                                model.IsProductClear = false;
                                model.IsShipperClear = false;
                                model.IsUserNameClear = false;
                                Growl.Success("清除成功");

                                haveSendCode = false;
                                // When the username category was cleared, a full-screen success
                                // dialog is shown. It is created once and reused.
                                if (usernameClear == 1)
                                {
                                    //提示用户需要重启软件，然后所有的软件使用情况都已经完成清除
                                    if (_settingDataClearingSuccessDialog == null)
                                    {
                                        _settingDataClearingSuccessDialog = new SettingDataClearingSuccessDialog();
                                    }
                                    DialogHost.Show(_settingDataClearingSuccessDialog);
                                }
                                else
                                {
                                    Growl.Success("清除成功");

                                }

                            }));
                        });
                    }
                }
            }
        }

        #endregion

        private void TglBtnDestroyClient_OnClick(object sender, RoutedEventArgs e)
        {


        }
    }
}
