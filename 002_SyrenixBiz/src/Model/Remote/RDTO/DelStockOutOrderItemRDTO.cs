namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 删除出库明细
	/// </summary>
	public class DelStockOutOrderItemRDTO
	{
		/// <summary>
		/// 出库明细id
		/// </summary>
		public virtual string Id { get; set; }
		/// <summary>
		/// 删除标识
		/// </summary>
		public int? Deleted { get; set; }
	}
}
