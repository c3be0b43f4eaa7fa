namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 扫描端换货批发--收购商货主汇总统计汇总详情RO
    /// </summary>
    /// <date>20170811</date>
    public class ExchangeRemainShipperGatherRBO
    {
        #region 属性

        /// <summary>
        /// 货主标识	
        /// </summary>
        public string ShipperId { set; get; }

        /// <summary>
        /// 货主名称	
        /// </summary>
        public string ShipperName { set; get; }

        /// <summary>
        /// 收购件数
        /// </summary>
        public double? CollectVolume { set; get; }

        /// <summary>
        /// 销售件数
        /// </summary>
        public double? SaleVolume { set; get; }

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
