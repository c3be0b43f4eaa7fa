/*
 * Container page that swaps ProfitPageContent between a table page and a statistics page, creating
 * each one on first use and keeping it for later switches so its state survives navigation. The
 * first Loaded event shows the table page; GoProfitStatisticsPage then switches to the statistics
 * view and copies a report's figures and time range into that page's view model.
 */
using System.Windows;
using System.Windows.Controls;
using Syrenix.Biz.Model.Vo;
using Syrenix.ViewModels.Profit;

namespace Syrenix.Pages.PurchaseSale.Profit
{
    public partial class ProfitMainPage : Border
    {
        private ProfitTablePage _profitTablePage;
        private ProfitStatisticsPage _profitStatisticsPage;
        /// <summary>
        /// Loaded can fire again whenever the page re-enters the visual tree, so this flag makes
        /// only the first one force the table page in.
        /// </summary>
        private bool firstInitialized = true;

        public ProfitMainPage()
        {
            InitializeComponent();
        }

        private void ProfitMainPage_OnLoaded(object sender, RoutedEventArgs e)
        {
            if (this.firstInitialized)
            {
                this.firstInitialized = false;
                this.GoProfitTablePage();
            }
        }

        /// <summary>
        /// 前往统计报表页面
        /// </summary>
        public void GoProfitTablePage()
        {
            if (this._profitTablePage == null)
            {
                this._profitTablePage = new ProfitTablePage(this);
            }

            // Reassigning only when different avoids resetting content that is already displayed.
            if (this.ProfitPageContent.Content != this._profitTablePage)
            {
                this.ProfitPageContent.Content = this._profitTablePage;
            }
        }

        /// <summary>
        /// 前往统计分析页面
        /// </summary>
        public void GoProfitStatisticsPage(string sTime, string eTime, ProfitStatisticsReportVo profitStatisticsReportVo)
        {
            if (this._profitStatisticsPage == null)
            {
                // The table page reference passed here is the one GoProfitTablePage created; it is
                // null if that method has not run yet.
                this._profitStatisticsPage = new ProfitStatisticsPage(this,this._profitTablePage);
            }

            if (this.ProfitPageContent.Content != this._profitStatisticsPage)
            {
                this.ProfitPageContent.Content = this._profitStatisticsPage;
            }

            // The cast assumes the statistics page's DataContext is a ProfitStatisticsViewModel;
            // each call overwrites every figure, so switching reports never leaves values from an
            // earlier one.
            var profitStatisticsViewModel = this._profitStatisticsPage.DataContext as ProfitStatisticsViewModel;
            profitStatisticsViewModel.StartTime = sTime;
            profitStatisticsViewModel.EndTime = eTime;
            // BuildTime records the local moment of navigation as text, not a time taken from the
            // report.
            profitStatisticsViewModel.BuildTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            profitStatisticsViewModel.ExchangeCollectPrice = profitStatisticsReportVo.ExchangeCollectPrice;
            profitStatisticsViewModel.ExchangeSalePrice = profitStatisticsReportVo.ExchangeSalePrice;
            profitStatisticsViewModel.RemainProfitLossCost = profitStatisticsReportVo.RemainProfitLossCost;
            profitStatisticsViewModel.RemainActualCost = profitStatisticsReportVo.RemainActualCost;
            profitStatisticsViewModel.AttendanceSalaryPrice = profitStatisticsReportVo.AttendanceSalaryPrice;
            profitStatisticsViewModel.GrossProfitPrice = profitStatisticsReportVo.GrossProfitPrice;
            profitStatisticsViewModel.StockOtherPrice = profitStatisticsReportVo.StockOtherPrice;
            profitStatisticsViewModel.BusinessProfitPrice = profitStatisticsReportVo.BusinessProfitPrice;
            profitStatisticsViewModel.ExpenseIncomePrice = profitStatisticsReportVo.ExpenseIncomePrice;
            profitStatisticsViewModel.TallyBookIncomePrice = profitStatisticsReportVo.TallyBookIncomePrice;
            profitStatisticsViewModel.ExpenseOutcomePrice = profitStatisticsReportVo.ExpenseOutcomePrice;
            profitStatisticsViewModel.TallyBookOutcomePrice = profitStatisticsReportVo.TallyBookOutcomePrice;
            profitStatisticsViewModel.RetainedProfitPrice = profitStatisticsReportVo.RetainedProfitPrice;
            profitStatisticsViewModel.ProductProfitRate = profitStatisticsReportVo.ProductProfitRate;
            profitStatisticsViewModel.InvestmentRate = profitStatisticsReportVo.InvestmentRate;
        }
    }
}
