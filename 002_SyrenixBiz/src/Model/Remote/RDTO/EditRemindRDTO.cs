namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 修改备忘录
    /// </summary>
    public class EditRemindRDTO
    {
        /// <summary>
        /// id
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 备忘日期
        /// </summary>
        public string RegTime { get; set; }
        /// <summary>
        /// 备忘标题
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// 备忘内容
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// 提醒等级
        /// </summary>
        public int RemindLevel { get; set; }
        /// <summary>
        /// 是否开启提醒
        /// </summary>
        public int RemindOpen { get; set; }
        /// <summary>
        /// 提醒分钟数
        /// </summary>
        public int RemindMinute { get; set; }
        /// <summary>
        /// 提醒频率
        /// </summary>
        public int RemindFrequency { get; set; }
    }
}
