namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 转换模板打印途径
	/// </summary>
	public class PrintTrackRouteRDTO
	{
		/// <summary>
		/// 途经名称
		/// </summary>
		public string DocName { get; set; }
		/// <summary>
		/// 环节时间
		/// </summary>
		public string TrackTime { get; set; }
		/// <summary>
		/// 途经顺序
		/// </summary>
		public int Sequence { get; set; }
	}
}
