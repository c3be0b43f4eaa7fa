namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from PurchaserConfigLockScreenRBO.
    /// </summary>
    public class PurchaserConfigLockScreenVo
    {
        public int TimeType { get; set; }

        public int Timeout { get; set; }
    }
}
