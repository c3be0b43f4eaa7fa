/*
 * Holds one shipper id, a list of product ids and paging settings. ShipperId is not virtual, so a
 * subclass can override only the list and the paging.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端怀化收发/缺芯货主汇总统计RO
    /// </summary>
    /// <date>20170812</date>
    public class ScanExchangeRemainShipperGatherRDTO
    {
        #region 属性

        /// <summary>
        /// 货主标识
        /// </summary>
        public string ShipperId { get; set; }

        /// <summary>
        /// 商品Id集合
        /// </summary>
        public virtual List<string> ProductIdList { get; set; }

        /// <summary>
        /// Stays at 1 unless the caller sets it, with 30 rows per page by default.
        /// </summary>
        public virtual int PageIndex { get; set; } = 1;

        public virtual int PageSize { get; set; } = 30;

        #endregion
    }
}
