namespace Syrenix.Biz.Model.Remote.RDTO
{
    /// <summary>
    /// 新增备忘录
    /// </summary>
    public class AddRemindRDTO
    {
        /// <summary>
        /// 备忘日期
        /// </summary>
        public string RegTime { get; set; }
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
