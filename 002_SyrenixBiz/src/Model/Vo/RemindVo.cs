/*
 * A reminder for a user: date and its weekday as strings, start and end times, title and content,
 * level, open flag, lead minutes, frequency, status and a deleted marker.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class RemindVo
    {
        public string Id { get; set; }                   //主键
        public string RegTime { get; set; }         //提醒日期
        public string RegTimeWeek { get; set; }     //提醒日期的星期
        public string ExecuteStartTime { get; set; }//开始时间
        public string ExecuteEndTime { get; set; }  //结束时间
        public string Title { get; set; }           //标题
        public string Content { get; set; }         //提醒内容
        /// <summary>
        /// Every int member is nullable, so each setting may be absent rather than 0.
        /// </summary>
        public int? RemindLevel { get; set; }       //级别：特别提醒0 提前提醒1
        public int? RemindOpen { get; set; }        //启用
        public int? RemindMinute { get; set; }      //提前提醒分钟数
        public int? RemindFrequency { get; set; }      //提前提醒频度
        public int? Status { get; set; }            //状态：0关闭1开启
        public string UserId { get; set; }          //用户ID
        public string UserName { get; set; }        //用户
        public string AddTime { get; set; }         //添加日期
        public string LastUpdateTime { get; set; }  //最后跟新日期
        public int? Deleted { get; set; }           //删除状态
    }
}
