using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端收发利润查询RO
    /// </summary>
    /// <date>
    /// 20170806
    /// </date>
    public class ScanProfitListDTO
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
        /// 货主Id集合
        /// </summary>
        public virtual List<string> ShipperIdList { get; set; }

        /// <summary>
        /// 商品Id集合
        /// </summary>
        public virtual List<string> ProductIdList { get; set; }
        #endregion
    }
}
