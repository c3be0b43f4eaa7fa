namespace Syrenix.Biz.Model.Remote.RBO
{
    using System.Collections.Generic;

    /// <summary>
    /// 群发
    /// </summary>/// <returns></returns>
    public class SmsGroupRBO
    {
        /// <summary> 
        /// ID 
        /// </summary>
        public long? Id { get; set; }

        /// <summary> 
        /// 总受众人数 
        /// </summary>
        public int? TotalSenderCount { get; set; }

        /// <summary> 
        /// 短信内容 
        /// </summary>
        public string Content { get; set; }

        /// <summary> 
        /// 添加人 
        /// </summary>
        public string WorkerId { get; set; }

        ///<summary>
        /// 操作人名称
        /// </summary>
        public string WorkerName { get; set; }

        /// <summary> 
        /// 发送时间 
        /// </summary>
        public string SendTime { get; set; }

        /// <summary> 
        /// 添加时间 
        /// </summary>
        public string AddTime { get; set; }

        /// <summary> 
        /// 最后一次修改时间 
        /// </summary>
        public string LastUpdateTime { get; set; }

        /// <summary> 
        /// 状态值 
        /// 已执行次数
        /// </summary>
        public int? Deleted { get; set; }

        /// <summary>
        /// 接收人列表
        /// </summary>
        public List<SmsGroupReceiverRBO> SmsGroupReceiverList { get; set; }
    }
}
