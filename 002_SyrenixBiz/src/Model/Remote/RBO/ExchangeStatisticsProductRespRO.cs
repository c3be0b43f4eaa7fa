namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 产品统计
    /// </summary>/// <returns></returns>
    public class ExchangeStatisticsProductRespRO
    {
        /// <summary>
        /// 产品ID
        /// </summary>
        /// <returns></returns>
        public string ProductId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        /// <returns></returns>
        public string ProductName { get; set; }

        /// <summary>
        /// 总交易量(公斤)
        /// </summary>
        /// <returns></returns>
        public Nullable<Double> TotalVolume { get; set; }

        /// <summary>
        /// 总交易额
        /// </summary>
        /// <returns></returns>
        public Nullable<Decimal> TotalPrice { get; set; }

        /// <summary>
        /// 平均价格
        /// </summary>
        /// <returns></returns>
        public Nullable<decimal> AvgPrice { get; set; }

        /// <summary>
        /// 吨数
        /// </summary>
        /// <returns></returns>
        public Nullable<Double> Tonnage { get; set; }

    }
}
