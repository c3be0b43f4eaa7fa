/*
 * Pairs one shipper id with one product id and pages the matching rows.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端汇总单展开客户分页RO
    /// </summary>
    /// <date>20170910</date>
    public class ScanExchangeRemainTraderByProductShipperRDTO
    {
        #region 属性

        /// <summary>
        /// 货主标识
        /// </summary>
        public string ShipperId { get; set; }

        /// <summary>
        /// 商品标识
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// Stays at 1 unless set, and PageSize below stays at 30.
        /// </summary>
        public int PageIndex { get; set; } = 1;

        public int PageSize { get; set; } = 30;

        #endregion
    }
}
