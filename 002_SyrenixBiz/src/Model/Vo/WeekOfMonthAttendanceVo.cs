/*
 * One week laid out as seven DayOfWeekAttendanceVo properties, one per weekday; any day left unset
 * stays null.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class WeekOfMonthAttendanceVo
    {
        public DayOfWeekAttendanceVo Friday { get; set; }

        public DayOfWeekAttendanceVo Monday { get; set; }

        public DayOfWeekAttendanceVo Saturday { get; set; }

        public DayOfWeekAttendanceVo Sunday { get; set; }

        public DayOfWeekAttendanceVo Thursday { get; set; }

        public DayOfWeekAttendanceVo Tuesday { get; set; }

        public DayOfWeekAttendanceVo Wednesday { get; set; }
    }
}
