namespace Syrenix.Biz.Model.Remote.RBO
{
    using System.Collections.Generic;

    /// <summary>
    /// 月
    /// </summary>/// <returns></returns>
    public class StaffAttendStaMonthRBO
    {
        /// <summary> 
        /// 员工ID 
        /// </summary>
        public string StaffId { get; set; }

        /// <summary> 
        /// 姓名 
        /// </summary>
        public string StaffName { get; set; }

        /// <summary>
        /// 全天工资
        /// </summary>
        public decimal? AllTimeSalary { get; set; }

        /// <summary>
        /// 半天工资
        /// </summary>
        public decimal? PartTimeSalary { get; set; }

        /// <summary>
        /// Third rate, paired with EarlyTimeNumber the way AllTimeSalary pairs with AllTimeNumber.
        /// </summary>
        public decimal? EarlyTimeSalary { get; set; }

        /// <summary>
        /// 全天数
        /// </summary>
        public int? AllTimeNumber { get; set; }

        /// <summary>
        /// 半天数
        /// </summary>
        public int? PartTimeNumber { get; set; }

        /// <summary>
        /// Days counted at the EarlyTimeSalary rate for this month. Either value may be null, so
        /// guard before multiplying rate by days.
        /// </summary>
        public int? EarlyTimeNumber { get; set; }

        /// <summary>
        /// 签到时间列表
        /// </summary>
        public List<StaffAttendStaDateOfMonthRBO> StaffAttendDateList { get; set; }
    }
}
