namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 默认账户配置
    /// </summary>/// <returns></returns>
    public class PurchaserConfigDefaultAccountRBO
    {
        /// <summary>
        /// 付款账户Id
        /// </summary>
        public string PaymentAccountId { get; set; }

        /// <summary>
        /// 付款账户
        /// </summary>
        public string PaymentAccountName { get; set; }

        /// <summary>
        /// 收款账户Id
        /// </summary>
        public string ReceiptAccountId { get; set; }

        /// <summary>
        /// 收款账户
        /// </summary>
        public string ReceiptAccountName { get; set; }

    }
}
