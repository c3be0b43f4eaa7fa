namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 新建费用（请求体）
	/// </summary>
	public class ExpenseAddReqRO
	{
		/// <summary>
		/// 编号
		/// </summary>
		public string Code { get; set; }
		/// <summary>
		/// 费用类型
		/// </summary>
		public int Type { get; set; }
		/// <summary>
		/// 金额
		/// </summary>
		public decimal? Money { get; set; }
		/// <summary>
		/// 描述
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// 操作员Id
		/// </summary>
		public string UserId { get; set; }
		/// <summary>
		/// 操作员名称
		/// </summary>
		public string UserName { get; set; }
		/// <summary>
		/// 账扣Id
		/// </summary>
		public string AccountId { get; set; }
		/// <summary>
		/// 买家Id
		/// </summary>
		public string PurchaserId { get; set; }
		/// <summary>
		/// 账扣名称
		/// </summary>
		public string AccountName { get; set; }
		/// <summary>
		/// 费用时间
		/// </summary>
		public string CostTime { get; set; }
		/// <summary>
		/// 最后修改时间
		/// </summary>
		public string LastUpdateTime { get; set; }
	}
}
