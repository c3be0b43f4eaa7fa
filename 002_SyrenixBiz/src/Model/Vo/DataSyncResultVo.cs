using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 客户端接受到的最终结果。因为是同时进行的多个请求
    /// </summary>
    public class DataSyncResultVo<TResult>
    {
        /// <summary>
        /// 同步Id
        /// </summary>
        public string SyncId { get; set; }

        /// <summary>
        /// 同步时间
        /// </summary>
        public string SyncTime { get; set; }

        /// <summary>
        /// 同步对象名称，如同步的是订单还是账务，账户
        /// </summary>
        public string SyncName { get; set; }

        /// <summary>
        /// 账务同步数据
        /// </summary>
        public List<TResult> AccountVoList { get; set; }
    }
}
