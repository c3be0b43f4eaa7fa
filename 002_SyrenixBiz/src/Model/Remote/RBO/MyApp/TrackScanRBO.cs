namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{
    /// <summary>
    /// One scan of a printed code: what was scanned, where and when. The region fields are those
    /// the scan reports group by (province, city as Address, and the scan's own region).
    /// </summary>
    public class TrackScanRBO
    {
        public long? Id { get; set; }

        public string PrintCode { get; set; }

        public string ProductName { get; set; }

        public string ProvinceCode { get; set; }

        public string ProvinceName { get; set; }

        public string Address { get; set; }

        public string RegionCode { get; set; }

        public string RegionName { get; set; }

        public string ScanTime { get; set; }
    }
}
