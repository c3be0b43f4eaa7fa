namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Scan count for one region, for the province map.
    /// </summary>
    public class TrackDataProvinceVo
    {
        /// <summary>
        /// 省市区编码
        /// </summary>
        public string RegionCode { get; set; }

        /// <summary>
        /// 省市区名称
        /// </summary>
        public string RegionName { get; set; }

        /// <summary>
        /// 扫描数量
        /// </summary>
        public long? ScanCount { get; set; }
    }
}
