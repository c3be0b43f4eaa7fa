namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端缺芯货主单据
    /// </summary>
    /// <date>20170820</date>
    public class ExchangeRemainProductShipperTraderRBO
    {
        #region 属性

        /// <summary>
        /// 标识	
        /// </summary>
        public string Id { set; get; }

        /// <summary>
        /// 单据编号	
        /// </summary>
        public string Sn { set; get; }


        /// <summary>
        /// 订单类型	
        /// </summary>
        public int? OrderType { set; get; }

        /// <summary>
        /// 订单时间	
        /// </summary>
        public string OrderTime { set; get; }
	
        /// <summary>
        /// 总件数	
        /// </summary>
        public double? Volume { set; get; }

        /// <summary>
        /// 总吨数	
        /// </summary>
        public double? Tonnage { set; get; }
	
        /// <summary>
        /// 剩余件数	
        /// </summary>
        public double? RemainVolume { set; get; }

        /// <summary>
        /// 剩余吨数	
        /// </summary>
        public double? RemainTonnage { set; get; }
		#endregion
    }
}
