using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 保存发送消息的分组
    /// </summary>
    public class AddSmsGroupRDTO
    {
        /// <summary>
        /// 要发送的内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 消息的接收者
        /// </summary>
        public List<AddSmsGroupReceiverRDTO> ReceiverList { get; set; }
    }
}
