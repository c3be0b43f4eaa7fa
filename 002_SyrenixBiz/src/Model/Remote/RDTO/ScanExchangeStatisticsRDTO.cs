using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端怀化换货批发--收购商汇总统计RO
    /// </summary>
    /// <date>20170809</date>
    public class ScanExchangeStatisticsRDTO
    {
        #region 属性

        /// <summary>
        /// 时间开始值【yyyyMMdd】
        /// </summary>
        public string StartTime { set; get; }

        /// <summary>
        /// 时间结束值【yyyyMMdd】
        /// </summary>
        public string EndTime { set; get; }

        /// <summary>
        /// 商品Id集合
        /// </summary>
        public List<string> ProductIdList { set; get; }

        /// <summary>
        /// 货主Id集合
        /// </summary>
        public List<string> ShipperIdList { set; get; }

        /// <summary>
        /// 页标
        /// </summary>
        public int PageIndex { get; set; } = 1;

        /// <summary>
        /// 页大小
        /// </summary>
        public int PageSize { get; set; } = 30;
        #endregion
    }
}
