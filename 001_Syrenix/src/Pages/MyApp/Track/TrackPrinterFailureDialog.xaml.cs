/*
 * Lets the user retry a failed label print: retry reads the job from the
 * TrackPrinterFailureViewModel in DataContext, closes the dialog and hands the same printer,
 * template, code ids and count back to the route page's Print, so no new codes are made, while
 * cancel only closes the dialog.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Support;
using Syrenix.ViewModels.MyApp.Track;

namespace Syrenix.Pages.MyApp.Track
{
    /// <summary>
    /// 打印失败：可用同样的追溯码重新打印
    /// </summary>
    public partial class TrackPrinterFailureDialog : Border
    {
        private TrackStartPrintRoutePage trackStartPrintRoutePage;

        public TrackPrinterFailureDialog(TrackStartPrintRoutePage trackStartPrintRoutePage)
        {
            InitializeComponent();
            this.trackStartPrintRoutePage = trackStartPrintRoutePage;
        }

        private void BtnRetry_Click(object sender, RoutedEventArgs e)
        {
            var viewModel = DataContext as TrackPrinterFailureViewModel;
            TrackDialogHost.Hide();
            trackStartPrintRoutePage.Print(viewModel.PrintName, viewModel.TrackTemplate, viewModel.TrackPrintIdList, viewModel.PrintCount);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            TrackDialogHost.Hide();
        }
    }
}
