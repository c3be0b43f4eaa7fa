namespace Syrenix.Biz.Model.Remote.RDTO
{
    
    /// <summary>
    /// 添加短信的接收者 子项
    /// </summary>
    public class AddSmsGroupReceiverRDTO
    {
        /// <summary>
        /// 人的唯一ID
        /// </summary>
        public long ReceiverId { get; set; }
        /// <summary>
        /// 接受短信人的名称
        /// </summary>
        public string ReceiverName { get; set; }
        /// <summary>
        /// 接受人的手机号
        /// </summary>
        public string Phone { get; set; }
        /// <summary>
        /// 来自于哪里的类型
        /// </summary>
        public int FromType { get; set; }
    }
}
