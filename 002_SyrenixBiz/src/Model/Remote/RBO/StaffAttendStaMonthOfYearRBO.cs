namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 年
    /// </summary>/// <returns></returns>
    public class StaffAttendStaMonthOfYearRBO
    {
        /// <summary>
        /// 月份
        /// </summary>
        public int Month { get; set; }

        /// <summary>
        /// 考勤次数
        /// </summary>
        public int AttendCount;
    }
}
