namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 删除入库明细
	/// </summary>
	public class DelStockInOrderItemRDTO
	{
		/// <summary>
		/// 入库明细id
		/// </summary>
		public virtual string Id { get; set; }
		/// <summary>
		/// 删除标识
		/// </summary>
		public int? Deleted { get; set; }
	}
}
