namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 删除交易明细（请求体）
	/// </summary>
	public class DelExchangeSaleOrderItemRDTO
	{
		/// <summary>
		/// 交易明细id
		/// </summary>
		public string Id { get; set; }
		/// <summary>
		/// 删除标识
		/// </summary>
		public int Deleted { get; set; }
	}
}
