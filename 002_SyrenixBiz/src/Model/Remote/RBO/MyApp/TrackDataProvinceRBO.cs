/*
 * Gives the scan count for one region, identified by its region code and name.
 */
namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{
    public class TrackDataProvinceRBO
    {
        public string RegionCode { get; set; }
        public string RegionName { get; set; }
        public long? ScanCount { get; set; }
    }
}
