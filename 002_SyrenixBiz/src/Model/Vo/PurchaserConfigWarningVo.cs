/*
 * Six warning values (jin weight, net, rough and tare volume, pound bottom, unit price), all held
 * as strings rather than numbers.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class PurchaserConfigWarningVo
    {
        public string JinWeightWarning { get; set; }

        public string NetVolumeWarning { get; set; }

        public string PoundBottomWarning { get; set; }

        public string RoughVolumeWarning { get; set; }

        public string TareVolumeWarning { get; set; }

        public string UnitPriceWarning { get; set; }
    }
}
