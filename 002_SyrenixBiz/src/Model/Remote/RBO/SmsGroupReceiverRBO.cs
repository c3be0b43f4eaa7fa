namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 群发接收人
    /// </summary>/// <returns></returns>
    public class SmsGroupReceiverRBO
    {
        /// <summary> 
        /// ID
        /// </summary>
        public long Id { get; set; }

        /// <summary> 
        /// 受众ID 
        /// </summary>
        public long ReceiverId { get; set; }

        /// <summary> 
        /// 受众姓名 
        /// </summary>
        public string ReceiverName { get; set; }

        /// <summary> 
        /// 电话 
        /// </summary>
        public string Phone { get; set; }

        /// <summary> 
        /// 来源 
        ///
        ///1:员工
        /// </summary>
        public int? FromType { get; set; }
       
        /// <summary> 
        /// 状态 
        /// </summary>
        public int? Status { get; set; }

        /// <summary> 
        /// 查看时间 
        /// </summary>
        public string SendTime { get; set; }
    }
}
