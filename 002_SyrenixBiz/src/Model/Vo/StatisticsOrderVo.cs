/*
 * Bundles the collect-order and sale-order statistics lists into one object.
 */
using System;
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 订单统计Vo对象
    /// </summary>
	[Serializable()]
    public class StatisticsOrderVo
    {
        /// <summary>
        /// 收购订单列表
        /// </summary>
		public List<StatisticsCollectOrderVo> CollectOrderList { get; set; }

        /// <summary>
        /// 销售订单列表
        /// </summary>
		public List<StatisticsSaleOrderVo> SaleOrderList { get; set; }

		/// <summary>
		/// Leaves both lists null, so callers must assign them before adding items.
		/// </summary>
		public StatisticsOrderVo()
		{
		}
	}
}
