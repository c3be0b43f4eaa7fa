/*
 * Closes the print-complete dialog, or closes it and opens the print record page in the track
 * frame.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Support;

namespace Syrenix.Pages.MyApp.Track
{
    /// <summary>
    /// 打印完成：关闭，或去打码记录
    /// </summary>
    public partial class TrackPrinterCompleteDialog : Border
    {
        /// <summary>
        /// The route page that opened this dialog; it is passed as the source page when going to
        /// the print records.
        /// </summary>
        private TrackStartPrintRoutePage trackStartPrintRoutePage;

        public TrackPrinterCompleteDialog(TrackStartPrintRoutePage trackStartPrintRoutePage)
        {
            InitializeComponent();
            this.trackStartPrintRoutePage = trackStartPrintRoutePage;
        }

        private void BtnPrintRecord_Click(object sender, RoutedEventArgs e)
        {
            // The dialog host is hidden before navigating, so the dialog doesn't stay over the
            // record page.
            TrackDialogHost.Hide();
            UIPage.GoToPage(UIPage.FRAME_TRACK_MAIN, trackStartPrintRoutePage, UIPage.PAGE_URL_MY_APP_TRACK_PRINT_RECORD);
        }

        private void BtnComplete_Click(object sender, RoutedEventArgs e)
        {
            TrackDialogHost.Hide();
        }
    }
}
