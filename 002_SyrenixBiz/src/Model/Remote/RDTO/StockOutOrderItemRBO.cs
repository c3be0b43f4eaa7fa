namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// Line of a stock out order as read back. It carries the current stock next to the quantity
	/// being taken out, so the form can compare them without another request.
	/// </summary>
	public class StockOutOrderItemRBO
	{
		/// <summary>
		/// Id标识
		/// </summary>
		public string Id { get; set; }
		/// <summary>
		/// 序号
		/// </summary>
		public int? Sequence { get; set; }
		/// <summary>
		/// 产品Id
		/// </summary>
		public string ProductId { get; set; }
		/// <summary>
		/// 产品名称
		/// </summary>
		public string ProductName { get; set; }
		/// <summary>
		/// 单据id
		/// </summary>
		public string OrderId { get; set; }
		/// <summary>
		/// 单据识别号
		/// </summary>
		public string OrderSn { get; set; }
		/// <summary>
		/// 数量
		/// </summary>
		public long? Amount { get; set; }
		/// <summary>
		/// 单个体积
		/// </summary>
		public double? SingleVolume { get; set; }
		/// <summary>
		/// 总体积
		/// </summary>
		public double? Volume { get; set; }
		/// <summary>
		/// 总重量（毛重）
		/// </summary>
		public double? Tonnage { get; set; }
		/// <summary>
		/// 当前库存
		/// </summary>
		public long? StockAmount { get; set; }
		/// <summary>
		/// 当前库存
		/// </summary>
		public double? StockVolume { get; set; }
		/// <summary>
		/// 添加时间
		/// </summary>
		public string AddTime { get; set; }
		/// <summary>
		/// 最后修改时间
		/// </summary>
		public string LastUpdateTime { get; set; }
	}
}
