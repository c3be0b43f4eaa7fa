namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 设置收购方配置开单配置RO
    /// </summary>
    /// <date>20170706</date>
    public class SavePurchaserConfigOpenOrderRDTO
    {
        #region 属性

        /// <summary>
        /// 是否开启显示磅底
        /// </summary>
        public int DisplayPoundBottom { get; set; }

        /// <summary>
        /// 是否开启显示时间
        /// </summary>
        public int DisplayOrderTime { get; set; }

        /// <summary>
        /// 是否开启显示客户电话
        /// </summary>
        public int DisplayTraderPhone { get; set; }

        /// <summary>
        /// 是否开启显示结算账户
        /// </summary>
        public int DisplayAccount { get; set; }

        /// <summary>
        /// 是否开启显示备注
        /// </summary>
        public int DisplayRemark { get; set; }

        #endregion
    }
}
