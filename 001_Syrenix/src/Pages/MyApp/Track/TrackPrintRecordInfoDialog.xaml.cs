/*
 * Shows the printed items of one print record in a dialog inside TrackDialogHost. Each load calls
 * RefreshData, which fetches the items for the view model's Id on a background work item. It then
 * replaces the TrackPrintItems collection on the UI thread. The busy indicator covers the fetch,
 * and failures go to UIHelper.HandleTrackRemoteResult.
 */
using Syrenix.Skin.Windows.Controls;
using Syrenix.Support;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Timer = System.Timers.Timer;
using Syrenix.SDK.Future;
using System.ComponentModel;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.MyApp.Track;

namespace Syrenix.Pages.MyApp.Track
{
    public partial class TrackPrintRecordInfoDialog
    {
        public TrackPrintRecordInfoDialog()
        {
            InitializeComponent();
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            TrackDialogHost.Hide();
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }

        private void TrackPrintRecordInfoDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loading triggers the fetch, so the Id must be set on the view model before the
            // dialog is shown.
            RefreshData();
        }

        public void RefreshData()
        {
            var trackPrintRecordInfoViewModel = DataContext as TrackPrintRecordInfoViewModel;
            TrackBusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                // The Id is read here on the worker thread when the work item runs, not when
                // RefreshData is called.
                var bizVo = GBiz.TrackPrintService.GetItems(trackPrintRecordInfoViewModel.Id);
                Dispatcher.Invoke(() =>
                {
                    // Hidden before the result is checked, so the indicator closes on failure as
                    // well as success.
                    TrackBusyIndicator.Hide();
                });
                if (!bizVo.Flag)
                {
                    Dispatcher.Invoke(() => UIHelper.HandleTrackRemoteResult(bizVo));
                    return;
                }

                var list = bizVo.Data;

                Dispatcher.Invoke(() =>
                {
                    // The collection is cleared and refilled on the UI thread; a null Id or
                    // QualityExpiration becomes its default value.
                    trackPrintRecordInfoViewModel.TrackPrintItems.Clear();
                    foreach (var trackPrint in list)
                    {
                        var trackPrintItemViewModel = new TrackPrintItemViewModel();
                        trackPrintItemViewModel.Id = trackPrint.Id.GetValueOrDefault();
						trackPrintItemViewModel.QualityExpiration = trackPrint.QualityExpiration.GetValueOrDefault();
						trackPrintItemViewModel.PrintCode = trackPrint.PrintCode;
						trackPrintItemViewModel.ProductAddress = trackPrint.ProductAddress;
						trackPrintItemViewModel.Description = trackPrint.Description;
						trackPrintItemViewModel.AddTime = trackPrint.AddTime;
						trackPrintItemViewModel.Description = trackPrint.Description;
						trackPrintItemViewModel.AntiFakeNumber = trackPrint.AntiFakeNumber;
                        trackPrintRecordInfoViewModel.TrackPrintItems.Add(trackPrintItemViewModel);
                    }
                });
            }, WorkItemPriority.Normal);
        }
    }
}
