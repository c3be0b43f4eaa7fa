/*
 * One point of a scan trend: a time string and its scan count.
 */
namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{
    public class TrackDataTrendRBO
    {
        public string ScanTime { get; set; }
        public long? ScanCount { get; set; }
    }
}
