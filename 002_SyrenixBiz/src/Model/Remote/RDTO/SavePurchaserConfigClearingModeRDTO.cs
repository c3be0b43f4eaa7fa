/*
 * Request body that saves the money and volume clearing modes, each initialised to 1 so that a
 * mode never assigned stays 1.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    public class SavePurchaserConfigClearingModeRDTO
    {
        /// <summary>
        /// 结算资金方式
        /// </summary>
        public int ClearingMoneyMode { get; set; } = 1;
        /// <summary>
        /// 结算产品方式
        /// </summary>
        public int ClearingVolumeMode { get; set; } = 1;
    }
}
