using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端查询客户【买入-卖出】商品总量统计RDTO
    /// </summary>
    /// <date>20170816</date>
    public class ScanStockRemainRDTO
    {
        #region 属性

        /// <summary>
        /// 时间开始值【yyyyMMdd】
        /// </summary>
        public virtual string StartTime { get; set; }

        /// <summary>
        /// 时间结束值【yyyyMMdd】
        /// </summary>
        public virtual string EndTime { get; set; }

        /// <summary>
        /// 客仓Id集合
        /// </summary>
        public virtual List<string> StockIdList { get; set; }

        /// <summary>
        /// 客户Id集合
        /// </summary>
        public virtual List<string> CustomIdList { get; set; }

        /// <summary>
        /// 商品Id集合
        /// </summary>
        public virtual List<string> ProductIdList { get; set; }

        /// <summary>
        /// Defaults to 1. Being virtual, a subclass can override the starting page.
        /// </summary>
        public virtual int PageIndex { get; set; } = 1;

        /// <summary>
        /// Defaults to 30 rows per page. Being virtual, a subclass can override the size.
        /// </summary>
        public virtual int PageSize { get; set; } = 30;

        #endregion
    }
}
