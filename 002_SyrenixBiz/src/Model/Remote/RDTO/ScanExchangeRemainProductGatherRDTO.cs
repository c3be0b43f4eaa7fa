/*
 * Holds one product id, a list of shipper ids and paging settings that start at page 1.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端怀化收发/缺芯商品汇总统计RO
    /// </summary>
    /// <date>20170812</date>
    public class ScanExchangeRemainProductGatherRDTO
    {
        #region 属性

        /// <summary>
        /// 商品标识
        /// </summary>
        public string ProductId { get; set; }

        /// <summary>
        /// 货主Id集合
        /// </summary>
        public List<string> ShipperIdList { get; set; }

        public int PageIndex { get; set; } = 1;

        /// <summary>
        /// Stays at 30 rows per page unless the caller sets it.
        /// </summary>
        public int PageSize { get; set; } = 30;

        #endregion
    }
}
