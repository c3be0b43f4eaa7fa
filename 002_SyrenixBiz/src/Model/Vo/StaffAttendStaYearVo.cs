/*
 * The same totals as StaffAttendStaMonthVo, kept for a year: nullable AllTime, PartTime and
 * EarlyTime numbers and salaries per staff member. StaffAttendMonthList gives an attend count for
 * each integer month.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from StaffAttendStaYearRBO.
    /// </summary>
    public class StaffAttendStaYearVo
    {
        public int? AllTimeNumber { get; set; }

        public decimal? AllTimeSalary { get; set; }

        public int? EarlyTimeNumber { get; set; }

        public decimal? EarlyTimeSalary { get; set; }

        public int? PartTimeNumber { get; set; }

        public decimal? PartTimeSalary { get; set; }

        public List<StaffAttendStaMonthOfYearVo> StaffAttendMonthList { get; set; }

        public string StaffId { get; set; }

        public string StaffName { get; set; }
    }
}
