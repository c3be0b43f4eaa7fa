/*
 * Holds configured and used start and end times as strings, plus nullable ModeType and
 * NearTimeType, so an unset mode is null rather than zero.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from PurchaserConfigStockRespRO.
    /// </summary>
    public class PurchaserConfigStockVo
    {
        public string ConfigEndTime { get; set; }

        public string ConfigStartTime { get; set; }

        public int? ModeType { get; set; }

        public int? NearTimeType { get; set; }

        public string UsedEndTime { get; set; }

        public string UsedStartTime { get; set; }
    }
}
