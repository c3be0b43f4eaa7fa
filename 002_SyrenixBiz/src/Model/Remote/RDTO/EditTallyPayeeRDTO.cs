namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 修改内部往来付款（请求体）
	/// </summary>
	public class EditTallyPayeeRDTO
	{
		/// <summary>
		/// 付款id
		/// </summary>
		public long Id { get; set; }
		/// <summary>
		/// 姓名
		/// </summary>
		public string TraderName { get; set; }
		/// <summary>
		/// 电话
		/// </summary>
		public string TraderPhone { get; set; }
		/// <summary>
		/// 账扣id
		/// </summary>
		public string AccountId { get; set; }
		/// <summary>
		/// 往来日期
		/// </summary>
		public string TraderTime { get; set; }
		/// <summary>
		/// 付款金额
		/// </summary>
		public decimal? Money { get; set; }
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark { get; set; }
	}
}
