/*
 * Two integer settings, ClearingMoneyMode and ClearingVolumeMode, held as plain ints with no range
 * checks.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from PurchaserConfigClearingModeRBO.
    /// </summary>
    public class PurchaserConfigClearingModeVo
    {
        public int ClearingMoneyMode { get; set; }

        public int ClearingVolumeMode { get; set; }
    }
}
