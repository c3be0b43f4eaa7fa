namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{
    public class TrackScanRBO
    {
        public long? Id { get; set; }

        public string ProductName { get; set; }

        public string RegionName { get; set; }

        public string ScanTime { get; set; }
    }
}
