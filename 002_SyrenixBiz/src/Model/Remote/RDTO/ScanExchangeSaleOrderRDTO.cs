using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端销售单分页查询RO
    /// </summary>
    /// <date>20170910</date>
    public class ScanExchangeSaleOrderRDTO
    {
        #region 属性

        /// <summary>
        /// 下单时间开始值【yyyyMMdd】
        /// </summary>
        public virtual string StartTime { get; set; }

        /// <summary>
        /// 下单时间结束值【yyyyMMdd】
        /// </summary>
        public virtual string EndTime { get; set; }

        /// <summary>
        /// 编号关键字
        /// </summary>
        public virtual string Keyword { get; set; }

        /// <summary>
        /// 货主Id集合
        /// </summary>
        public virtual List<string> ShipperIdList { get; set; }

        /// <summary>
        /// 商品Id集合
        /// </summary>
        public virtual List<string> ProductIdList { get; set; }

        /// <summary>
        /// 账户Id集合
        /// </summary>
        public virtual List<string> AccountIdList { get; set; }

        /// <summary>
        /// Defaults to 1 so an unset request still asks for page 1. Being virtual, a subclass may
        /// override the default.
        /// </summary>
        public virtual int PageIndex { get; set; } = 1;

        /// <summary>
        /// Defaults to 30 rows per page. Being virtual, a subclass can override the default size.
        /// </summary>
        public virtual int PageSize { get; set; } = 30;

        #endregion
    }
}
