/*
 * A product name paired with its volume as a double.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class ReportProportionVolumeVo
    {
        public string ProductName { get; set; }

        public double Volume { get; set; }
    }
}
