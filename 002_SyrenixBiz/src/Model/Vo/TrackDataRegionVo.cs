namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Scan count for one city under a province, with its share.
    /// </summary>
    public class TrackDataRegionVo
    {
        /// <summary>
        /// 省编码
        /// </summary>
        public string ProvinceCode { get; set; }

        /// <summary>
        /// 省名称
        /// </summary>
        public string ProvinceName { get; set; }

        /// <summary>
        /// 市名称
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// 扫描数量
        /// </summary>
        public long? ScanCount { get; set; }

        /// <summary>
        /// 占比
        /// </summary>
        public long? Proportion { get; set; }
    }
}
