namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 数据同步传递到服务器的数据，db，网络超时等情况传递到客户端的数据
    /// </summary>
    public class DataSyncRequestVo
    {
        /// <summary>
        /// 同步Id
        /// </summary>
        public string SyncId { get; set; }
        /// <summary>
        /// 同步对象名称，如同步的是订单还是账务，账户
        /// </summary>
        public string SyncName { get; set; }
        /// <summary>
        /// 同步模式
        /// </summary>
        public int SyncMode { get; set; }
        /// <summary>
        /// 同步数据
        /// </summary>
        public string SyncData { get; set; }
    }
}
