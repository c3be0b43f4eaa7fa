namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 提醒
    /// </summary>/// <returns></returns>
    public class RemindRBO
    {
        /// <summary> 
        /// ID 
        /// </summary>
        public string Id { get; set; }

        /// <summary> 
        /// 提醒时间
        /// </summary>
        public string RegTime { get; set; }

        /// <summary> 
        /// 提醒标题
        /// </summary>
        public string Title { get; set; }

        /// <summary> 
        /// 提醒内容 
        /// </summary>
        public string Content { get; set; }

        /// <summary> 
        ///提醒级别
        ///1:一般提醒
        ///2:重要提醒，如果有声音，这种类型提醒就一直循环直到被阅读，
        ///3:特别重要提醒，如果有声音，这种类型提醒就一直循环直到被阅读，
        /// </summary>
        public int? RemindLevel { get; set; }

        /// <summary> 
        /// 是否启用，N=不启用，Y=启用
        /// </summary>
        public int? RemindOpen { get; set; }

        /// <summary> 
        ///时间量度:1表示分钟，2表示小时，3表示天,4表示周,5月表示月,6表示年
        /// </summary>
        public int? RemindMinute { get; set; }

        /// <summary> 
        /// 提醒周期，数值为1表示执行1次提醒，为3表示执行3次提醒      
        ///
        /// ，如果提醒时间量度是(1分钟或2小时或3天或4周或5月或6年)，这两个属性才有意义
        /// 
        /// </summary>
        public int? RemindFrequency { get; set; }

        /// <summary> 
        /// 状态值：N=无效，Y=有效,,D=删除
        /// </summary>
        public int? Status { get; set; }

        /// <summary> 
        /// 操作人 
        /// </summary>
        public string UserId { get; set; }

        /// <summary> 
        /// 操作名称  
        /// </summary>
        public string UserName { get; set; }

        /// <summary> 
        /// 添加时间 
        /// </summary>
        public string AddTime { get; set; }

        /// <summary> 
        /// 最后一次修改时间 
        /// </summary>
        public string LastUpdateTime { get; set; }
    }
}
