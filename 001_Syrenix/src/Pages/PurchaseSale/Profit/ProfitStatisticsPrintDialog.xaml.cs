/*
 * Print dialog for the profit statistics report, which reads its figures from the DataContext of
 * the element passed to the constructor. On Loaded, RefreshData resets the copy count, loads the
 * printer list and preselects the printer saved under "profit_stats_printer_name". The print
 * button validates printer and count, then either sends an 80MM job through GBiz.ProfitService or
 * prints the ProfitStatisticsFlow document as A4 with a WPF PrintDialog, chosen by PrinterType,
 * which the radio buttons set. Both paths store the chosen printer name back under the same key.
 */
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Threading;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Skin.Windows.Controls;
using Syrenix.SDK.Future;
using Syrenix.Support;
using Syrenix.ViewModels;
using Syrenix.ViewModels.Profit;
using Action = Syrenix.SDK.Future.Action;

namespace Syrenix.Pages.PurchaseSale.Profit
{
    public partial class ProfitStatisticsPrintDialog: Border
    {
        /// <summary>
        /// Supplies the ProfitStatisticsViewModel that both print paths read from; only its
        /// DataContext is used.
        /// </summary>
        private FrameworkElement _profitStatisticsPage;
        /// <summary>
        /// Created on the first A4 print and reused, so later prints refill the same document's
        /// view model.
        /// </summary>
        private ProfitStatisticsFlow _profitStatisticsFlow;

        public ProfitStatisticsPrintDialog(FrameworkElement profitStatisticsPage)
        {
            InitializeComponent();

            this._profitStatisticsPage = profitStatisticsPage;
        }

