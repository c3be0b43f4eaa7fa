using Syrenix.Biz.Model.Remote.RDTO;
using System.Security.Cryptography;

namespace Syrenix.Biz.Model.Remote.Settings
{
    /// <summary>
    /// ModeType 1 selects the near period and 2 the free period. Config* holds the configured range
    /// and Used* the range in effect. All four times are strings, so parse them before comparing.
    /// </summary>
    public class PurchaserConfigStockRespRO
    {
        /// <summary>
        /// 模式选择 1邻近时段，2自由时段
        /// </summary>
        public int? ModeType { get; set; }

        /// <summary>
        /// 当预设值大于2时，NearTimeType为1，添加数据；当预设值小于2时，NearTimeType为3，添加数据；其他情况NearTimeType为2，添加数据
        /// </summary>
        public int? NearTimeType { get; set; }

        /// <summary>
        /// 配置开始时间
        /// </summary>
        public string ConfigStartTime { get; set; }

        /// <summary>
        /// 配置结束时间
        /// </summary>
        public string ConfigEndTime { get; set; }

        /// <summary>
        /// 当前使用开始时间
        /// </summary>
        public string UsedStartTime { get; set; }

        /// <summary>
        /// 当前使用结束时间
        /// </summary>
        public string UsedEndTime { get; set; }
    }
}
