/*
 * Client contract for the home page figures: a day summary, a year summary and a recent average
 * price trend.
 */
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// All three methods take no arguments, so the interface gives callers no way to choose the
    /// period. Only the trend returns a list.
    /// </summary>
    [InjectRemote, HttpMapping("Main/Home")]
    public interface HomeHttpService
    {

        /// <summary>
        /// 首页当日数据汇总
        /// </summary>
        [PostMapping("summaryCollectDay")]
        RemoteResponse<HttpRemote<HomeDayCollectRBO>> SummaryCollectDay();

        /// <summary>
        /// 首页年度数据汇总
        /// </summary>
        [PostMapping("summaryCollectYear")]
        RemoteResponse<HttpRemote<HomeYearCollectRBO>> SummaryCollectYear();

        /// <summary>
        ///  首页近期价格趋势
        /// </summary>
        [PostMapping("summaryTrendAvgPrice")]
        RemoteResponse<HttpRemote<List<HomeLatelyTrendCollectRBO>>> SummaryTrendAvgPrice();
    }
}
