namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 删除收购换货单（请求体）
	/// </summary>
	public class DelExchangeCollectOrderRDTO
	{
		/// <summary>
		/// 收购换货单id
		/// </summary>
		public string Id { get; set; }
	}
}
