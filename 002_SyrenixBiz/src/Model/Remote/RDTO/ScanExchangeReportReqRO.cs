using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端报表表RO
    /// </summary>
    /// <date>20170913</date>
    public class ScanExchangeReportReqRO
    {
        #region 属性

        /// <summary>
        /// 时间开始值【yyyyMMdd】
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// 时间结束值【yyyyMMdd】
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// 商品Id集合
        /// </summary>
        public List<string> ProductIdList { get; set; }

        /// <summary>
        /// 货主Id集合
        /// </summary>
        public List<string> ShipperIdList { get; set; }

        /// <summary>
        /// 货主特征ID
        /// </summary>
        public string FeatureId { get; set; }

        #endregion
    }
}
