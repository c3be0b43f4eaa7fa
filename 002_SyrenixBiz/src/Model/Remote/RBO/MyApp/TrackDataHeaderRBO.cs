/*
 * Header totals for tracking data: counts of scans, scanning persons, regions and prints, each
 * nullable.
 */
namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{
    public class TrackDataHeaderRBO
    {
        public long? TotalScanCount { get; set; }
        public long? TotalScanPersonCount { get; set; }
        public long? TotalScanRegionCount { get; set; }
        public long? TotalPrintCount { get; set; }
    }
}
