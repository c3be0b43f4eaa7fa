using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端客户卖出单RDTO
    /// </summary>
    /// <date>20170907</date>
    public class ScanStockOutOrderRDTO
    {
        #region 属性

        /// <summary>
        /// 下单时间开始值【yyyyMMdd】
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// 下单时间结束值【yyyyMMdd】
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// 编号关键字
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// Order status filter. It has no initializer, so an unset value is sent as 0.
        /// </summary>
        public int Status { get; set; }

        /// <summary>
        /// 客仓Id集合
        /// </summary>
        public List<string> StockIdList { get; set; }

        /// <summary>
        /// 客户Id集合
        /// </summary>
        public List<string> CustomIdList { get; set; }

        /// <summary>
        /// 商品Id集合
        /// </summary>
        public List<string> ProductIdList { get; set; }

        /// <summary>
        /// 账户Id集合
        /// </summary>
        public List<string> AccountIdList { get; set; }

        /// <summary>
        /// Defaults to 1, so a request that never sets the index asks for page 1.
        /// </summary>
        public int PageIndex { get; set; } = 1;

        /// <summary>
        /// Defaults to 30 rows per page unless the caller sets another size.
        /// </summary>
        public int PageSize { get; set; } = 30;

        #endregion
    }
}
