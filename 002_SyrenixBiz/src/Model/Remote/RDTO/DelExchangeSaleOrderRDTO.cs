using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 删除销售换货单（请求体）
	/// </summary>
	public class DelExchangeSaleOrderRDTO
	{
		/// <summary>
		/// 销售换货单id
		/// </summary>
		public string Id { get; set; }
		/// <summary>
		/// 删除标识（系统使用）
		/// </summary>
		public int Deleted { get; set; }
		/// <summary>
		/// 明细
		/// </summary>
		public List<DelExchangeSaleOrderItemRDTO> ExchangeOrderItemList { get; set; }
	}
}
