namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货单RBO
    /// </summary>
    /// <date>20170711</date>
    public class ExchangeCollectOrderRBO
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
        /// 货主标识
        /// </summary>
        public string FarmerId { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public int TraderType { get; set; }

        /// <summary>
        /// 货主名称
        /// </summary>
        public string FarmerName { get; set; }

        /// <summary>
        /// 货主电话
        /// </summary>
        public string FarmerPhone { get; set; }


        /// <summary>
        /// 收购商Id
        /// </summary>
        public string ShipperId { get; set; }

        /// <summary>
        /// 收购商名称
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
        /// 下单时间
        /// </summary>
        public string OrderTime { get; set; }

        /// <summary>
        /// 订单状态
        /// </summary>
        public int? Status { get; set; }

        /// <summary>
        /// 订单来源: 【1=客户端。2=扫描端。3=后台】
        /// </summary>
        public int? Source { get; set; }

        /// <summary>
        /// 过磅员关键字
        /// </summary>
        public string WorkerId { get; set; }

        /// <summary>
        /// 过磅员名称
        /// </summary>
        public string WorkerName { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        ///  账户Id
        /// </summary>
        public string AccountId { get; set; }

        /// <summary>
        /// 账户名称
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// 资金结算方式  【1=货到付款。2=月结】
        /// </summary>
        public int? ClearingMoneyMode { get; set; }

        /// <summary>
        /// 体积结算方式【1=按净重。2=按毛重】
        /// </summary>
        public int? ClearingVolumeMode { get; set; }

        /// <summary>
        /// 总体积【单位：台】
        /// </summary>
        public double? TotalVolume { get; set; }

        /// <summary>
        /// 总吨数
        /// </summary>
        public double? TotalTonnage { get; set; }

        /// <summary>
        /// 总额
        /// </summary>
        public decimal TotalPrice { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal UnitPrice { get; set; }

        /// <summary>
        /// 磅底属性状态：【0=未下磅。1=已下磅】
        /// </summary>
        public int PoundBottomStatus { get; set; }

        /// <summary>
        /// 磅底值
        /// </summary>
        public double PoundBottom { get; set; }

        /// <summary>
        /// 毛重
        /// </summary>
        public double? RoughVolume { get; set; }

        /// <summary>
        /// 皮重
        /// </summary>
        public double? TareVolume { get; set; }

        /// <summary>
        /// 净重
        /// </summary>
        public double NetVolume { get; set; }

        /// <summary>
        /// 斤重
        /// </summary>
        public double JinWeight { get; set; }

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
