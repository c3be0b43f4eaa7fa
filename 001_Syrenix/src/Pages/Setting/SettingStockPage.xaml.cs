/*
 * Shows and saves the stock period setting: either a near period picked from a list, or a free
 * period between two dates. RefreshData fetches the configuration on a worker thread, then sets
 * the radio buttons, the list, the date pickers and the period in use on the UI thread.
 * BtnSave_Click reads the controls back, sends them and reloads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.Setting
{
    /// <summary>
    /// 库存设置：ModeType 1 邻近时段（NearTimeType 1当天、2一周、3一月、4全部），2 自由时段（开始、结束日期）
    /// </summary>
    public partial class SettingStockPage : Border
    {
        public SettingStockPage()
        {
            InitializeComponent();
        }

        private void SettingStockPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        public void RefreshData()
        {
            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo<PurchaserConfigStockVo> bizVo = GBiz.PurchaserConfigService.GetStockConfig();
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    PurchaserConfigStockVo data = bizVo.Data;
                    // Any mode other than 2, null included, shows as the near period.
                    RdoFreeTime.IsChecked = data.ModeType == 2;
                    RdoNearTime.IsChecked = data.ModeType != 2;
                    // NearTimeType counts from 1 and the list index from 0: type 3 selects index
                    // 2, and a missing type selects index 0.
                    CboNearTimeType.SelectedIndex = (data.NearTimeType ?? 1) - 1;
                    DtpConfigStartTime.SelectedDate = ToDate(data.ConfigStartTime);
                    DtpConfigEndTime.SelectedDate = ToDate(data.ConfigEndTime);
                    TxtBlkUsedTime.Text = "当前使用时段：" + data.UsedStartTime + " 至 " + data.UsedEndTime;
                });
            });
        }

        /// <summary>
        /// Null for text that is null or cannot be parsed, which leaves the picker empty.
        /// </summary>
        private static DateTime? ToDate(string text)
        {
            DateTime date;
            return DateTime.TryParse(text, out date) ? date : (DateTime?)null;
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            int modeType = RdoFreeTime.IsChecked == true ? 2 : 1;
            // From index back to type: index 2 is saved as 3.
            int nearTimeType = CboNearTimeType.SelectedIndex + 1;
            string configStartTime = DateUtils.FormatYmh(DtpConfigStartTime.SelectedDate);
            string configEndTime = DateUtils.FormatYmh(DtpConfigEndTime.SelectedDate);
            // Dates are required only in free mode; a near period is saved with whatever the
            // pickers hold.
            if (modeType == 2 && (configStartTime == null || configEndTime == null))
            {
                Growl.Error("请选择开始和结束日期", 3);
                return;
            }

            BusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                BizVo bizVo = GBiz.PurchaserConfigService.SaveStockConfig(modeType, nearTimeType, configStartTime, configEndTime);
                Dispatcher.Invoke(() =>
                {
                    BusyIndicator.Hide();
                    if (!bizVo.Flag)
                    {
                        UIHelper.HandleRemoteResult(bizVo);
                        return;
                    }
                    Growl.Success("保存成功");
                    // Reloaded so the controls and the period in use show what the server now
                    // holds.
                    RefreshData();
                });
            });
        }
    }
}
