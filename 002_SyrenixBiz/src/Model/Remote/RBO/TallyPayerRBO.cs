namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 应付款
    /// </summary>/// <returns></returns>
    public class TallyPayerRBO
    {
        /// <summary> 
        /// ID 
        /// </summary>
        public long? Id { get; set; }

        /// <summary> 
        /// 交易商Id 
        /// </summary>
        public long? TraderId { get; set; }

        /// <summary> 
        /// 交易商名称 
        /// </summary>
        public string TraderName { get; set; }

        /// <summary> 
        /// 交易商联系电话 
        /// </summary>
        public string TraderPhone { get; set; }

        /// <summary> 
        /// 资金账户Id 
        /// </summary>
        public string AccountId { get; set; }

        /// <summary> 
        /// 资金账户 
        /// </summary>
        public string AccountName { get; set; }

        /// <summary> 
        /// 交易时间 
        /// </summary>
        public string TraderTime { get; set; }

        /// <summary> 
        /// 钱款类型，1普通钱款，2业务钱款 
        /// </summary>
        public int? MoneyType { get; set; }

        /// <summary> 
        /// 金额 
        /// </summary>
        public decimal? Money { get; set; }

        /// <summary> 
        /// 累计金额 
        /// </summary>
        public decimal? AccumulateMoney { get; set; }

        /// <summary> 
        /// 备注 
        /// </summary>
        public string Remark { get; set; }

        /// <summary> 
        /// 记录添加时间 
        /// </summary>
        public string AddTime { get; set; }

        /// <summary> 
        /// 最后修改时间 
        /// </summary>
        public string LastUpdateTime { get; set; }
    }
}
