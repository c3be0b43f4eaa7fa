/*
 * Gives the scan count for one product and its proportion, held as a whole-number long.
 */
namespace Syrenix.Biz.Model.Remote.RBO.MyApp
{
    public class ScanProductReportRBO
    {
        public string ProductName { get; set; }
        public long? ScanCount { get; set; }
        public long? Proportion { get; set; }
    }
}
