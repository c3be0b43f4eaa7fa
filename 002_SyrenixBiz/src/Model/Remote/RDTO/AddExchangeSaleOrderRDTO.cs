namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 不挂单的销售换单（请求体）
    /// </summary>
    public class AddExchangeSaleOrderRDTO
    {
        /// <summary>
        /// 挂单Id
        /// </summary>
        public string HangId { get; set; }
        /// <summary>
        /// 司磅客户的身份
        /// </summary>
        public int TraderType { get; set; }
        /// <summary>
        /// [司磅客户的身份=市场客户] 买家姓名
        /// </summary>
        public string BuyerName { get; set; }
        /// <summary>
        /// [司磅客户的身份=市场客户] 买家电话
        /// </summary>
        public string BuyerPhone { get; set; }
        /// <summary>
        /// [司磅客户的身份=市场客户] 发货商id
        /// </summary>
        public string ShipperId { get; set; }
        /// <summary>
        /// 产品id
        /// </summary>
        public string ProductId { get; set; }
        /// <summary>
        /// 单据日期
        /// </summary>
        public string OrderTime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 账扣id
        /// </summary>
        public string AccountId { get; set; }
        /// <summary>
        /// 结算资金方式
        /// </summary>
        public int ClearingMoneyMode { get; set; }
        /// <summary>
        /// 结算产品方式
        /// </summary>
        public int ClearingVolumeMode { get; set; }
        /// <summary>
        /// 单价
        /// </summary>
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// 地磅底数
        /// </summary>
        public double PoundBottom { get; set; }
        /// <summary>
        /// 地磅底数状态
        /// </summary>
        public int? PoundBottomStatus { get; set; }
        /// <summary>
        /// 理论毛重
        /// </summary>
        public double? RoughVolume { get; set; }
        /// <summary>
        /// 理论皮重
        /// </summary>
        public double? TareVolume { get; set; }
        /// <summary>
        /// 理论净重（实重）
        /// </summary>
        public double NetVolume { get; set; }
    }
}
