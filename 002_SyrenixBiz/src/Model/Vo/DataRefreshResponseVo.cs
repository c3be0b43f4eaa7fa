namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 客户端数据刷新响应 Vo对象，服务器返回至客户端
    /// </summary>
    public class DataRefreshResponseVo
    {
        /// <summary>
        /// 刷新Id
        /// </summary>
        public string RefreshId { get; set; }
        /// <summary>
        /// 刷新时间
        /// </summary>
        public string RefreshTime { get; set; }
        /// <summary>
        /// 刷新数据，比如订单snId，账务id等
        /// </summary>
        public string RefreshData { get; set; }
    }
}
