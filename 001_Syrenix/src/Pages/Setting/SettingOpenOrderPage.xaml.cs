/*
 * Shows five checkboxes that choose which fields appear on the order slip. Their state is loaded
 * from GetOpenOrder when the page loads, and all five are saved together through SaveOpenOrder
 * whenever any one is clicked. Values travel as 1 for shown and 0 for hidden. Both calls run on a
 * FutureUtils work item, with control access sent back through Dispatcher.Invoke.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Setting {
    /// <summary>
    /// SettingOpenOrderPage.xaml 的交互逻辑
    /// </summary>
    public partial class SettingOpenOrderPage {
        /// <summary>
        /// The dialog is created on the first example click and the same instance is reused
        /// afterwards.
        /// </summary>
        private SettingOpenOrderImgDialog _settingOpenOrderImgDialog;

        public SettingOpenOrderPage() {
            InitializeComponent();
        }

        private void SettingOpenOrderPage_OnLoaded(object sender, RoutedEventArgs e) {
            RefreshData();
        }

        public void RefreshData() {
            BusyIndicator.Show();

            FutureUtils.QueueWorkItem(() => {
                BizVo<PurchaserConfigOpenOrderVo> bizVo = GBiz.PurchaserConfigService.GetOpenOrder();

                Dispatcher.Invoke(() => {
                    BusyIndicator.Hide();
                });

                if (!bizVo.Flag) {
                    Dispatcher.Invoke(() => {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }

                PurchaserConfigOpenOrderVo data = bizVo.Data;

                Dispatcher.Invoke(() => {
                    // Only a stored value of exactly 1 checks a box; 0 or any other number leaves
                    // it unchecked.
                    ChkOrderPoundBottom.IsChecked = data.DisplayPoundBottom == 1;
                    ChkOrderTime.IsChecked = data.DisplayOrderTime == 1;
                    ChkTraderPhone.IsChecked = data.DisplayTraderPhone == 1;
                    ChkAccount.IsChecked = data.DisplayAccount == 1;
                    ChkRemark.IsChecked = data.DisplayRemark == 1;
                });
            }, WorkItemPriority.BelowNormal);
        }

        private void BtnExample_OnClick(object sender, RoutedEventArgs e) {
            if (_settingOpenOrderImgDialog == null) {
                _settingOpenOrderImgDialog = new SettingOpenOrderImgDialog();
            }

            DialogHost.Show(_settingOpenOrderImgDialog);
        }

        private void Chk_OnClick(object sender, RoutedEventArgs e) {
            // The checkboxes are read on the UI thread before queueing because the worker cannot
            // touch the controls. IsChecked == true counts a null (indeterminate) state as 0.
            var poundBottom = ChkOrderPoundBottom.IsChecked == true ? 1 : 0;
            var orderTime = ChkOrderTime.IsChecked == true ? 1 : 0;
            var tradePhone = ChkTraderPhone.IsChecked == true ? 1 : 0;
            var account = ChkAccount.IsChecked == true ? 1 : 0;
            var remark = ChkRemark.IsChecked == true ? 1 : 0;

            FutureUtils.QueueWorkItem(() => {
                BizVo bizVo = GBiz.PurchaserConfigService.SaveOpenOrder(poundBottom, orderTime,
                    tradePhone, account, remark);
                // Only a failure is reported; a successful save shows no message.
                if (!bizVo.Flag) {
                    Dispatcher.Invoke(() => {
                        UIHelper.HandleRemoteResult(bizVo);
                    });
                    return;
                }
            }, WorkItemPriority.BelowNormal);
        }
    }
}
