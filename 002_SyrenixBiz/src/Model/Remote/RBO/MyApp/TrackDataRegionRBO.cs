/*
 * Gives the scan count and proportion for a province code and name, together with an address
 * string.
 */
namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{
    public class TrackDataRegionRBO
    {
        public string ProvinceCode { get; set; }
        public string ProvinceName { get; set; }
        public string Address { get; set; }
        public long? ScanCount { get; set; }
        public long? Proportion { get; set; }
    }
}
