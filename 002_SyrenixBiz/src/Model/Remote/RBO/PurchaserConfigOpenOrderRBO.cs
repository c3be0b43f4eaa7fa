namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 打单配置
    /// </summary>/// <returns></returns>
    public class PurchaserConfigOpenOrderRBO
    {

        /// <summary>
        /// 展示磅底
        /// </summary>
        public int DisplayPoundBottom { get; set; }

        /// <summary>
        /// 展示订单时间
        /// </summary>
        public int DisplayOrderTime { get; set; }

        /// <summary>
        /// 展示交易商电话
        /// </summary>
        public int DisplayTraderPhone { get; set; }

        /// <summary>
        /// 展示账户
        /// </summary>
        public int DisplayAccount { get; set; }

        /// <summary>
        /// 展示备注
        /// </summary>
        public int DisplayRemark { get; set; }

    }
}
