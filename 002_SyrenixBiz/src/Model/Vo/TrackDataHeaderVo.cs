namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Header figures on the label scan dashboard. Null values mean there is no data.
    /// </summary>
    public class TrackDataHeaderVo
    {
        /// <summary>
        /// 扫描总数
        /// </summary>
        public long? TotalScanCount { get; set; }

        /// <summary>
        /// 扫描人群数
        /// </summary>
        public long? TotalScanPersonCount { get; set; }

        /// <summary>
        /// 扫描区域数
        /// </summary>
        public long? TotalScanRegionCount { get; set; }
        /// <summary>
        /// 打印总数
        /// </summary>
        public long? TotalPrintCount { get; set; }
    }
}
