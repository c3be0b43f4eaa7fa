/*
 * Lets the user choose how money amounts and quantities are cleared, and stores the choice through
 * the purchaser config service. The constructor fills both combo boxes from label-to-code
 * dictionaries. Loading the page fetches the stored codes on a work item and selects them on the
 * UI thread. Saving reads the selected codes, calls the service on the thread pool and reports the
 * outcome back on the UI thread. The two example dialogs are created on first use and reused
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Future = Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Setting
{
    public partial class SettingClearingModePage : Border
    {
        /// <summary>
        /// Created on the first click of its example button and kept, so later clicks show the same
        /// instance.
        /// </summary>
        private SettingClearingMoneyDescDialog _settingClearingMoneyDescDialog;
        private SettingClearingVolumeDescDialog _settingClearingVolumeDescDialog;

        public SettingClearingModePage()
        {
            InitializeComponent();
            
            // Each key is the label shown in the list and each value is the mode code sent to and
            // read back from the service; RefreshData selects entries by these codes.
            Dictionary<string, int> DATA_SOURCE_CLEARING_MONEY_MODE = new Dictionary<string, int>();
            DATA_SOURCE_CLEARING_MONEY_MODE.Add("直接抹零到角", 0);
            DATA_SOURCE_CLEARING_MONEY_MODE.Add("直接抹零到元", 4);
            DATA_SOURCE_CLEARING_MONEY_MODE.Add("四舍五入到角", 1);
            DATA_SOURCE_CLEARING_MONEY_MODE.Add("四舍五入到元", 5);
            DATA_SOURCE_CLEARING_MONEY_MODE.Add("五舍六入到角", 2);
            DATA_SOURCE_CLEARING_MONEY_MODE.Add("五舍六入到元", 6);

            CboClearingMoneyMode.ItemsSource = DATA_SOURCE_CLEARING_MONEY_MODE;
                
            // Quantities use their own code set: 0, 1 and 2 carry the same numbers as the money
            // list's 到角 entries, and 3 appears only here.
            Dictionary<string, int> DATA_SOURCE_CLEARING_VOLUME_MODE = new Dictionary<string, int>();
            DATA_SOURCE_CLEARING_VOLUME_MODE.Add("标准计算", 3);
            DATA_SOURCE_CLEARING_VOLUME_MODE.Add("直接抹零", 0);
            DATA_SOURCE_CLEARING_VOLUME_MODE.Add("四舍五入", 1);
            DATA_SOURCE_CLEARING_VOLUME_MODE.Add("五舍六入", 2);            
            
            CboClearingVolumeMode.ItemsSource = DATA_SOURCE_CLEARING_VOLUME_MODE;
        }
        
        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // Both default to 1 when a combo box has no selection, so saving with nothing chosen
            // sends code 1 for that field.
            int clearingVolumeMode = 1;
            int clearingMoneyMode = 1;

            object selectedVolumeMode = CboClearingVolumeMode.SelectedValue;
            if (selectedVolumeMode != null)
            {
                clearingVolumeMode = Convert.ToInt32(selectedVolumeMode);
            }

            object selectedMoneyMode = CboClearingMoneyMode.SelectedValue;
            if (selectedMoneyMode != null)
            {
                clearingMoneyMode = Convert.ToInt32(selectedMoneyMode);
            }
            
            // The service call runs on the thread pool so the UI is not blocked; the busy
            // indicator is shown right after the task starts.
            Task<BizVo> task = Task.Run(() =>
            {
                return GBiz.PurchaserConfigService.SaveClearingMode(clearingMoneyMode, clearingVolumeMode);
            });

            BusyIndicator.Show(null);
            // 请求结束后，刷新界面
            task.ContinueWith(
                (result) =>
                {
                    // The continuation runs on the UI synchronization context captured when it was
                    // scheduled, which is why it can touch the busy indicator and Growl; the
                    // indicator is hidden whether or not the task succeeded, and a faulted task
                    // shows no message.
                    BusyIndicator.Hide(null);
                    if (task.Succeeded())
                    {
                        BizVo bizVo = task.Result;
                        // A result with Flag false goes to the shared remote-result handler
                        // instead of reporting success.
                        if (!bizVo.Flag)
                        {
                            UIHelper.HandleRemoteResult(bizVo);
                            return;
                        }
                        Growl.Success("保存成功", 3);
                    }
                },
                TaskScheduler.FromCurrentSynchronizationContext()
            );
        }

        private void SettingClearingMode_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// 刷新界面数据
        /// </summary>
        public void RefreshData()
        {
            // The stored codes are fetched on a queued work item, and every UI change is
            // marshalled back through Dispatcher.Invoke.
            Future.FutureUtils.QueueWorkItem(() =>
            {
                BizVo<PurchaserConfigClearingModeVo> bizVo = GBiz.PurchaserConfigService.GetClearingMode();
                if (!bizVo.Flag)
                {
                    this.Dispatcher.Invoke(() => { UIHelper.HandleRemoteResult(bizVo); });
                    return;
                }

                PurchaserConfigClearingModeVo purchaserConfigClearingModeVo = bizVo.Data;

                this.Dispatcher.Invoke(() =>
                {
                    // Setting SelectedValue to the stored code is what makes each combo box show
                    // the saved mode.
                    CboClearingMoneyMode.SelectedValue = purchaserConfigClearingModeVo.ClearingMoneyMode;
                    CboClearingVolumeMode.SelectedValue = purchaserConfigClearingModeVo.ClearingVolumeMode;
                });
            }, Future.WorkItemPriority.Normal
            );
        }

        /// <summary>
        /// 金额抹零示例
        /// </summary>
        private void BinClearMoneyExample_OnClick(object sender, RoutedEventArgs e)
        {
            if (null == this._settingClearingMoneyDescDialog)
            {
                this._settingClearingMoneyDescDialog = new SettingClearingMoneyDescDialog();
            }
            DialogHost.Show(this._settingClearingMoneyDescDialog);
        }

        /// <summary>
        /// 数量保留几位小数示例
        /// </summary>
        private void BinClearVolumeExample_OnClick(object sender, RoutedEventArgs e)
        {
            if (null == this._settingClearingVolumeDescDialog)
            {
                this._settingClearingVolumeDescDialog = new SettingClearingVolumeDescDialog();
            }
            DialogHost.Show(this._settingClearingVolumeDescDialog);
        }
    }
}
