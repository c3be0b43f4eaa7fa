namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 交易商
    /// </summary>/// <returns></returns>
    public class TallyTraderRBO
    {
        /// <summary> 
        /// ID 
        /// </summary>
        public long? Id { get; set; }

        /// <summary> 
        /// 交易商名称 
        /// </summary>
        public string Name { get; set; }

        /// <summary> 
        /// 联系电话 
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 应收次数
        /// </summary>
        public int? TallyPayeeNumber { get; set; }

        /// <summary>
        /// 应收金额
        /// </summary>
        public decimal? TallyPayeeMoney { get; set; }

        /// <summary>
        /// 应付次数
        /// </summary>
        public int? TallyPayerNumber { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal? TallyPayerMoney { get; set; }

        /// <summary>
        /// 应收应付差额
        /// </summary>
        public decimal? TallyDifferMoney { get; set; }

        /// <summary> 
        /// 记录添加时间 
        /// </summary>
        public string AddTime { get; set; }

        /// <summary> 
        /// 最后修改时间 
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary> 
        /// 状态值： 
        /// y：可用 
        ///n：禁用
        ///d：删除
        /// </summary>
        public int? Deleted { get; set; }
    }
}
