namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 修改换单交易明细（请求体）
	/// </summary>
	public class EditExchangeSaleOrderItemRDTO
	{
		/// <summary>
		/// 交易明细id
		/// </summary>
		public string Id { get; set; }
		/// <summary>
		/// 规格id
		/// </summary>
		public string FeatureId { get; set; }
		/// <summary>
		/// 单价
		/// </summary>
		public decimal UnitPrice { get; set; }
		/// <summary>
		/// 数量
		/// </summary>
		public long? Amount { get; set; }
		/// <summary>
		/// 单个体积
		/// </summary>
		public double? SingleVolume { get; set; }
		/// <summary>
		/// 余量
		/// </summary>
		public double? RemnantVolume { get; set; }
	}
}
