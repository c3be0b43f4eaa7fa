using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端换货单分页查询RO
    /// </summary>
    /// <date>20170910</date>
    public class ScanExchangeCollectOrderRDTO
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
        /// 货主Id集合
        /// </summary>
        public List<string> ShipperIdList { get; set; }

        /// <summary>
        /// 商品Id集合
        /// </summary>
        public List<string> ProductIdList { get; set; }

        /// <summary>
        /// 账户Id集合
        /// </summary>
        public List<string> AccountIdList { get; set; }

        /// <summary>
        /// Defaults to 1, so a request that never sets the page index asks for page 1 instead of
        /// sending 0.
        /// </summary>
        public int PageIndex { get; set; } = 1;

        /// <summary>
        /// Defaults to 30 rows per page. Callers that want another size must set it explicitly.
        /// </summary>
        public int PageSize { get; set; } = 30;

        #endregion
    }
}
