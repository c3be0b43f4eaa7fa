using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 收购订单统计Vo对象
    /// </summary>
	[Serializable()]
    public class StatisticsCollectOrderVo
    {
        /// <summary>
        /// 产品Id
        /// </summary>
		public string ProductId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
		public string ProductName { get; set; }

        /// <summary>
        /// 平均价
        /// </summary>
		public decimal AvgPrice { get; set; }

        /// <summary>
        /// 订单量
        /// </summary>
		public double TotalVolume { get; set; }

        /// <summary>
        /// 合计额
        /// </summary>
		public decimal TotalPrice { get; set; }

        /// <summary>
        /// 吨数
        /// </summary>
		public double Tonnage { get; set; }
	}
}
