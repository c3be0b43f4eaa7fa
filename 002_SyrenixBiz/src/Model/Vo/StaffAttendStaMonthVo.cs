/*
 * One staff member's totals for a month: nullable AllTime, PartTime and EarlyTime numbers and
 * salaries, plus StaffAttendDateList of StaffAttendStaDateOfMonthVo entries. A null total differs
 * from zero.
 */
using System.Collections.Generic;

namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from StaffAttendStaMonthRBO.
    /// </summary>
    public class StaffAttendStaMonthVo
    {
        public int? AllTimeNumber { get; set; }

        public decimal? AllTimeSalary { get; set; }

        public int? EarlyTimeNumber { get; set; }

        public decimal? EarlyTimeSalary { get; set; }

        public int? PartTimeNumber { get; set; }

        public decimal? PartTimeSalary { get; set; }

        public List<StaffAttendStaDateOfMonthVo> StaffAttendDateList { get; set; }

        public string StaffId { get; set; }

        public string StaffName { get; set; }
    }
}
