using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 品质-收购/销售对比图
    /// </summary>
    /// <date>
    /// 2017.08.17
    /// </date>
    public class ExchangeReportQualityComparisonRBO
    {
        #region

        /// <summary>
        /// 特征年份
        /// </summary>
        public int Year { set; get; }

        /// <summary>
        /// 数量明细
        /// </summary>
        public List<ExchangeReportVolumeRBO> VolumeList { set; get; }
        #endregion
    }
}
