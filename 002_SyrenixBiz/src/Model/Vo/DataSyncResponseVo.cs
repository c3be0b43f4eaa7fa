using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// 数据同步响应 Vo对象
    /// </summary>
    public class DataSyncResponseVo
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
        /// 同步数据
        /// </summary>
        public List<string> SyncDataIdList { get; set; }

        
    }
}
