/*
 * Holds a shipper-name keyword and paging settings, and only the paging members are virtual.
 * Paging starts at page 1 with 30 rows.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端根据货主名称查询对应商品汇总统计RO
    /// </summary>
    /// <date>20170910</date>
    public class ScanExchangeRemainShipperNameRDTO
    {
        #region 属性

        /// <summary>
        /// 货主名称关键字
        /// </summary>
        public string ShipperName { get; set; }

        public virtual int PageIndex { get; set; } = 1;

        public virtual int PageSize { get; set; } = 30;

        #endregion
    }
}
