namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <date>20170720</date>
    public class SavePurchaserConfigDefaultAccountRDTO
    {
        #region 属性

        /// <summary>
        /// 默认付款账户Id
        /// </summary>
        public string PaymentAccountId { get; set; }

        /// <summary>
        /// 默认付款账户名称
        /// </summary>
        public string PaymentAccountName { get; set; }

        /// <summary>
        /// 默认收款账户Id
        /// </summary>
        public string ReceiptAccountId { get; set; }

        /// <summary>
        /// 默认收款账户名称
        /// </summary>
        public string ReceiptAccountName { get; set; }

        #endregion
    }
}
