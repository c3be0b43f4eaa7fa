namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Scan counts for one region, with its share of the total.
    /// </summary>
    public class ScanRegionReportVo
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

        /// <summary>
        /// 占比
        /// </summary>
        public long? Proportion { get; set; }


    }
}
