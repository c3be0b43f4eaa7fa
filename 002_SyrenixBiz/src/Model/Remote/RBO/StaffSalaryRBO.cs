namespace Syrenix.Biz.Model.Remote.RBO
{
    /// <summary>
    /// 工资RBO
    /// </summary>/// <returns></returns>
    public class StaffSalaryRBO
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
        /// 部门ID
        /// </summary>  
        public string DeptId { get; set; }

        /// <summary>
        /// 部门名称
        /// </summary>  
        public string DeptName { get; set; }

        /// <summary>
        /// 全天工资
        /// </summary>
        public decimal? AllTimeSalary { get; set; }

        /// <summary>
        /// 半天工资
        /// </summary>
        public decimal? PartTimeSalary { get; set; }

        /// <summary>
        /// Third daily rate, alongside the full-day and half-day rates.
        /// </summary>
        public decimal? EarlyTimeSalary { get; set; }

        /// <summary>
        /// 全天数量
        /// </summary>
        public int? AllTImeDayCount { get; set; }

        /// <summary>
        /// 半天数量
        /// </summary>
        public int? PartTimeDayCount { get; set; }

        /// <summary>
        /// Days at the EarlyTimeSalary rate. For example, 3 days at a rate of 50 gives an
        /// EarlyTimeTotalSalary of 150.
        /// </summary>
        public int? EarlyTimeDayCount { get; set; }

        /// <summary>
        /// 全天总工资
        /// </summary>
        public decimal? AllTimeTotalSalary { get; set; }

        /// <summary>
        /// 半天总工资
        /// </summary>
        public decimal? PartTimeTotalSalary { get; set; }

        /// <summary>
        /// Total for the third kind, kept apart so ActualSalary can be checked against the three
        /// totals. All of them are nullable, so treat a missing total explicitly rather than as a
        /// sum.
        /// </summary>
        public decimal? EarlyTimeTotalSalary { get; set; }

        /// <summary>
        /// 实际工资
        /// </summary>
        public decimal? ActualSalary { get; set; }
    }
}