        private void BtnClose_OnClick(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void BtnPrint_Click(object sender, RoutedEventArgs e)
        {
            var printButton = sender as Button;
            var profitPrintViewModel = this.DataContext as ProfitStatisticsPrintViewModel;
            var printerId = profitPrintViewModel.PrinterId;
            var printCount = profitPrintViewModel.PrintCount;
            // Printers are matched by Id; RefreshData gives each printer the same string as Id and
            // Name.
            var printer = profitPrintViewModel.Printers.FirstOrDefault(x => x.Id == printerId);

            if (string.IsNullOrWhiteSpace(printerId) || printer == null)
            {
                Growl.Error("打印机型不能为空");
                return;
            }
            if (profitPrintViewModel.PrintCount <= 0)
            {
                Growl.Error("打印张数必须大于0");
                return;
            }
            var printerName = printer.Name;
            // PrinterType 1 means the 80MM radio button; any other value, including the 2 set by
            // the other button, takes the A4 path.
            if (profitPrintViewModel.PrinterType == 1)
            {
                this.Print80MM(printButton, printerName, printCount);
            }
            else
            {
                this.PrintA4(printButton, printerName, printCount);
            }

            // The dialog is hidden right after starting the job, while the 80MM call may still be
            // running on a worker thread and the A4 printing is still queued on the dispatcher.
            DialogHost.Hide("MainDialogHost");
        }

        public void Print80MM(Button button, string printerName, int printCount)
        {
            // The button stays disabled until the service call returns, which keeps repeated
            // clicks from sending more jobs meanwhile.
            button.IsEnabled = false;
            var statisticsViewModel = this._profitStatisticsPage.DataContext as ProfitStatisticsViewModel;
            // The figures are read into a new print object here, on the UI thread, before the work
            // item is queued.
            var profitPrintVo = new ProfitStatisticsReportPrintVo();
            profitPrintVo.StartTime = statisticsViewModel.StartTime;
            profitPrintVo.EndTime = statisticsViewModel.EndTime;
            profitPrintVo.BuildTime = statisticsViewModel.BuildTime;
            profitPrintVo.ExchangeCollectPrice = statisticsViewModel.ExchangeCollectPrice;
            profitPrintVo.ExchangeSalePrice = statisticsViewModel.ExchangeSalePrice;
            profitPrintVo.RemainProfitLossCost = statisticsViewModel.RemainProfitLossCost;
            profitPrintVo.RemainActualCost = statisticsViewModel.RemainActualCost;
            profitPrintVo.AttendanceSalaryPrice = statisticsViewModel.AttendanceSalaryPrice;
            profitPrintVo.GrossProfitPrice = statisticsViewModel.GrossProfitPrice;
            profitPrintVo.StockOtherPrice = statisticsViewModel.StockOtherPrice;
            profitPrintVo.BusinessProfitPrice = statisticsViewModel.BusinessProfitPrice;
            profitPrintVo.ExpenseIncomePrice = statisticsViewModel.ExpenseIncomePrice;
            profitPrintVo.TallyBookIncomePrice = statisticsViewModel.TallyBookIncomePrice;
            profitPrintVo.ExpenseOutcomePrice = statisticsViewModel.ExpenseOutcomePrice;
            profitPrintVo.TallyBookOutcomePrice = statisticsViewModel.TallyBookOutcomePrice;
            profitPrintVo.RetainedProfitPrice = statisticsViewModel.RetainedProfitPrice;
            profitPrintVo.ProductProfitRate = statisticsViewModel.ProductProfitRate;
            profitPrintVo.InvestmentRate = statisticsViewModel.InvestmentRate;

            FutureUtils.QueueWorkItem(() =>
            {
                // The cast to short wraps above 32767 in unchecked code, for example 40000 becomes
                // -25536.
                var bizResult = GBiz.ProfitService.PrintStatistics(printerName, (short)printCount, profitPrintVo);
                Dispatcher.Invoke(() =>
                {
                    button.IsEnabled = true;
                });
                if (bizResult.Flag)
                {
                    // The printer name is saved only after a successful print, so a failing
                    // printer does not become the preselected one.
                    GBiz.DataConfigService.SetDataConfig("profit_stats_printer_name", printerName);
                }
                else
                {
                    Dispatcher.Invoke(() =>
                    {
                        UIHelper.HandleRemoteResult(bizResult);
                    });
                }
            }, WorkItemPriority.BelowNormal);
        }

        public void PrintA4(Button button, string printerName, int printCount)
        {
            button.IsEnabled = false;
            var statisticsViewModel = this._profitStatisticsPage.DataContext as ProfitStatisticsViewModel;
            if (this._profitStatisticsFlow == null)
            {
                this._profitStatisticsFlow = new ProfitStatisticsFlow();
            }
            // CompanyName is set only for A4; the 80MM path does not set it.
            var statisticsFlowViewModel = this._profitStatisticsFlow.DataContext as ProfitStatisticsFlowViewModel;
            statisticsFlowViewModel.StartTime = statisticsViewModel.StartTime;
            statisticsFlowViewModel.EndTime = statisticsViewModel.EndTime;
            statisticsFlowViewModel.BuildTime = statisticsViewModel.BuildTime;
            statisticsFlowViewModel.CompanyName = statisticsViewModel.CompanyName;
            statisticsFlowViewModel.ExchangeCollectPrice = statisticsViewModel.ExchangeCollectPrice;
            statisticsFlowViewModel.ExchangeSalePrice = statisticsViewModel.ExchangeSalePrice;
            statisticsFlowViewModel.RemainProfitLossCost = statisticsViewModel.RemainProfitLossCost;
            statisticsFlowViewModel.RemainActualCost = statisticsViewModel.RemainActualCost;
            statisticsFlowViewModel.AttendanceSalaryPrice = statisticsViewModel.AttendanceSalaryPrice;
            statisticsFlowViewModel.GrossProfitPrice = statisticsViewModel.GrossProfitPrice;
            statisticsFlowViewModel.StockOtherPrice = statisticsViewModel.StockOtherPrice;
            statisticsFlowViewModel.BusinessProfitPrice = statisticsViewModel.BusinessProfitPrice;
            statisticsFlowViewModel.ExpenseIncomePrice = statisticsViewModel.ExpenseIncomePrice;
            statisticsFlowViewModel.TallyBookIncomePrice = statisticsViewModel.TallyBookIncomePrice;
            statisticsFlowViewModel.ExpenseOutcomePrice = statisticsViewModel.ExpenseOutcomePrice;
            statisticsFlowViewModel.TallyBookOutcomePrice = statisticsViewModel.TallyBookOutcomePrice;
            statisticsFlowViewModel.RetainedProfitPrice = statisticsViewModel.RetainedProfitPrice;
            statisticsFlowViewModel.ProductProfitRate = statisticsViewModel.ProductProfitRate;
            statisticsFlowViewModel.InvestmentRate = statisticsViewModel.InvestmentRate;
            var pdlg = new PrintDialog();
            var printServer = new LocalPrintServer();
            // The queue is looked up by name on the local print server, so printerName must match
            // an installed printer's name.
            pdlg.PrintQueue = new PrintQueue(printServer, printerName);

            var paginator = ((IDocumentPaginatorSource)this._profitStatisticsFlow).DocumentPaginator;
            // ApplicationIdle priority runs the printing after pending binding and layout work, so
            // the document shows the values just assigned to its view model before it is
            // paginated.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                // Each copy is a separate PrintDocument job; a count of 3 sends three jobs as the
                // loop counts printCount down to 0.
                while (printCount > 0)
                {
                    pdlg.PrintDocument(paginator, "利润统计打印");
                    printCount--;
                }
                button.IsEnabled = true;
                DialogHost.Hide("MainDialogHost");
            }), DispatcherPriority.ApplicationIdle);

