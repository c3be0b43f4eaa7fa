/*
 * Gives the scan count and proportion for one region; Proportion is a long, so it holds no
 * fraction.
 */
namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{
    public class ScanRegionReportRBO
    {
        public string RegionCode { get; set; }
        public string RegionName { get; set; }
        public long? ScanCount { get; set; }
        public long? Proportion { get; set; }
    }
}
