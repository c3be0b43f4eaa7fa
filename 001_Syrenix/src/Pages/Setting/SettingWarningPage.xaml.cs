/*
 * Loads and saves six warning thresholds held as text on a SettingWarningViewModel bound as this
 * page's DataContext. On load and after each successful save, RefreshData fetches the values
 * through GBiz.PurchaserConfigService on a queued work item and copies them into the view model.
 * BtnSave_Click checks every field first, then sends all six in one SaveWarning call. Both paths
 * show the busy indicator, run the remote call off the UI thread, and make every UI change through
 * Dispatcher.Invoke; failed results go to UIHelper.HandleRemoteResult.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Skin.Windows.Controls;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.Setting;

namespace Syrenix.Pages.Setting
{
    public partial class SettingWarningPage : Border
    {
        public SettingWarningPage()
        {
            InitializeComponent();
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e)
        {
            // DataContext must be a SettingWarningViewModel. Fields are checked in order, and the
            // first one failing IsNumericWithBlank shows its message and stops the save, so
            // nothing is sent.
            var viewModel = this.DataContext as SettingWarningViewModel;

            var unitPriceWarning = viewModel.UnitPriceWarning;
            if (!Biz.Utils.NumberUtils.IsNumericWithBlank(unitPriceWarning))
            {
                Growl.Success("预警单价的数据格式不正确");
                return ;
            }

            var roughVolumeWarning = viewModel.RoughVolumeWarning;
            if (!Biz.Utils.NumberUtils.IsNumericWithBlank(roughVolumeWarning))
            {
                Growl.Success("预警毛重的数据格式不正确");
                return;
            }


            var tareVolumeWarning = viewModel.TareVolumeWarning;
            if (!Biz.Utils.NumberUtils.IsNumericWithBlank(tareVolumeWarning))
            {
                Growl.Success("预警皮重的数据格式不正确");
                return;
            }

            var netVolumeWarning = viewModel.NetVolumeWarning;
            if (!Biz.Utils.NumberUtils.IsNumericWithBlank(netVolumeWarning))
            {
                Growl.Success("预警净重的数据格式不正确");
                return;
            }

            var jinWeightWarning = viewModel.JinWeightWarning;
            if (!Biz.Utils.NumberUtils.IsNumericWithBlank(jinWeightWarning))
            {
                Growl.Success("预警净斤重的数据格式不正确");
                return;
            }

            var poundBottomWarning = viewModel.PoundBottomWarning;
            if (!Biz.Utils.NumberUtils.IsNumericWithBlank(poundBottomWarning))
            {
                Growl.Success("预警磅底的数据格式不正确");
                return;
            }


            BusyIndicator.Show(null, null);

            // The six values were read into locals on the UI thread above, so the work item passes
            // those strings and does not touch the view model.
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.PurchaserConfigService.SaveWarning(unitPriceWarning, roughVolumeWarning,
                    tareVolumeWarning,
                    netVolumeWarning, jinWeightWarning, poundBottomWarning);

                // The indicator is hidden before Flag is checked, so it closes on both the failure
                // and the success path.
                Dispatcher.Invoke(() => { BusyIndicator.Hide(null); });

                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(bizVo); });
                    return;
                }

                Dispatcher.Invoke(() =>
                {
                    Growl.Success("保存成功");

                    // Reloading after a save makes the form show the values the service now
                    // returns, and opens the busy indicator again for that request.
                    RefreshData();

                });
            }, WorkItemPriority.Normal);
        }

        private void SettingWarningPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        public void RefreshData()
        {
            // The view model is read here on the UI thread, because DataContext is a dependency
            // property and cannot be read from the worker thread.
            var viewModel = this.DataContext as SettingWarningViewModel;

            BusyIndicator.Show(null, null);

            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.PurchaserConfigService.GetWarning();
                Dispatcher.Invoke(() => { BusyIndicator.Hide(null); });

                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => { return UIHelper.HandleRemoteResult(bizVo); });
                    return;
                }

                var purchaserConfigVo = bizVo.Data;

                Dispatcher.Invoke(() =>
                {

                    // A successful result with no Data leaves the current field values unchanged.
                    if (purchaserConfigVo != null)
                    {
                        viewModel.UnitPriceWarning = purchaserConfigVo.UnitPriceWarning;

                        viewModel.RoughVolumeWarning = purchaserConfigVo.RoughVolumeWarning;

                        viewModel.TareVolumeWarning = purchaserConfigVo.TareVolumeWarning;
                        viewModel.NetVolumeWarning = purchaserConfigVo.NetVolumeWarning;
                        viewModel.JinWeightWarning = purchaserConfigVo.JinWeightWarning;
                        viewModel.PoundBottomWarning = purchaserConfigVo.PoundBottomWarning;
                    }
                });
            }, WorkItemPriority.Normal);
        }

        /// <summary>
        /// Selecting all text on focus lets typing replace the whole value instead of inserting
        /// into it.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            (sender as TextBox).SelectAll();

        }
    }
}
