/*
 * Sends every report request as one ScanExchangeReportReqRO, built by Scan, to the matching
 * ExchangeReportHttpService call. Each reply then goes through RemoteResults, which checks
 * transport, HTTP status and business code before any mapping runs. The mapping lambdas replace
 * missing numbers with zero, so the pages always get plain values, and they turn order-time
 * strings into dates through ToDate. The daily volume report and the per-year comparison share
 * ToDayVolume, so both charts date their points the same way.
 */
namespace Syrenix.Biz.Service
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Remote.RBO;
    using Syrenix.Biz.Model.Remote.RDTO;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the report remote service. Every report takes the same filter: a time range and the
    /// shippers and products to include (empty lists for all).
    /// </summary>
    [InjectService]
    public class ExchangeReportService
    {
        [InjectProperty]
        public ExchangeReportHttpService ExchangeReportHttpService { get; set; }

        /**
         * 最近收车量（按天）
         */
        public BizVo<List<ReportDayOfMonthCollectVolumeVo>> GetLastMonthCollectVolume(string sTime, string eTime, List<string> shipperIds, List<string> productIds)
        {
            // If any check on the reply fails, the result is a failed BizVo and ToDayVolume never
            // runs. A successful reply with no list gives an empty list, so the page can bind it
            // without a null check.
            return RemoteResults.MapList(this.ExchangeReportHttpService.VolumeList(Scan(sTime, eTime, shipperIds, productIds)), ToDayVolume);
        }

        /**
         * 各产品收车量占比
         */
        public BizVo<List<ReportProportionVolumeVo>> GetProportionVolume(string sTime, string eTime, List<string> shipperIds, List<string> productIds)
        {
            // A product whose volume is missing shows 0 instead of being dropped, so the
            // proportions still cover every product the server sent.
            return RemoteResults.MapList(this.ExchangeReportHttpService.ProportionVolumeList(Scan(sTime, eTime, shipperIds, productIds)),
                item => new ReportProportionVolumeVo { ProductName = item.ProductName, Volume = item.Volume ?? 0 });
        }

        /**
         * 各产品今日价格与昨日、去年同日的比较
         */
        public BizVo<List<ReportTrendPriceVo>> GetTrendFeaturePrice(string sTime, string eTime, List<string> shipperIds, List<string> productIds)
        {
            // TodayVolume is cast to decimal after its null default. Each of the three prices
            // defaults to 0 on its own, so a missing yesterday or last-year price reads as 0, not
            // as unknown.
            return RemoteResults.MapList(this.ExchangeReportHttpService.TrendFeaturePriceList(Scan(sTime, eTime, shipperIds, productIds)),
                item => new ReportTrendPriceVo
                {
                    ProductId = item.ProductId,
                    ProductName = item.ProductName,
                    TodayVolume = (decimal)(item.TodayVolume ?? 0),
                    ToDayPrice = item.ToDayPrice ?? 0,
                    YesterdayPrice = item.YesterdayPrice ?? 0,
                    LastTodayPrice = item.LastTodayPrice ?? 0
                });
        }

        /**
         * 近三十天均价走势，按年分组
         */
        public BizVo<ReportTrendSummaryVo> GetTrendThirtyAvgPrice(string sTime, string eTime, List<string> shipperIds, List<string> productIds)
        {
            // This reply is a single object rather than a list, so Map is used. The lambda itself
            // guards against null data and null inner lists. An empty reply therefore gives
            // TotalAvgPrice 0 and an empty YearSummaryList instead of failing.
            return RemoteResults.Map(this.ExchangeReportHttpService.TrendThirtyAvgPriceList(Scan(sTime, eTime, shipperIds, productIds)),
                data => new ReportTrendSummaryVo
                {
                    TotalAvgPrice = null == data ? 0 : data.TotalAvgPrice ?? 0,
                    YearSummaryList = (null == data || null == data.TrendYearThirtyAvgPriceList
                            ? new List<ExchangeReportTrendYearThirtyAvgPriceRBO>()
                            : data.TrendYearThirtyAvgPriceList)
                        .Select(year => new ReportYearSummaryVo
                        {
                            Year = year.Year,
                            MonthDaySummaryList = (year.TrendThirtyAvgPriceList ?? new List<ExchangeReportTrendThirtyAvgPriceRBO>())
                                .Select(day => new ReportMonthDaySummaryVo
                                {
                                    MonthDay = ToDate(day.OrderTime),
                                    Price = day.Price ?? 0,
                                    Volume = (decimal)(day.Volume ?? 0),
                                    AvgPrice = day.AvgPrice ?? 0
                                }).ToList()
                        }).ToList()
                });
        }

        /**
         * 各年同期收车量对比
         */
        public BizVo<List<ReportYearCollectVolumeVo>> GetCollectVolumeComparison(string sTime, string eTime, List<string> shipperIds, List<string> productIds)
        {
            // The year becomes text through Convert.ToString. Each year's daily points reuse
            // ToDayVolume, and a year whose VolumeList is null gets an empty list.
            return RemoteResults.MapList(this.ExchangeReportHttpService.QualityComparisonList(Scan(sTime, eTime, shipperIds, productIds)),
                item => new ReportYearCollectVolumeVo
                {
                    Year = Convert.ToString(item.Year),
                    DayOfMonthCollectVolumes = (item.VolumeList ?? new List<ExchangeReportVolumeRBO>()).Select(ToDayVolume).ToList()
                });
        }

        /**
         * 货主排行
         */
        public BizVo<List<ReportRankingShipperVo>> GetRankingShipper(string sTime, string eTime, List<string> shipperIds, List<string> productIds)
        {
            // Rank is turned into text for display. All four collect and sale figures default to 0
            // when missing.
            return RemoteResults.MapList(this.ExchangeReportHttpService.RankingShipperList(Scan(sTime, eTime, shipperIds, productIds)),
                item => new ReportRankingShipperVo
                {
                    Rank = Convert.ToString(item.Rank),
                    ShipperName = item.ShipperName,
                    CollectVolume = item.CollectVolume ?? 0,
                    CollectTonnage = item.CollectTonnage ?? 0,
                    SaleVolume = item.SaleVolume ?? 0,
                    SaleTonnage = item.SaleTonnage ?? 0
                });
        }

        /// <summary>
        /// Every report sends this same request shape. The id lists are forwarded exactly as given,
        /// so an empty list reaches the server empty and a null list reaches it as null.
        /// </summary>
        private static ScanExchangeReportReqRO Scan(string sTime, string eTime, List<string> shipperIds, List<string> productIds)
        {
            return new ScanExchangeReportReqRO { StartTime = sTime, EndTime = eTime, ShipperIdList = shipperIds, ProductIdList = productIds };
        }

        /// <summary>
        /// Used directly as a MapList mapper and also inside GetCollectVolumeComparison. A missing
        /// volume becomes 0.
        /// </summary>
        private static ReportDayOfMonthCollectVolumeVo ToDayVolume(ExchangeReportVolumeRBO item)
        {
            return new ReportDayOfMonthCollectVolumeVo { MonthDay = ToDate(item.OrderTime), Volume = item.Volume ?? 0 };
        }

        /// <summary>
        /// The date of an order time ("yyyy-MM-dd", optionally with the time of day).
        /// </summary>
        private static DateTime ToDate(string orderTime)
        {
            // Parsing uses the invariant culture, so the result does not depend on the machine's
            // regional settings.
            DateTime date;
            // A value in the form yyyy-MM-dd HH:mm:ss keeps only its day, with the time set to
            // midnight. A null or unparsable string gives DateTime.MinValue instead of throwing,
            // so one bad row does not fail the whole report.
            return DateTime.TryParse(orderTime, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date.Date : DateTime.MinValue;
        }
    }
}
