namespace Syrenix.Biz.Model.Remote.RBO
{
    using System.Collections.Generic;

    /// <summary>
    /// 年
    /// </summary>/// <returns></returns>
    public class StaffAttendStaYearRBO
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
        /// Third rate for the year summary, paired with EarlyTimeNumber like the full-day and
        /// half-day rate and day pairs.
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
        /// Days in the year counted at the EarlyTimeSalary rate. It is nullable like the other
        /// counts.
        /// </summary>
        public int? EarlyTimeNumber { get; set; }

        /// <summary>
        /// 月统计列表集合
        /// </summary>
        public List<StaffAttendStaMonthOfYearRBO> staffAttendMonthList
        {
            // Newtonsoft.Json writes this member under its exact lower-camel name, so renaming it
            // changes the JSON key.
            get;
            set;
        }
    }
}
