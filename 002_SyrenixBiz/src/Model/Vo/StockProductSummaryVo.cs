using Syrenix.SDK.Common.Decorator.For_Export;
using System;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 库产品统计Vo对象
    /// </summary>
    [Serializable()]
    public class StockProductSummaryVo
    {
        /// <summary>
        /// 总量
        /// </summary>
        [ExportField(Sequence = 1)]
        public long TotalRemainAmount { get; set; }
        /// <summary>
        /// 总量
        /// </summary>
        [ExportField(Sequence = 2)]
        public double TotalRemainVolume { get; set; }
        /// <summary>
        /// 总量
        /// </summary>
        [ExportField(Sequence = 3)]
        public double TotalRemainTonnage { get; set; }
        /// <summary>
        /// 库房数
        /// </summary>
        [ExportField(Sequence = 4)]
        public long TotalStockNumber { get; set; }
        /// <summary>
        /// 客户数
        /// </summary>
        [ExportField(Sequence = 5)]
        public long TotalCustomerNumber { get; set; }
        /// <summary>
        /// 产品数
        /// </summary>
        [ExportField(Sequence = 6)]
        public long TotalProductNumber { get; set; }
        /// <summary>
        /// 订单数
        /// </summary>
        [ExportField(Sequence = 7)]
        public long TotalOrderNumber { get; set; }
    }
}
