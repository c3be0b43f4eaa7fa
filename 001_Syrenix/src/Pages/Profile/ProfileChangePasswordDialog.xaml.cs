/*
 * Lets the user change the password with an emailed or texted verification code, checking the
 * inputs locally before sending anything. The confirm path encrypts both passwords and submits
 * them on a worker thread, then shows a reused alert dialog with the change time. The code button
 * requests a code on a worker thread and, on success, starts a one-second timer that counts the
 * view model's CodeTimeout down from 60 while the button is hidden. The timer callback, the Loaded
 * handler and the request handler share codeTimer. The callback compares the timer it captured
 * with the field on the UI thread, so a timer cleared by Loaded stops affecting the UI.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Profile;
using System;
using System.Threading;
using System.Windows;
using Action = Syrenix.SDK.Future.Action;

namespace Syrenix.Pages.Profile
{
    /// <summary>
    /// ProfileChangePasswordDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ProfileChangePasswordDialog
    {
        /// <summary>
        /// Created on the first successful change and reused for later ones.
        /// </summary>
        private ProfileChangePasswordAlertDialog _profileChangePasswordAlertDialog;

        /// <summary>
        /// Non-null only while a countdown runs; it is assigned and cleared on the UI thread and
        /// read from the timer's thread-pool callback.
        /// </summary>
        private Timer codeTimer;

        private object getCodingLock = new object();

        private ProfileSafePage profileSafePage;

        /// <summary>
        /// Set under getCodingLock so that repeated clicks queue only one code request; it is
        /// cleared as soon as the request returns, whether it succeeded or failed.
        /// </summary>
        private bool beingValidCode;

        public ProfileChangePasswordDialog(ProfileSafePage profileSafePage)
        {
            InitializeComponent();
            this.profileSafePage = profileSafePage;
        }




        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ProfileChangePasswordViewModel;
            string validCode = viewModel.ValidCode;
            string password = PwdBoxPassword.Password;
            string confirmPassword = PwdBoxConfirmPassword.Password;

            // The checks run in order and stop at the first failure, so only one error message
            // appears per click.
            if (string.IsNullOrWhiteSpace(validCode))
            {
                Growl.Error("验证码不能为空");
                return;
            }
            if (string.IsNullOrWhiteSpace(password))
            {
                Growl.Error("新密码不能为空");
                return;
            }
            if (string.IsNullOrWhiteSpace(confirmPassword))
            {
                Growl.Error("确认密码不能为空");
                return;
            }
            if (password != confirmPassword)
            {
                Growl.Error("两次密码输入不一致");
                return;
            }
            // Encryption runs on the UI thread, so the worker item captures only the code and the
            // two encrypted strings.
            string encryptPassword = DESUtils.EncryptDES(password, "YOUR_KEY");
            string encryptConfirmPassword = DESUtils.EncryptDES(confirmPassword, "YOUR_KEY");
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<ProfileEditPasswordRespVO> bizVo = GBiz.ProfileService.EditPassword(validCode, encryptPassword, encryptConfirmPassword);
                Dispatcher.Invoke(() =>
                {
                    // The indicator is hidden before the result is inspected, so it clears on both
                    // the failure and the success path.
                    BusyIndicator.Hide();
                });
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                    return;
                }
                var data = bizVo.Data;
                Dispatcher.Invoke(() =>
                {
                    if (_profileChangePasswordAlertDialog == null)
                    {
                        _profileChangePasswordAlertDialog = new ProfileChangePasswordAlertDialog();
                    }
                    (_profileChangePasswordAlertDialog.DataContext as ProfileChangePasswordAlertViewModel).ChangeTime = data.ChangeTime;
                    DialogHost.Show(_profileChangePasswordAlertDialog);
                });
            });
        }

        private void BtnGetValidCode_OnClick(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ProfileChangePasswordViewModel;

            // The outer check skips the lock when a request is already in flight; the inner check
            // repeats it after the lock is taken.
            if (!beingValidCode)
            {
                lock (getCodingLock)
                {
                    if (!beingValidCode)
                    {
                        beingValidCode = true;
                        FutureUtils.QueueWorkItem(() =>
                        {
                            BizVo bizVo = GBiz.AuthorityService.SendEditPasswordCode(LocalSession.PurchaserUsername);
                            // Clearing the flag before the result check lets the user retry at
                            // once after a failed send.
                            beingValidCode = false;
                            if (!bizVo.Flag)
                            {
                                Dispatcher.Invoke(() => Growl.Error(bizVo.Mistake));
                                return;
                            }

                            Dispatcher.Invoke(() =>
                            {
                                // When a countdown is already running, a newly sent code does not
                                // restart it.
                                if (codeTimer == null)
                                {
                                    viewModel.CodeTimeout = 60;
                                    // The first tick comes after 1000 ms and then one every 1000
                                    // ms, so 60 ticks take about a minute.
                                    codeTimer = new Timer(CalcCodeLostTime, null, 1000, 1000);
                                    BtnGetValidCode.Visibility = Visibility.Collapsed;
                                    GrdValidCodeTimeZone.Visibility = Visibility.Visible;
                                }
                            });
                        });
                    }
                }
            }
        }

        private void CalcCodeLostTime(object state)
        {
            // Copying the field lets later checks compare against the exact timer that fired, even
            // if Loaded replaces or clears the field meanwhile.
            Timer timer = codeTimer;
            if (timer == null)
            {
                return;
            }
            try
            {
                // This pauses further ticks while the current one waits on the dispatcher, so
                // callbacks cannot overlap. ObjectDisposedException means Loaded already disposed
                // the timer.
                timer.Change(-1, -1);
            }
            catch (ObjectDisposedException)
            {
                return;
            }
            int surplusTimeout = 0;
            bool isCurrent = false;
            Dispatcher.Invoke(() =>
            {
                if (codeTimer != timer)
                {
                    return;
                }
                isCurrent = true;
                var viewModel = DataContext as ProfileChangePasswordViewModel;
                viewModel.CodeTimeout--;
                surplusTimeout = viewModel.CodeTimeout;
            });
            if (!isCurrent)
            {
                return;
            }
            // For example, a CodeTimeout of 1 drops to 0 here, so the timer is disposed and the
            // code button is shown again.
            if (surplusTimeout <= 0)
            {
                timer.Dispose();
                Dispatcher.Invoke(() =>
                {
                    if (codeTimer != timer)
                    {
                        return;
                    }
                    codeTimer = null;
                    GrdValidCodeTimeZone.Visibility = Visibility.Collapsed;
                    BtnGetValidCode.Visibility = Visibility.Visible;
                });
            }
            else
            {
                try
                {
                    // Ticking resumes only while time remains; if the timer was disposed after the
                    // pause, this ends quietly.
                    timer.Change(1000, 1000);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        private void ProfileLoginPasswordDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as ProfileChangePasswordViewModel;
            viewModel.Username = LocalSession.Username;
            viewModel.ValidCode = null;
            PwdBoxPassword.Password = null;
            PwdBoxConfirmPassword.Password = null;
            // Stopping and clearing a running countdown lets the next request start a fresh one,
            // and the callback's identity check turns any tick already in progress into a no-op.
            if (codeTimer != null)
            {
                codeTimer.Change(-1, -1);
                if (codeTimer != null)
                {
                    codeTimer.Dispose();
                    codeTimer = null;
                }
                GrdValidCodeTimeZone.Visibility = Visibility.Collapsed;
                BtnGetValidCode.Visibility = Visibility.Visible;
            }
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

    }
}
