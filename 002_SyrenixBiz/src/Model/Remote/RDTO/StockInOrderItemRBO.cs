namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 备货单订单项
    /// </summary>
    public class StockInOrderItemRBO
    {
        /// <summary>
        /// 备货单明细编号
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int? Sequence { get; set; }

        /// <summary>
        /// 产品Id
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 产品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 备货单Id
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 备货单编号
        /// </summary>
        public string OrderSn { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public long? Amount { get; set; }

        /// <summary>
        /// 单位重量/体积
        /// </summary>
        public double? SingleVolume { get; set; }

        /// <summary>
        /// 体积/重量
        /// </summary>
        public double? Volume { get; set; }

        /// <summary>
        /// 重量(吨)
        /// </summary>
        public double? Tonnage { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary>
        /// 删除状态
        /// </summary>
        public int? Deleted { get; set; }
    }
}
