namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 冰点-货主排名A、冰点-货主排名B
    /// </summary>
    /// <date>20170817</date>
    public class ExchangeReportRankingShipperRBO
    {
        #region 属性

        /// <summary>
        /// 排名
        /// </summary>
        public int? Rank { get; set; }

        /// <summary>
        /// 货主Id
        /// </summary>
        public string ShipperId { set; get; }

        /// <summary>
        /// 货主名称
        /// </summary>
        public string ShipperName { get; set; }

        /// <summary>
        /// 货主电话
        /// </summary>
        public string ShipperPhone { set; get; }

        /// <summary>
        /// 收购件数
        /// </summary>
        public double? CollectVolume { set; get; }

        /// <summary>
        /// 收购吨数
        /// </summary>
        public double? CollectTonnage { set; get; }
 
        /// <summary>
        /// 出货件数
        /// </summary>
        public double? SaleVolume { set; get; }

        /// <summary>
        /// 出货吨数
        /// </summary>
        public double? SaleTonnage { set; get; }
 
        /// <summary>
        /// 库存件数
        /// </summary>
        public double? RemainVolume { set; get; }

        /// <summary>
        /// 累计件数
        /// </summary>
        public double? SummaryVolume { set; get; }

        #endregion
    }
}
