namespace Syrenix.Biz.Model.Remote.RDTO
{
	/// <summary>
	/// 新建追踪途径
	/// </summary>
	public class AddTrackRouteRDTO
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
