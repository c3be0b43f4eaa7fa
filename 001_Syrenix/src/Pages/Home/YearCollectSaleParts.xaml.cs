/*
 * Loads the yearly collection summary on a worker thread and copies it into the
 * YearSummaryViewModel on the UI thread. The Loaded event and the refresh button both run this
 * same RefreshData path.
 */
using System.Windows;

namespace Syrenix.Pages.Home
{
    /// <summary>
    /// YearCollectSaleParts.xaml 的交互逻辑
    /// </summary>
    public partial class YearCollectSaleParts
    {
        public YearCollectSaleParts()
        {
            InitializeComponent();
        }

        private void YearSummaryPanel_OnLoaded(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }

        public void RefreshData()
        {
            // The view model is read once, before the work is queued, so the background code keeps
            // using the DataContext as it was when RefreshData was called. It is null if the
            // DataContext is not a YearSummaryViewModel.
            var viewModel = DataContext as ViewModels.Home.YearSummaryViewModel;
            Syrenix.SDK.Future.FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = Biz.Support.GBiz.HomeService.GetYearCollectSummary();
                // On a failed result nothing is updated and no message is shown, so the previous
                // figures stay on screen.
                if (!bizVo.Flag)
                {
                    return;
                }

                // Every view model property is set inside Dispatcher.Invoke, so the bound UI is
                // only changed on its own thread.
                Dispatcher.Invoke(() =>
                    {
                        var data = bizVo.Data;
                        viewModel.NowSummary.PurchasePrice = data.TotalCollectPrice;
                        viewModel.NowSummary.PurchaseVolume = data.TotalCollectVolume;
                        viewModel.NowSummary.PurchaseTonnage = data.TotalCollectTonnage;
                        viewModel.NowSummary.AvgPrice = data.TotalCollectAvgPrice;
                        viewModel.NowSummary.PurchaseOrderCount = data.TotalOrderNumber;

                        // A zero volume for last year would make the ratio undefined, so the
                        // proportion is shown as 100 instead.
                        if (data.TotalLastYearCollectVolume == 0)
                        {
                            viewModel.Proportion = 100;
                        }
                        else
                        {
                            // The proportion is the ratio from CalcUtils.Div scaled by 100. For
                            // example, a ratio of 1.25 becomes 125.
                            viewModel.Proportion = Biz.Utils.CalcUtils.Div(data.TotalCollectVolume, data.TotalLastYearCollectVolume, 2) * 100;
                        }

                        // The timestamp is only overwritten when the service returns one, so a
                        // missing value keeps the text shown earlier. The format string carries
                        // its own label text in front of the date.
                        if (data.LastUpdateTime != null)
                        {
                            viewModel.LastUpdateTime = data.LastUpdateTime?.ToString("更新时间:yyyy-MM-dd HH:mm:ss");
                        }

                    }
                );
            }, Syrenix.SDK.Future.WorkItemPriority.High);
        }

        private void BtnRefresh_Click(object sender, RoutedEventArgs e)
        {
            RefreshData();
        }
    }
}
