/*
 * Prints the trace code labels of a job and hands the outcome to the route page. On load it copies
 * the printer, template, code ids and count from TrackPrinterLoadingViewModel, then sends the
 * printer and ids to the print service in a background work item. Back on the UI thread it hides
 * the dialog host, then calls PrintComplete on success or, after reporting the error, PrintFailure
 * with the same job so it can be retried.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;

namespace Syrenix.Pages.MyApp.Track
{
    /// <summary>
    /// 正在打印：打印追溯码标签，完成或失败后换成相应的对话框
    /// </summary>
    public partial class TrackPrinterLoadingDialog : Border
    {
        private TrackStartPrintRoutePage trackStartPrintRoutePage;

        public TrackPrinterLoadingDialog(TrackStartPrintRoutePage trackStartPrintRoutePage)
        {
            InitializeComponent();
            this.trackStartPrintRoutePage = trackStartPrintRoutePage;
        }

        /// <summary>
        /// Runs on every showing, as the page's Print fills the view model before each.
        /// </summary>
        private void TrackPrinterLoadingDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as TrackPrinterLoadingViewModel;
            // The values are read on the UI thread before queuing, so the work item never touches
            // the view model; template and count are only passed on, not sent to the service.
            var printName = viewModel.PrintName;
            var trackTemplate = viewModel.TrackTemplate;
            var trackPrintIdList = viewModel.TrackPrintIdList;
            var printCount = viewModel.PrintCount;
            FutureUtils.QueueWorkItem(() =>
            {
                var bizVo = GBiz.TrackPrintService.PrintLabels(printName, trackPrintIdList);
                Dispatcher.Invoke(() =>
                {
                    TrackDialogHost.Hide();
                    if (bizVo.Flag)
                    {
                        trackStartPrintRoutePage.PrintComplete(trackTemplate, printCount);
                        return;
                    }
                    UIHelper.HandleTrackRemoteResult(bizVo);
                    trackStartPrintRoutePage.PrintFailure(printName, trackTemplate, trackPrintIdList, printCount);
                });
            }, WorkItemPriority.Normal);
        }
    }
}
