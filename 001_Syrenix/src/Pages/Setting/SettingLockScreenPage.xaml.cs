/*
 * Lets the user pick a screen-lock timeout (none, 5, 10, 30 or a custom number), loads the stored
 * choice when the page loads, and saves it back through GBiz.PurchaserConfigService. The save
 * button and the radio-button click handler build the same (timeType, timeout) pair from the
 * controls: timeType 1 with a preset value, or timeType 2 with the parsed custom text. Every
 * remote call runs on a FutureUtils work item at below-normal priority. Each touch of a control
 * from inside that work item is sent back through Dispatcher.Invoke.
 */
using System;
using System.Windows;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Setting {
    /// <summary>
    /// SettingLockScreenPage.xaml 的交互逻辑
    /// </summary>
    public partial class SettingLockScreenPage {
        public SettingLockScreenPage() {
            InitializeComponent();
        }

        /// <summary>
        /// The radios are read in a fixed order and the first checked one wins. If none is checked,
        /// the defaults save timeType 1 with timeout 0, which is the same pair as the none option.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e) {
            int timeout = 0;
            int timeType = 1;

            if (RioBtnNone.IsChecked != null && RioBtnNone.IsChecked.Value) {
                timeout = 0;
            } else if (RioBtnFive.IsChecked != null && RioBtnFive.IsChecked.Value) {
                timeout = 5;
            } else if (RioBtnTen.IsChecked != null && RioBtnTen.IsChecked.Value) {
                timeout = 10;
            } else if (RioBtnThirty.IsChecked != null && RioBtnThirty.IsChecked.Value) {
                timeout = 30;
            } else if (RioBtnCustomer.IsChecked != null && RioBtnCustomer.IsChecked.Value) {
                // Only the custom option switches timeType to 2, and the presets stay at 1.
                // RefreshData uses this split to decide whether to fill the custom text box.
                timeType = 2;
                var str = TxtLockScreenTimeout.Text;

                if (string.IsNullOrWhiteSpace(str)) {
                    Growl.Error("自定义时间不能为空");
                    return;
                }

                try {
                    // Convert.ToInt32 accepts surrounding spaces and a sign, so " 45 " gives 45.
                    // Letters or a value beyond int range throw, and the method ends here with an
                    // error toast and no save.
                    timeout = Convert.ToInt32(str);
                } catch (Exception) {
                    Growl.Error("时间必须是数字");
                    return;
                }
            }


            BusyIndicator.Show();

            // 开启线程处理，防止卡死处理
            FutureUtils.QueueWorkItem(() => {
                // This runs on the worker thread. timeType and timeout were read from the controls
                // beforehand because WPF controls can only be read on their UI thread.
                BizVo bizVo = GBiz.PurchaserConfigService.SaveLockScreen(timeType, timeout);

                // The indicator is hidden before the result is checked, so it closes on both the
                // failure and the success path.
                Dispatcher.Invoke(() => {
                    BusyIndicator.Hide();
                });

                if (!bizVo.Flag) {
                    Dispatcher.Invoke(() => {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                Dispatcher.Invoke(() => {
                    Growl.Success("保存成功");
                });
            }, WorkItemPriority.BelowNormal);
        }

        public void RefreshData() {
            BusyIndicator.Show();

            // 开启线程处理，防止卡死处理
            FutureUtils.QueueWorkItem(() => {
                BizVo<PurchaserConfigLockScreenVo> bizVo = GBiz.PurchaserConfigService.GetLockScreen();

                Dispatcher.Invoke(() => {
                    BusyIndicator.Hide();
                });

                if (!bizVo.Flag) {
                    Dispatcher.Invoke(() => {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                PurchaserConfigLockScreenVo data = bizVo.Data;
                Dispatcher.Invoke(() => {
                    // TimeType 1 selects the matching preset for 0, 5, 10 or 30, and any other
                    // timeout leaves the radios as they were. TimeType 0 selects none. Any other
                    // type, for example 2 with Timeout 45, selects custom and puts "45" in the
                    // text box. Assigning IsChecked raises Checked, not Click, so this does not
                    // trigger another save.
                    if (data != null) {
                        if (data.TimeType == 1) {
                            if (data.Timeout == 0) {
                                RioBtnNone.IsChecked = true;
                            } else if (data.Timeout == 5) {
                                RioBtnFive.IsChecked = true;
                            } else if (data.Timeout == 10) {
                                RioBtnTen.IsChecked = true;
                            } else if (data.Timeout == 30) {
                                RioBtnThirty.IsChecked = true;
                            }
                        } else {
                            if (data.TimeType == 0) {
                                RioBtnNone.IsChecked = true;
                            } else {
                                RioBtnCustomer.IsChecked = true;
                                TxtLockScreenTimeout.Text = Convert.ToString(data.Timeout);
                            }
                        }
                    } else {
                        RioBtnNone.IsChecked = true;
                    }
                });
            }, WorkItemPriority.BelowNormal);
        }

        /// <summary>
        /// Loaded can fire again each time the cached instance is put back into the settings view,
        /// so the stored values are reloaded on every display.
        /// </summary>
        private void SettingLockScreenPage_OnLoaded(object sender, RoutedEventArgs e) {
            RefreshData();
        }

        /// <summary>
        /// Saves as soon as a radio is clicked, using the same rules as the save button. Unlike
        /// BtnSave_Click, it shows no busy indicator, so the page stays usable while the request
        /// runs. An empty or non-numeric custom entry shows an error instead of saving.
        /// </summary>
        private void RioBtn_OnClick(object sender, RoutedEventArgs e) {
            int timeout = 0;
            int timeType = 1;

            if (RioBtnNone.IsChecked != null && RioBtnNone.IsChecked.Value) {
                timeout = 0;
            } else if (RioBtnFive.IsChecked != null && RioBtnFive.IsChecked.Value) {
                timeout = 5;
            } else if (RioBtnTen.IsChecked != null && RioBtnTen.IsChecked.Value) {
                timeout = 10;
            } else if (RioBtnThirty.IsChecked != null && RioBtnThirty.IsChecked.Value) {
                timeout = 30;
            } else if (RioBtnCustomer.IsChecked != null && RioBtnCustomer.IsChecked.Value) {
                timeType = 2;
                var str = TxtLockScreenTimeout.Text;

                if (string.IsNullOrWhiteSpace(str)) {
                    Growl.Error("自定义时间不能为空", 3);
                    return;
                }

                try {
                    timeout = Convert.ToInt32(str);
                } catch (Exception) {
                    Growl.Error("时间必须是数字", 3);
                    return;
                }
            }

            // 开启线程处理，防止卡死处理
            FutureUtils.QueueWorkItem(() => {
                BizVo bizVo = GBiz.PurchaserConfigService.SaveLockScreen(timeType, timeout);

                if (!bizVo.Flag) {
                    Dispatcher.Invoke(() => {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                Dispatcher.Invoke(() => {
                    Growl.Success("保存成功");
                });
            }, WorkItemPriority.BelowNormal);
        }
    }
}
