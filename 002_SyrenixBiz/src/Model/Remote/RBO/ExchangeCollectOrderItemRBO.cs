namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货单产品特征RBO
    /// </summary>
    /// <date>20170902</date>
    public class ExchangeCollectOrderItemRBO
    {
        #region 属性

        /// <summary>
        /// 标识
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 商品规格标识
        /// </summary>
        public string FeatureId { get; set; }

        /// <summary>
        /// 商品规格名称
        /// </summary>
        public string FeatureName { get; set; }

        /// <summary>
        /// 商品规格序列
        /// </summary>
        public int? FeatureSequence { get; set; }

        /// <summary>
        /// 订单标识
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 订单名称
        /// </summary>
        public string OrderSn { get; set; }

        /// <summary>
        /// 商品规格价格
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// 订单数量
        /// </summary>
        public long? Amount { get; set; }

        /// <summary>
        /// 标体重量【单位：台】
        /// </summary>
        public double? SingleVolume { get; set; }

        /// <summary>
        /// 定载重量【单位：台】
        /// </summary>
        public double? Volume { get; set; }

        /// <summary>
        /// 剩余重量【单位：台】
        /// </summary>
        public double? RemnantVolume { get; set; }

        /// <summary>
        /// 订单金额
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 状态【0=草稿。1=确认。2=废弃】
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// 创建时间【wzh:某年某月某日某时某分某秒】
        /// </summary>
        public string AddTime { get; set; }

        /// <summary>
        /// 最后更新时间【wzh:某年某月某日某时某分某秒】
        /// </summary>
        public string LastUpdateTime { get; set; }
        #endregion
    }
}
