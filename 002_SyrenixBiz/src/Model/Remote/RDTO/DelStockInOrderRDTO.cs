using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 删除入库单
	/// </summary>
	public class DelStockInOrderRDTO
	{
		/// <summary>
		/// 入库单id
		/// </summary>
		public string Id { get; set; }
		/// <summary>
		/// 删除标识
		/// </summary>
		public int? Deleted { get; set; }
		/// <summary>
		/// 明细
		/// </summary>
		public List<DelStockInOrderItemRDTO> StockOrderItemList { get; set; }
	}
}
