/*
 * Code-behind for a profit statistics view that keeps the main profit page and the table page it
 * was built with. Its buttons print through a dialog, close the main dialog host, go back to the
 * table page, or rebuild the report. When loaded, it reads the session's company name on a worker
 * thread and writes it to the view model on the UI thread.
 */
using System;
using System.Windows;
using Syrenix.Biz.Support;
using Syrenix.SDK.Future;
using Syrenix.Skin.Windows.Controls;
using Syrenix.ViewModels.Profit;

namespace Syrenix.Pages.PurchaseSale.Profit
{
    public partial class ProfitStatisticsPage
    {
        private ProfitStatisticsPrintDialog _profitStatisticsPrintDialog;
        private ProfitMainPage _profitMainPage;
        private ProfitTablePage _profitTablePage;

        public ProfitStatisticsPage(ProfitMainPage profitMainPage, ProfitTablePage profitTablePage)
        {
            InitializeComponent();
            _profitMainPage = profitMainPage;
            _profitTablePage = profitTablePage;
        }
        
        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            // The print dialog is created on the first click and then reused, so it keeps its
            // state between openings.
            if (_profitStatisticsPrintDialog == null) _profitStatisticsPrintDialog = new ProfitStatisticsPrintDialog(this);

            DialogHost.Show(_profitStatisticsPrintDialog);
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            // This hides the host by its identifier rather than by dialog instance.
            DialogHost.Hide("MainDialogHost");
        }

        private void ProfitStatisticsDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            var dataContext = DataContext as ProfitStatisticsViewModel;

            // The session is read off the UI thread, and the assignment goes back through the
            // Dispatcher because the view model property is bound to the view.
            FutureUtils.QueueWorkItem(() =>
            {
                var item = LocalSession.Authority;
                if (item != null)
                    Dispatcher.Invoke(new System.Action(() =>
                    {
                        dataContext.CompanyName = item.CompanyName;
                    }));
            }, WorkItemPriority.Normal);
        }

        private void BtnBack_Click(object sender, RoutedEventArgs e)
        {
            _profitMainPage.GoProfitTablePage();
        }

        private void BtnRefresh_Click(object sender, RoutedEventArgs e)
        {
            // Refresh rebuilds the report on the table page this view was built with.
            _profitTablePage.BuildReport();
        }
    }
}
