using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 新增出库单
	/// </summary>
	public class AddStockOutOrderRDTO
	{
        /// <summary>
        /// 挂单Id
        /// </summary>
        public string HangId { get; set; }
        /// <summary>
        /// 单据日期
        /// </summary>
        public string OrderTime { get; set; }
		/// <summary>
		/// 仓库id
		/// </summary>
		public string StockId { get; set; }
		/// <summary>
		/// 客户id
		/// </summary>
		public string StockCustomerId { get; set; }
		/// <summary>
		/// 备注
		/// </summary>
		public string Remark { get; set; }
		/// <summary>
		/// 账扣id
		/// </summary>
		public string AccountId { get; set; }
		/// <summary>
		/// 其他费用
		/// </summary>
		public decimal OtherPrice { get; set; }
		/// <summary>
		/// 明细
		/// </summary>
		public List<AddStockOutOrderItemRDTO> StockOrderItemList { get; set; }
	}
}
