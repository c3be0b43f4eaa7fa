namespace Syrenix.Biz.Model.Remote.RBO
{
    using System;

    /// <summary>
    /// 交易归总
    /// </summary>/// <returns></returns>
    public class ExchangeSaleOrderListSummaryRBO
    {

        /// <summary>
        /// 总交易量
        /// </summary>
        public virtual Nullable<double> TotalVolume { get; set; }

        /// <summary>
        /// 总交易额
        /// </summary>
        public virtual decimal TotalPrice { get; set; }

        /// <summary>
        /// 总均价
        /// </summary>
        public virtual decimal TotalAvgPrice { get; set; }

        /// <summary>
        /// 总吨数
        /// </summary>
        public virtual Nullable<double> TotalTonnage { get; set; }

        /// <summary>
        /// 交易笔数
        /// </summary>
        public virtual Nullable<int> OrderCount { get; set; }
    }
}
