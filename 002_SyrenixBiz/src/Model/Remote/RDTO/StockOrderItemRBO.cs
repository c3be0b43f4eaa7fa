namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// Line of a stock in or out order as read back from the server. Deleted is nullable, so a row
    /// that leaves it out reads as null rather than zero. Amount, Volume and Tonnage are all
    /// nullable and may each be absent on their own, so a total should not assume the others are
    /// set.
    /// </summary>
    public class StockOrderItemRBO
    {
        /// <summary>
        /// Id标识
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 序号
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
        /// 产品规格
        /// </summary>
        public string ProductFeatureId { get; set; }
        /// <summary>
        /// 产品规格
        /// </summary>
        public string ProductFeatureName { get; set; }
        /// <summary>
        /// 单据id
        /// </summary>
        public string OrderId { get; set; }
        /// <summary>
        /// 单据识别号
        /// </summary>
        public string OrderSn { get; set; }
        /// <summary>
        /// 数量
        /// </summary>
        public long? Amount { get; set; }
        /// <summary>
        /// 单个体积
        /// </summary>
        public double? SingleVolume { get; set; }
        /// <summary>
        /// 总体积
        /// </summary>
        public double? Volume { get; set; }
        /// <summary>
        /// 总重量（毛重）
        /// </summary>
        public double? Tonnage { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        public string AddTime { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        public string LastUpdateTime { get; set; }
        /// <summary>
        /// 删除标识
        /// </summary>
        public int? Deleted { get; set; }
    }
}
