/*
 * Client contract for exchange statistics: a summary plus purchase and sale breakdowns, all posted
 * as JSON with the same ScanExchangeStatisticsRDTO filter.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Collect and Sale return lists of the same ExchangeStatisticsProductRespRO type, so code
    /// handling one can handle the other. List is written fully qualified because this file does
    /// not import System.Collections.Generic.
    /// </summary>
    [InjectRemote, HttpMapping("Main/ExchangeStatistics")]
    public interface ExchangeStatisticsHttpService
    {
        /// <summary>
        /// 汇总报表
        /// </summary>
        [PostMapping("summary", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeStatisticsRespRO>> Summary(ScanExchangeStatisticsRDTO scanExchangeStatisticsRdto);

        /// <summary>
        /// 收购统计
        /// </summary>
        [PostMapping("collect", ContentType = "application/json")]
        RemoteResponse<HttpRemote<System.Collections.Generic.List<ExchangeStatisticsProductRespRO>>> Collect(ScanExchangeStatisticsRDTO scanExchangeStatisticsRdto);

        /// <summary>
        /// 出售统计
        /// </summary>
        [PostMapping("sale", ContentType = "application/json")]
        RemoteResponse<HttpRemote<System.Collections.Generic.List<ExchangeStatisticsProductRespRO>>> Sale(ScanExchangeStatisticsRDTO scanExchangeStatisticsRdto);
    }
}
