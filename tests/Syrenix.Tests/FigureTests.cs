/*
 * Checks the derived figures against orders the tests seed: the account ledger, remaining stock by
 * product and shipper, day statistics, the thirty-day price trend, product profit and the home
 * summaries. xUnit makes a new instance for each test, so the constructor gives every test a fresh
 * sign-up with one product, one shipper and one money account. The Seed helpers take those ids to
 * create purchases with Collect and sales with Sell. Ago builds back-dated order times so orders
 * can land on earlier days.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Xunit;

namespace Syrenix.Tests
{
    /// <summary>
    /// The figures the program shows, computed from the orders of a tenant of the test's own.
    /// </summary>
    [Collection("Server")]
    public class FigureTests
    {
        private readonly string product, shipper, account;

        public FigureTests(ServerFixture fixture)
        {
            fixture.SignUp();
            product = Seed.Product("苹果");
            shipper = Seed.Shipper("老王");
            account = Seed.Account("现金");
        }

        /// <summary>
        /// Returns the date the given number of days before today, followed by the time suffix;
        /// Ago(1) is yesterday at eight. With an empty suffix it gives the bare date the trend
        /// query's start takes.
        /// </summary>
        private static string Ago(int days, string time = " 08:00:00")
        {
            return DateTime.Today.AddDays(-days).ToString("yyyy-MM-dd") + time;
        }

        [Fact]
        public void AccountLedgerFollowsTheOrdersThatNameIt()
        {
            // Amounts are charged on twice the seeded volume: 50 at 2.5 costs 250 and 50 at 4
            // brings 400. The ledger lists newest first with a running balance, -250 after the
            // purchase and 150 after the sale. Removing the purchase leaves the account at the
            // sale's 400.
            string purchase = Seed.Collect(product, shipper, account, 50, 2.5m);
            Seed.Sell(product, shipper, account, 50, 4m);

            List<AccountOrderLogVo> ledger = GBiz.AccountOrderLogService.GetAllPage(account, null, null).Data;
            Assert.Equal(new[] { "sale", "collect" }, ledger.Select(x => x.OrderTypeCode));
            Assert.Equal(new[] { 150m, -250m }, ledger.Select(x => x.AccumulatePrice));
            AccountOrderLogSummaryVo summary = GBiz.AccountOrderLogService.GetAllSummary(account, DateTime.Today.ToString("yyyy-MM-dd"), DateTime.Today.ToString("yyyy-MM-dd")).Data;
            Assert.Equal(2, summary.OrderCount);
            Assert.Equal(400m, summary.InComePrice);
            Assert.Equal(250m, summary.ExpendPrice);

            Assert.True(GBiz.ExchangeCollectOrderService.RemoveCollectOrder(purchase).Flag);
            Assert.Equal(400m, GBiz.AccountService.GetSimpleList().Data.Single().RemainPrice);
        }

        [Fact]
        public void RemainByProductAndShipperAfterTwoPurchasesAndASale()
        {
            string other = Seed.Shipper("小李");
            Seed.Collect(product, shipper, account, 50, 2m, Ago(1));
            Seed.Collect(product, other, account, 30, 2m, Ago(1));
            Seed.Sell(product, shipper, account, 20, 3m);

            // Purchases of 50 and 30 less a sale of 20 leave 60, shown as 120. Each shipper holds
            // 60, and the detail counts 160 bought over three orders.
            RemainProductInfoVo byProduct = GBiz.ExchangeRemainService.GetRemainProductByPage(null).Data.Single();
            Assert.Equal(120d, byProduct.RemainVolume);
            Assert.Equal(2L, byProduct.ShipperNumber);
            List<RemainShipperInfoVo> byShipper = GBiz.ExchangeRemainService.GetRemainInfoByShipperPage(null).Data;
            Assert.Equal(new[] { 60d, 60d }, byShipper.Select(x => x.RemainVolume));
            Assert.Equal(60d, GBiz.ShipperService.GetSimpleList().Data.Single(x => x.Id == shipper).RemainVolume);
            RemainDetailSummaryVo detail = GBiz.ExchangeRemainService.GetDetailSummaryBy(null, null, null, null).Data;
            Assert.Equal(160d, detail.TotalCollectVolume);
            Assert.Equal(3L, detail.TotalOrderNumber);

            // Listed newest first, each order carries the remain after it: 100 after the purchase
            // and 60 after the sale.
            List<ShipperExchangeOrderVo> orders = GBiz.ExchangeRemainService.GetTraderListByProductShipper(shipper, product).Data;
            Assert.Equal(new[] { 2, 1 }, orders.Select(x => x.OrderType));
            Assert.Equal(new[] { 60d, 100d }, orders.Select(x => x.RemainVolume));
        }

        [Fact]
        public void StatisticsOfADayGroupPurchasesAndSalesByProduct()
        {
            string pear = Seed.Product("梨");
            Seed.Collect(product, shipper, account, 50, 2.5m);
            Seed.Collect(pear, shipper, account, 25, 2m);
            Seed.Collect(product, shipper, account, 40, 2m, Ago(1));
            Seed.Sell(product, shipper, account, 10, 4m);

            // Only today's orders count, so yesterday's 40 is left out. Apples total 100 at 2.5,
            // pears make the second collect row, and the sale of 10 at 4 brings 80.
            StatisticsOrderVo day = GBiz.ExchangeStatisticsService.Summary(DateTime.Today.ToString("yyyy-MM-dd 00:00:00"), DateTime.Today.ToString("yyyy-MM-dd 23:59:59"), null, null).Data;

            StatisticsCollectOrderVo apples = day.CollectOrderList.Single(x => x.ProductId == product);
            Assert.Equal(2, day.CollectOrderList.Count);
            Assert.Equal(100d, apples.TotalVolume);
            Assert.Equal(2.5m, apples.AvgPrice);
            Assert.Equal(80m, day.SaleOrderList.Single().TotalPrice);
        }

        [Fact]
        public void ReportTrendGivesEachDayOfThirtyThisYearAndLast()
        {
            Seed.Collect(product, shipper, account, 50, 2.5m);
            Seed.Collect(product, shipper, account, 50, 1.5m, Ago(2));

            // The range runs over thirty days, from 29 days ago to today, for this year and last.
            // The two equal purchases at 2.5 and 1.5 average 2, and yesterday has no order, so it
            // shows zero volume.
            ReportTrendSummaryVo trend = GBiz.ExchangeReportService.GetTrendThirtyAvgPrice(Ago(29, string.Empty), DateTime.Today.ToString("yyyy-MM-dd"), null, null).Data;

            Assert.Equal(2m, trend.TotalAvgPrice);
            Assert.Equal(new[] { DateTime.Today.Year, DateTime.Today.Year - 1 }, trend.YearSummaryList.Select(x => x.Year));
            List<ReportMonthDaySummaryVo> days = trend.YearSummaryList[0].MonthDaySummaryList;
            Assert.Equal(30, days.Count);
            Assert.Equal(DateTime.Today, days.Last().MonthDay);
            Assert.Equal(2.5m, days.Last().AvgPrice);
            Assert.Equal(0m, days[days.Count - 2].Volume);
        }

        [Fact]
        public void ProfitOfAProductValuesTheRemainAtThePurchasePrice()
        {
            Seed.Collect(product, shipper, account, 50, 2m);
            Seed.Sell(product, shipper, account, 20, 3m);

            // Selling 20 of the 50 bought at 2 leaves 60, worth 120 at the purchase price. The
            // sale's 120 less the 80 cost gives 40, which is 50 percent of that cost and 20
            // percent of the 200 bought.
            ProfitProductVO profit = GBiz.ProfitService.ListProduct(null, null, null, null).Data.Single();

            Assert.Equal(60d, profit.RemainVolume);
            Assert.Equal(120m, profit.RemainPrice);
            Assert.Equal(80m, profit.RemainActualCost);
            Assert.Equal(40m, profit.ProfitLossPrice);
            Assert.Equal(50d, profit.ProfitLossRate);
            Assert.Equal(20d, profit.ProfitRate);
            ProfitStatisticsReportVo report = GBiz.ProfitService.StatisticsReport(null, null, null, null).Data;
            Assert.Equal(40m, report.GrossProfitPrice);
            Assert.Equal(20d, report.ProductProfitRate);
        }

        [Fact]
        public void HomeShowsTodayYesterdayAndTheYear()
        {
            Seed.Collect(product, shipper, account, 50, 2.5m);
            Seed.Collect(product, shipper, account, 25, 2m, Ago(1));
            // This order falls in the previous year. When today is the year's first day, yesterday
            // also belongs to last year, so the yearly totals move yesterday's 50 from one year to
            // the other.
            Seed.Collect(product, shipper, account, 20, 2m, DateTime.Today.Year - 1 + "-06-15 08:00:00");

            HomeDayCollectVo day = GBiz.HomeService.GetDayCollectSummary().Data;
            Assert.Equal(100d, day.TodayCollectVolume);
            Assert.Equal(250m, day.TodayCollectPrice);
            Assert.Equal(1, day.TodayCollectOrderCount);
            Assert.Equal(2m, day.YesterdayCollectAvgPrice);

            bool yesterdayThisYear = DateTime.Today.AddDays(-1).Year == DateTime.Today.Year;
            HomeYearCollectVo year = GBiz.HomeService.GetYearCollectSummary().Data;
            Assert.Equal(yesterdayThisYear ? 150d : 100d, year.TotalCollectVolume);
            Assert.Equal(yesterdayThisYear ? 40d : 90d, year.TotalLastYearCollectVolume);
        }
    }
}
