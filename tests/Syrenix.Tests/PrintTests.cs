/*
 * Sends each print job through GBiz and asserts on the text read back from the PDF that the
 * printer writes. Every test first calls PrintedPdf.Setup, which resets the stored session and
 * saves small-slip printer settings for the given printer name. PrintedPdf.Print then runs the
 * job, waits for a new finished PDF and returns its text with all whitespace removed. Labels and
 * values therefore run together in the expected strings, for example "净重512KG". The last test
 * points the settings at a blank or unknown printer and expects every job to fail with a message
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// The print jobs of the orders and tally entries, printed through GBiz to the CUPS-PDF printer
    /// "PDF" and read back from the PDF it writes.
    /// </summary>
    public class PrintTests
    {
        [Fact]
        public void SaleOrderPrintsItsFigures()
        {
            // Setup runs in every test because it replaces the session and the printer settings
            // that the job reads.
            PrintedPdf.Setup("PDF");

            string text = PrintedPdf.Print(() => GBiz.ExchangeSaleOrderService.PrintOrder(new ExchangeSaleOrderPrintVo
            {
                Sn = "XS20240501001", BuyerName = "张三", ProductName = "苹果", OrderTime = "2024-05-01 08:30",
                UnitPrice = 4, RoughVolume = 600, TareVolume = 88, NetVolume = 512, TotalVolume = 1024, TotalPrice = 4096, Remark = "早市"
            }));

            // With whitespace stripped, each label is followed directly by its value.
            Assert.Contains("出售单", text);
            Assert.Contains("单据编号XS20240501001", text);
            Assert.Contains("净重512KG", text);
            Assert.Contains("金额4096元", text);
            // Printed because Setup turns on SmallPrintCompanyNameChecked with this company name.
            Assert.Contains(PrintedPdf.CompanyName, text);
        }

        [Fact]
        public void PurchaseOrderPrintsItsFigures()
        {
            PrintedPdf.Setup("PDF");

            string text = PrintedPdf.Print(() => GBiz.ExchangeCollectOrderService.PrintOrder(new ExchangeCollectOrderPrintVo
            {
                Sn = "SG20240502002", FarmerName = "李四", ProductName = "梨", OrderTime = "2024-05-02 09:00",
                UnitPrice = 3, NetVolume = 300, TotalVolume = 600, TotalPrice = 1800
            }));

            Assert.Contains("收购单", text);
            Assert.Contains("单据编号SG20240502002", text);
            // Unlike the sale slip, no RoughVolume or TareVolume is set, and the slip is expected
            // to show this fixed phrase.
            Assert.Contains("毛重手动输入净重", text);
            Assert.Contains("净重300KG", text);
            Assert.Contains("金额1800元", text);
        }

        [Fact]
        public void StockInOrderPrintsItsItemsAndSum()
        {
            PrintedPdf.Setup("PDF");

            string text = PrintedPdf.Print(() => GBiz.StockInOrderService.PrintStockInOrder(new StockInOrderPrintVo
            {
                Sn = "RK20240503003", StockName = "一号库", OrderTime = "2024-05-03",
                StockInOrderItemList = new List<StockInOrderItemPrintVo>
                {
                    new StockInOrderItemPrintVo { ProductName = "桃", Amount = 20, SingleVolume = 25, Volume = 500 }
                },
                StockInOrderItemPrintSum = new StockInOrderItemPrintSumVo { TotalAmount = 20, TotalVolume = 500 }
            }));

            Assert.Contains("入库单", text);
            Assert.Contains("单据编号RK20240503003", text);
            // The item row is name, amount 20, single volume 25 and volume 500, followed by 0.25,
            // which is 500 / 2000 and is derived by the slip since no such field was set.
            Assert.Contains("桃20255000.25", text);
            // The sum row repeats the pattern for the totals: 20, 500 and 0.25.
            Assert.Contains("合计205000.25", text);
        }

        [Fact]
        public void ProfitTablePrintsTheCheckedProducts()
        {
            PrintedPdf.Setup("PDF");

            string text = PrintedPdf.Print(() => GBiz.ProfitService.PrintProduct(new ProfitPrintVO
            {
                StartTime = "2024-01-01", EndTime = "2024-12-31", ShipperName = "老王",
                ProfitProductList = new List<ProfitProductPrintVO>
                {
                    new ProfitProductPrintVO { ProductName = "苹果", ExchangeCollectPrice = 200, ExchangeSalePrice = 120, ProfitLossPrice = 40, ProfitLossRate = 50, ProfitRate = 20 }
                }
            }));

            // Start and end dates are joined with a hyphen after the range label.
            Assert.Contains("统计范围：2024-01-01-2024-12-31", text);
            Assert.Contains("收购商：老王", text);
            // Name, then the figures in the columns' order: 200 bought, 120 sold, 40 profit, 50% and 20%.
            Assert.Contains("苹果020000120000004050200", text);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TallyEntryPrintsItsFigures(bool payee)
        {
            PrintedPdf.Setup("PDF");
            // The same TallyPayerPrintVo feeds both the receipt and the payment job.
            var entry = new TallyPayerPrintVo { TraderName = "王五", AccountName = "现金", Money = 750, TraderTime = new DateTime(2024, 5, 4, 13, 5, 9) };

            string text = PrintedPdf.Print(() => payee ? GBiz.TallyPayeeService.Print(entry) : GBiz.TallyPayerService.Print(entry));

            // Only the label differs between the receipt and payment slips.
            Assert.Contains(payee ? "收款金额750" : "付款金额750", text);
            // The time prints as yyyy-MM-dd HH:mm:ss, and the space between date and time is
            // stripped.
            Assert.Contains("2024-05-0413:05:09", text);
            Assert.Contains("王五", text);
        }

        [Theory]
        [InlineData("")]
        [InlineData("NoSuchPrinter")]
        public void NoPrinterGivesFailure(string printerName)
        {
            // A blank name and a name with no printer behind it must both lead to failures.
            PrintedPdf.Setup(printerName);

            // Each of the five jobs gets empty data and must return Flag false with a non-empty
            // Mistake rather than throw.
            foreach (BizVo result in new[]
            {
                GBiz.ExchangeSaleOrderService.PrintOrder(new ExchangeSaleOrderPrintVo()),
                GBiz.ExchangeCollectOrderService.PrintOrder(new ExchangeCollectOrderPrintVo()),
                GBiz.StockInOrderService.PrintStockInOrder(new StockInOrderPrintVo { StockInOrderItemList = new List<StockInOrderItemPrintVo>() }),
                GBiz.TallyPayeeService.Print(new TallyPayerPrintVo()),
                GBiz.TallyPayerService.Print(new TallyPayerPrintVo())
            })
            {
                Assert.False(result.Flag);
                Assert.False(string.IsNullOrEmpty(result.Mistake));
            }
        }
    }
}
