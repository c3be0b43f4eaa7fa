/*
 * Lists print records by date range and keyword, and opens a detail dialog for a chosen record.
 * The date buttons only set StartDateTime and EndDateTime; nothing is fetched until Search or the
 * first load calls RefreshData. RefreshData copies the filter on the UI thread and requests page
 * one from TrackPrintService on a background work item. It then rebuilds TrackPrints with serial
 * numbers and scrolls the grid to the top.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;
using Syrenix.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Syrenix.Skin.Helper;

namespace Syrenix.Pages.MyApp.Track
{
    public partial class TrackPrintRecordPage
    {
        /// <summary>
        /// Created on first use by BtnScan_Click and reused afterwards, so later openings only
        /// change the Id on its view model.
        /// </summary>
        private TrackPrintRecordInfoDialog trackPrintRecordInfoDialog;

        /// <summary>
        /// 防止分页BUG
        /// </summary>
        private bool canRefreshPage = true;

        /// <summary>
        /// dataGrid的scrollViewer
        /// </summary>
        private ScrollViewer dataGridScrollViewer;
        
        /// <summary>
        /// 只渲染一次
        /// </summary>
        private bool rendered = false;
        
        /// <summary>
        /// 序列
        /// </summary>
        private int serial;
        public TrackPrintRecordPage()
        {
            InitializeComponent();
        }
        #region Event

        /// <summary>
        /// 全部日期
        /// </summary>
        private void RioBtnToDay_OnClick(object sender, RoutedEventArgs e)
        {
            var trackPrintRecordViewModel = DataContext as TrackPrintRecordViewModel;
            // Both ends are the current moment; RefreshData keeps only the day part, so the search
            // covers today alone.
            trackPrintRecordViewModel.StartDateTime = DateTime.Now;
            trackPrintRecordViewModel.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// 昨天
        /// </summary>
        private void RioBtnYesterday_OnClick(object sender, RoutedEventArgs e)
        {
            var trackPrintRecordViewModel = DataContext as TrackPrintRecordViewModel;
            trackPrintRecordViewModel.StartDateTime = DateTime.Now.AddDays(-1);
            trackPrintRecordViewModel.EndDateTime = DateTime.Now.AddDays(-1);
        }

        /// <summary>
        /// 最近7天
        /// </summary>
        private void RioBtnSeven_OnClick(object sender, RoutedEventArgs e)
        {
            var trackPrintRecordViewModel = DataContext as TrackPrintRecordViewModel;
            // Start is exactly seven days before now: clicked at 15:00, it is 15:00 seven days
            // ago, and the day strings sent are those of seven days ago and today.
            trackPrintRecordViewModel.StartDateTime = DateTime.Now.AddDays(-7);
            trackPrintRecordViewModel.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// 最近30天
        /// </summary>
        private void RioBtnThirty_OnClick(object sender, RoutedEventArgs e)
        {
            var trackPrintRecordViewModel = DataContext as TrackPrintRecordViewModel;
            trackPrintRecordViewModel.StartDateTime = DateTime.Now.AddDays(-30);
            trackPrintRecordViewModel.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// 自定义
        /// </summary>
        private void RioBtnCustom_OnClick(object sender, RoutedEventArgs e)
        {
            var trackPrintRecordViewModel = DataContext as TrackPrintRecordViewModel;
            trackPrintRecordViewModel.StartDateTime = DateTime.Now;
            trackPrintRecordViewModel.EndDateTime = DateTime.Now;
        }

        /// <summary>
        /// 搜索按钮
        /// </summary>
        private void BtnSearch_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        private void DataGrid_OnScrollChanged(object sender, ScrollChangedEventArgs e)
        {
        }
        #endregion

        #region CellTemplate

        private void BtnScan_Click(object sender, RoutedEventArgs e)
        {
            var button = sender as Button;
            var trackPrintViewModel = button.DataContext as TrackPrintViewModel;
            // The dialog's own Loaded handler fetches its items, so the Id is set on its view
            // model before Show.
            if (trackPrintRecordInfoDialog == null)
                trackPrintRecordInfoDialog = new TrackPrintRecordInfoDialog();
            var model = trackPrintRecordInfoDialog.DataContext as TrackPrintRecordInfoViewModel;
            model.Id = trackPrintViewModel.Id;

            TrackDialogHost.Show(trackPrintRecordInfoDialog);
        }
        #endregion

        private void TrackPrintRecordPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once for the same page instance; rendered limits the
            // automatic fetch to the first time, after which only Search refreshes.
            if (!rendered)
            {
                rendered = true;
                RefreshData();
            }
        }

        public void RefreshData()
        {
            var trackPrintRecordViewModel = DataContext as TrackPrintRecordViewModel;
            // Every refresh restarts at page one, so a new search never keeps an old page index.
            trackPrintRecordViewModel.PageIndex = 1;
            var pageIndex = trackPrintRecordViewModel.PageIndex;
            var pageSize = trackPrintRecordViewModel.PageSize;
            canRefreshPage = true;
            // Serial numbers restart at 1 and rise by one per row: three records get 1, 2 and 3.
            serial = 1;
            // Dates become year-month-day strings without the time, and a null date passes null;
            // these values are copied here so the worker never reads the view model.
            string sTime = trackPrintRecordViewModel.StartDateTime?.ToString("yyyy-MM-dd");
            string eTime = trackPrintRecordViewModel.EndDateTime?.ToString("yyyy-MM-dd");
            var keyword = trackPrintRecordViewModel.Keyword;

            TrackBusyIndicator.Show();
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.TrackPrintService.GetAllByPage(sTime, eTime, keyword, pageIndex, pageSize);
                Dispatcher.Invoke(() =>
                {
                    // Hidden before the result is checked, so the indicator closes whether the
                    // call fails or succeeds.
                    TrackBusyIndicator.Hide();
                });
                if (!bizVo.Flag)
                {
                    // On failure the existing rows are left as they were.
                    Dispatcher.Invoke(() => UIHelper.HandleTrackRemoteResult(bizVo));
                    return;
                }

                var list = bizVo.Data;

                Dispatcher.Invoke(() =>
                {
                    trackPrintRecordViewModel.TrackPrints.Clear();
                    foreach (var trackPrint in list)
                    {
                        var trackPrintViewModel = new TrackPrintViewModel();
                        trackPrintViewModel.Id = trackPrint.Id.GetValueOrDefault();
                        trackPrintViewModel.Serial = serial++;
                        trackPrintViewModel.EnterpriseName = trackPrint.EnterpriseName;
                        trackPrintViewModel.ProductName = trackPrint.ProductName;
                        trackPrintViewModel.ProductBatchNumber = trackPrint.ProductBatchNumber;
                        trackPrintViewModel.PrintCount = trackPrint.PrintCount.GetValueOrDefault();
                        trackPrintViewModel.AddTime = trackPrint.AddTime;
                        trackPrintRecordViewModel.TrackPrints.Add(trackPrintViewModel);
                    }

                    // After the rows are replaced, the grid jumps to its top so the first row of
                    // the new result is visible.
                    GetDataGridScrollViewer().ScrollToTop();
                });
            }, WorkItemPriority.Normal);
        }
        
        private ScrollViewer GetDataGridScrollViewer()
        {
            // The ScrollViewer is looked up in the visual tree of DgTrackPrints on first use and
            // kept for later calls.
            if (dataGridScrollViewer == null)
                dataGridScrollViewer = VisualHelper.GetChild<ScrollViewer>(DgTrackPrints);
            return dataGridScrollViewer;
        }
    }
}
