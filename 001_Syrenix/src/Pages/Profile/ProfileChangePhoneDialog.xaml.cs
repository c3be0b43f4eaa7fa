/*
 * Changes the account phone number. It sends one verification code to the current number (taken
 * from Username) and one to the new number, then submits both codes with the new number through
 * ProfileService.EditPhone. Each send button has its own busy flag, lock and
 * System.Threading.Timer. The timer callback decrements a view-model counter through the
 * Dispatcher and re-arms itself once a second until the counter reaches zero, then shows the
 * button again. On success, a reused alert dialog shows the change time returned by the service.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Pages.Manage.Shipper;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.Profile;

namespace Syrenix.Pages.Profile
{
    /// <summary>
    /// ProfileChangePhoneDialog.xaml 的交互逻辑
    /// </summary>
    public partial class ProfileChangePhoneDialog : System.Windows.Controls.Border
    {
        /// <summary>
        /// Each lock guards the check-and-set of its matching busy flag, so a request already in
        /// flight blocks another send for the same code.
        /// </summary>
        private object beingValidCodeLock = new object();
        private object beingOldValidCodeLock = new object();

        private ProfileSafePage profileSafePage;
        /// <summary>
        /// Countdown timers. A null timer means no countdown is running, and only then does a
        /// successful send start a new one.
        /// </summary>
        private Timer codeTimer = null;
        private Timer oldCodeTimer = null;
        private ProfileChangePhoneAlertDialog _profileChangePhoneAlertDialog;
        public ProfileChangePhoneDialog(ProfileSafePage profileSafePage)
        {
            InitializeComponent();
            this.profileSafePage = profileSafePage;
        }

        /// <summary>
        /// True while a send request for that code is in flight. The worker clears it as soon as
        /// the call returns, before the result is shown.
        /// </summary>
        private bool beingValidCode = false;
        private bool beingOldValidCode = false;
        /// <summary>
        /// Requests a verification code for NewPhone. A blank number shows an error and sends
        /// nothing.
        /// </summary>
        private void BtnGetValidCode_OnClick(object sender, RoutedEventArgs e)
        {
            ProfileChangePhoneViewModel profileChangePhoneViewModel = this.DataContext as ProfileChangePhoneViewModel;

            string phone = profileChangePhoneViewModel.NewPhone;
            if (String.IsNullOrWhiteSpace(phone))
            {
                Growl.Error("新手机号不能为空", 3);
                return;
            }

            // Double-checked flag: the unlocked read skips the lock while a send is busy, and the
            // re-check inside the lock stops two quick clicks from both sending.
            if (!beingValidCode)
            {
                lock (beingValidCodeLock)
                {
                    if (!beingValidCode)
                    {
                        beingValidCode = true;
                        FutureUtils.QueueWorkItem(() =>
                        {
                            BizVo bizVo = GBiz.AuthorityService.SendEditPhoneCode(phone);
                            beingValidCode = false;
                            if (!bizVo.Flag)
                            {
                                this.Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                            }
                            else
                            {

                                this.Dispatcher.Invoke(() =>
                                {
                                    // A countdown that is already running is left alone, not
                                    // restarted.
                                    if (codeTimer == null)
                                    {
                                        profileChangePhoneViewModel.CodeTimeout = 60;
                                        // The counter starts at 60 and the first tick comes after
                                        // 1000 ms. Each tick subtracts 1, so the button returns
                                        // after about 60 ticks, roughly one minute.
                                        codeTimer = new Timer(CalcCodeLostTime, null, 1000, 1000);
                                        this.BtnGetValidCode.Visibility = Visibility.Collapsed;
                                        this.GrdValidCodeTimeZone.Visibility = Visibility.Visible;
                                    }
                                });
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as BtnGetValidCode_OnClick, but it sends to Username and uses its own flag,
        /// lock, timer and OldCodeTimeout.
        /// </summary>
        private void BtnGetOldValidCode_OnClick(object sender, RoutedEventArgs e)
        {
            ProfileChangePhoneViewModel profileChangePhoneViewModel = this.DataContext as ProfileChangePhoneViewModel;

            string phone = profileChangePhoneViewModel.Username;
            if (String.IsNullOrWhiteSpace(phone))
            {
                Growl.Error("旧手机号不能为空");
                return;
            }

            if (!beingOldValidCode)
            {
                lock (beingOldValidCodeLock)
                {
                    if (!beingOldValidCode)
                    {
                        beingOldValidCode = true;
                        FutureUtils.QueueWorkItem(() =>
                        {
                            BizVo bizVo = GBiz.AuthorityService.SendEditPhoneCode(phone);
                            beingOldValidCode = false;
                            if (!bizVo.Flag)
                            {
                                this.Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                            }
                            else
                            {

                                this.Dispatcher.Invoke(() =>
                                {
                                    if (oldCodeTimer == null)
                                    {
                                        profileChangePhoneViewModel.OldCodeTimeout = 60;
                                        oldCodeTimer = new Timer(CalcOldCodeLostTime, null, 1000, 1000);
                                        this.BtnGetOldValidCode.Visibility = Visibility.Collapsed;
                                        this.GrdOldValidCodeTimeZone.Visibility = Visibility.Visible;
                                    }
                                });
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Timer callback on a pool thread for the current-number countdown.
        /// </summary>
        private void CalcOldCodeLostTime(object state)
        {
            // The timer is stopped first, so a slow Dispatcher.Invoke cannot let ticks overlap. It
            // is re-armed at the end only if time remains.
            this.oldCodeTimer.Change(-1, -1);

            int codeTimeout = 0;
            // The counter lives in the view model, so it is decremented on the UI thread and its
            // new value is copied out for the decision below.
            this.Dispatcher.Invoke(() =>
            {
                ProfileChangePhoneViewModel profileChangePhoneViewModel = this.DataContext as ProfileChangePhoneViewModel;
                profileChangePhoneViewModel.OldCodeTimeout--;
                codeTimeout = profileChangePhoneViewModel.OldCodeTimeout;
            });
            // At 1, the decrement gives 0, so the timer is disposed and nulled and the send button
            // shows again. At 5, it gives 4 and the timer is re-armed for another second.
            if (codeTimeout <= 0)
            {
                this.oldCodeTimer.Change(-1, -1);
                if (this.oldCodeTimer != null)
                {
                    this.oldCodeTimer.Dispose();
                    this.oldCodeTimer = null;
                }

                this.Dispatcher.Invoke(() =>
                {
                    this.GrdOldValidCodeTimeZone.Visibility = Visibility.Collapsed;
                    this.BtnGetOldValidCode.Visibility = Visibility.Visible;
                });
            }
            else
            {
                this.oldCodeTimer.Change(1000, 1000);
            }
        }

        /// <summary>
        /// The same countdown for the new-number code, driven by CodeTimeout and codeTimer.
        /// </summary>
        private void CalcCodeLostTime(object state)
        {
            this.codeTimer.Change(-1, -1);

            int codeTimeout = 0;
            this.Dispatcher.Invoke(() =>
            {
                ProfileChangePhoneViewModel profileChangePhoneViewModel = this.DataContext as ProfileChangePhoneViewModel;
                profileChangePhoneViewModel.CodeTimeout--;
                codeTimeout = profileChangePhoneViewModel.CodeTimeout;
            });
            if (codeTimeout <= 0)
            {
                this.codeTimer.Change(-1, -1);
                if (this.codeTimer != null)
                {
                    this.codeTimer.Dispose();
                    this.codeTimer = null;
                }

                this.Dispatcher.Invoke(() =>
                {
                    this.GrdValidCodeTimeZone.Visibility = Visibility.Collapsed;
                    this.BtnGetValidCode.Visibility = Visibility.Visible;
                });
            }
            else
            {
                this.codeTimer.Change(1000, 1000);
            }
        }
        
        /// <summary>
        /// Checks the new code, the old code and the new number in that order, and the first blank
        /// one stops with an error. It then calls EditPhone on a worker thread while the busy
        /// indicator is shown.
        /// </summary>
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            ProfileChangePhoneViewModel profileChangePhoneViewModel = this.DataContext as ProfileChangePhoneViewModel;

            string validCode = profileChangePhoneViewModel.ValidCode;
            string oldValidCode = profileChangePhoneViewModel.OldValidCode;
            string newPhone = profileChangePhoneViewModel.NewPhone;
            if (String.IsNullOrWhiteSpace(validCode))
            {
                Growl.Error("新手机号的验证码不能为空");
                return;
            }

            if (String.IsNullOrWhiteSpace(oldValidCode))
            {
                Growl.Error("旧手机号的验证码不能为空");
                return;
            }

            if (String.IsNullOrWhiteSpace(newPhone))
            {
                Growl.Error("新手机号不能为空");
                return;
            }

            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // The arguments are passed in this order: old-number code, new number, new-number
                // code.
                BizVo<ProfileEditPhoneRespVO> bizVo = GBiz.ProfileService.EditPhone(oldValidCode, newPhone, validCode);
                this.Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                });
                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => UIHelper.HandleRemoteResult(bizVo));
                }
                else
                {
                    ProfileEditPhoneRespVO profileEditPhoneRespVO = bizVo.Data;
                    this.Dispatcher.Invoke(() =>
                    {
                        // The alert dialog is created on the first success and reused afterwards.
                        // Only its ChangeTime is refreshed before each showing.
                        if (this._profileChangePhoneAlertDialog == null)
                        {
                            this._profileChangePhoneAlertDialog = new ProfileChangePhoneAlertDialog();
                        }

                        ProfileChangePhoneAlertViewModel profileChangePhoneAlertViewModel = this._profileChangePhoneAlertDialog.DataContext as ProfileChangePhoneAlertViewModel;
                        profileChangePhoneAlertViewModel.ChangeTime = profileEditPhoneRespVO.ChangeTime;
                        DialogHost.Show(this._profileChangePhoneAlertDialog);
                    });
                }
            });
        }

        /// <summary>
        /// Clears the entered codes and the new number each time the dialog loads. The counters and
        /// timers are fields that are not reset here, so a countdown started during an earlier
        /// opening keeps running.
        /// </summary>
        private void ProfileChangePhoneDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            ProfileChangePhoneViewModel profileChangePhoneViewModel = this.DataContext as ProfileChangePhoneViewModel;

            profileChangePhoneViewModel.OldValidCode = null;
            profileChangePhoneViewModel.ValidCode = null;
            profileChangePhoneViewModel.NewPhone = null;

            FutureUtils.QueueWorkItem(() =>
            {
                // The session is read off the UI thread, and only the assignments to the view
                // model are marshalled back.
                AuthorityLite authorityLite = LocalSession.Authority;
                this.Dispatcher.Invoke(() =>
                {
                    profileChangePhoneViewModel.Phone = authorityLite.Phone;
                    profileChangePhoneViewModel.Username = authorityLite.Username;
                });
            });
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }
    }
}
