namespace Syrenix.Biz.Model.Remote.RBO
{
    using System.Collections.Generic;

    /// <summary>
    /// 交易统计
    /// </summary>/// <returns></returns>
    public class ExchangeStatisticsRespRO
    {
        /// <summary>
        /// 采集列表
        /// </summary>
        /// <returns></returns>
        public List<ExchangeStatisticsProductRespRO> CollectList { get; set; }

        /// <summary>
        /// 销售列表
        /// </summary>
        /// <returns></returns>
        public List<ExchangeStatisticsProductRespRO> SaleList { get; set; }
    }
}
