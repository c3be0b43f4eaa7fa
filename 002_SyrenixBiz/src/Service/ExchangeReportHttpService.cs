/*
 * Client contract for the exchange report charts: six POST endpoints, each taking the same
 * ScanExchangeReportReqRO and sending it with a JSON content type. Because every method shares
 * that filter type, a caller can build one request object and pass it to each method so all charts
 * cover the same scope.
 */
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Each result is wrapped as RemoteResponse around HttpRemote. Five methods return a List of
    /// their RBO type, but TrendThirtyAvgPriceList returns a single ExchangeReportTrendThirtyRBO,
    /// so callers must not treat that one as a list. No method has a body; the InjectRemote and
    /// HttpMapping attributes carry the binding.
    /// </summary>
    [InjectRemote, HttpMapping("Main/ExchangeReport")]
    public interface ExchangeReportHttpService
    {
        /// <summary>
        /// 成交量趋势
        /// </summary>
        [PostMapping("volumeList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeReportVolumeRBO>>> VolumeList(ScanExchangeReportReqRO scanExchangeReportReqRo);

        /// <summary>
        /// 品种占比
        /// </summary>
        [PostMapping("proportionVolumeList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeReportProportionVolumeRBO>>> ProportionVolumeList(ScanExchangeReportReqRO scanExchangeReportReqRo);

        /// <summary>
        /// 特征品种价格趋势
        /// </summary>
        [PostMapping("trendFeaturePriceList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeReportTrendPriceRBO>>> TrendFeaturePriceList(ScanExchangeReportReqRO scanExchangeReportReqRo);

        /// <summary>
        /// 30日均价趋势
        /// </summary>
        [PostMapping("trendThirtyAvgPriceList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeReportTrendThirtyRBO>> TrendThirtyAvgPriceList(ScanExchangeReportReqRO scanExchangeReportReqRo);

        /// <summary>
        /// 品质对比
        /// </summary>
        [PostMapping("qualityComparisonList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeReportQualityComparisonRBO>>> QualityComparisonList(ScanExchangeReportReqRO scanExchangeReportReqRo);

        /// <summary>
        /// 货主销量排行
        /// </summary>
        [PostMapping("rankingShipperList", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeReportRankingShipperRBO>>> RankingShipperList(ScanExchangeReportReqRO scanExchangeReportReqRo);
    }
}
