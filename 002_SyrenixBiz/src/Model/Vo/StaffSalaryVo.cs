/*
 * One staff member's salary line, with department id and name. For each of AllTime, PartTime and
 * EarlyTime it holds a day count, a salary and a total salary, and it also holds ActualSalary.
 * Every figure is nullable, so null means absent rather than zero.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from StaffSalaryRBO.
    /// </summary>
    public class StaffSalaryVo
    {
        public decimal? ActualSalary { get; set; }

        public int? AllTimeDayCount { get; set; }

        public decimal? AllTimeSalary { get; set; }

        public decimal? AllTimeTotalSalary { get; set; }

        public string DeptId { get; set; }

        public string DeptName { get; set; }

        public int? EarlyTimeDayCount { get; set; }

        public decimal? EarlyTimeSalary { get; set; }

        public decimal? EarlyTimeTotalSalary { get; set; }

        public int? PartTimeDayCount { get; set; }

        public decimal? PartTimeSalary { get; set; }

        public decimal? PartTimeTotalSalary { get; set; }

        public string StaffId { get; set; }

        public string StaffName { get; set; }
    }
}
