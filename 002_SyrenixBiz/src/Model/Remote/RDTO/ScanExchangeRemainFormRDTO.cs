using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 扫描端汇总表/缺芯曲线表/排名统计RO
    /// </summary>
    /// <date>20170812</date>
    public class ScanExchangeRemainFormRDTO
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
        /// 商品标识
        /// </summary>
        public virtual string ProductId { get; set; }

        /// <summary>
        /// 货主Id集合
        /// </summary>
        public virtual List<string> ShipperIdList { get; set; }

        #endregion
    }
}
