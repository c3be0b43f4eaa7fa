namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 个人考勤统计
    /// </summary>/// <returns></returns>
    public class StaffAttendStaDateOfMonthRBO
    {
        /// <summary> 
        /// 考勤时间 
        /// </summary>
        public string RegTime { get; set; }

        /// <summary> 
        /// 考勤时间 
        /// </summary>
        public string RegTimeWeek { get; set; }

        /// <summary> 
        /// 工资类型，1全天，2半天
        /// </summary>
        public int? SalaryType { get; set; }

        /// <summary> 
        /// 工资价格 
        /// </summary>
        public decimal? SalaryPrice { get; set; }
    }
}
