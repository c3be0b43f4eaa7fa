namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货批发--收购商客户缺芯和汇总统计RO
    /// </summary>
    /// <date>20170810</date>
    public class ExchangeRemainTraderRBO
    {
        #region 属性

        /// <summary>
        /// 标识
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 单据编号
        /// </summary>
        public string Sn { get; set; }

        /// <summary>
        /// 订单类型
        /// </summary>
        public int? OrderType { get; set; }

        /// <summary>
        /// 来源
        /// </summary>
        public int? Source { get; set; }

        /// <summary>
        /// 货主标识
        /// </summary>
        public string ShipperId { get; set; }

        /// <summary>
        /// 货主名称
        /// </summary>
        public string ShipperName { get; set; }

        /// <summary>
        /// 商品标识
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// 订单时间
        /// </summary>
        public string OrderTime { get; set; }

        /// <summary>
        /// 总件数
        /// </summary>
        public double? Volume { get; set; }

        /// <summary>
        /// 总吨数
        /// </summary>
        public double? Tonnage { get; set; }

        /// <summary>
        /// 剩余件数
        /// </summary>
        public double? RemainVolume { get; set; }

        /// <summary>
        /// 剩余吨数
        /// </summary>
        public double? RemainTonnage { get; set; }
        #endregion
    }
}
