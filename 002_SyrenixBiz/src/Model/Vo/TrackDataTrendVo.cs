namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// One point of the scan trend. The time is kept as a string.
    /// </summary>
    public class TrackDataTrendVo
    {
        /// <summary>
        /// 扫描时间
        /// </summary>
        public string ScanTime { get; set; }

        /// <summary>
        /// 扫描数量
        /// </summary>
        public long? ScanCount { get; set; }
    }
}
