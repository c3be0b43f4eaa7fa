namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 设置收购方配置锁屏选项RO
    /// </summary>
    /// <date>20170706</date>
    public class SavePurchaserConfigLockScreenRDTO
    {
        #region 属性

        /// <summary>
        /// 自动锁屏时间类型
        /// </summary>
        public int TimeType { get; set; }

        /// <summary>
        /// 自定义锁屏时间
        /// </summary>
        public int Timeout { get; set; }

        #endregion
    }
}