            // The printer name is saved on a worker thread right away, independently of whether
            // the queued printing later succeeds.
            FutureUtils.QueueWorkItem(() =>
            {
                GBiz.DataConfigService.SetDataConfig("profit_stats_printer_name", printerName);
            }, WorkItemPriority.BelowNormal);
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogHost.Hide("MainDialogHost");
        }

        private void ProfitStatisticsPrintDialog_OnLoaded(object sender, RoutedEventArgs e)
        {
            this.RefreshData();
        }

        /// <summary>
        /// Called from Loaded, so each time the dialog is shown the count returns to 1 and the
        /// printer list is reloaded.
        /// </summary>
        public void RefreshData()
        {
            var statisticsPrintViewModel = this.DataContext as ProfitStatisticsPrintViewModel;
            statisticsPrintViewModel.PrintCount = 1;
            //1.加载打印机
            var printerListWir = FutureUtils.QueueWorkItem(state =>
            {
                var printerListBizVo = GBiz.CommonService.GetPrinters();
                var printerList = printerListBizVo.Data;
                Dispatcher.Invoke(() =>
                {
                    // Clearing first keeps repeated loads from duplicating entries; a null or
                    // empty list leaves no printers to choose.
                    statisticsPrintViewModel.Printers.Clear();
                    if (printerList != null && printerList.Count > 0)
                    {
                        foreach (string s in printerList)
                        {
                            var printerViewModel = new PrinterViewModel();
                            // Id and Name both hold the printer name string.
                            printerViewModel.Id = s;
                            printerViewModel.Name = s;
                            statisticsPrintViewModel.Printers.Add(printerViewModel);
                        }
                    }
                });
                return printerListBizVo;
            });

            FutureUtils.QueueWorkItem(() =>
            {
                //2.获取配置的打印机
                string printerName = GBiz.DataConfigService.GetDataConfigValue("profit_stats_printer_name");
                //等待打印机列表获取完毕                 
                printerListWir.GetResult();
                // GetResult above waits for the first item, whose Dispatcher.Invoke has already
                // filled Printers, so the lookup sees the full list.
                if (!string.IsNullOrWhiteSpace(printerName))
                {
                    // A saved name that is no longer in the list leaves PrinterId as it was, so no
                    // printer is preselected from the configuration.
                    var printerViewModel = statisticsPrintViewModel.Printers.FirstOrDefault(x => x.Name == printerName);
                    if (printerViewModel != null)
                    {
                        statisticsPrintViewModel.PrinterId = printerViewModel.Id;
                    }
                }
            }, WorkItemPriority.BelowNormal);
        }

        private void RbtnPrintType_OnChecked(object sender, RoutedEventArgs e)
        {
            var statisticsPrintViewModel = this.DataContext as ProfitStatisticsPrintViewModel;
            // The choice is made from the button's Content text: exactly "80MM" gives 1, anything
            // else gives 2.
            if (System.Convert.ToString((sender as RadioButton).Content) == "80MM")
            {
                statisticsPrintViewModel.PrinterType = 1;
            }
            else
            {
                statisticsPrintViewModel.PrinterType = 2;
            }
        }
    }
}
