namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from StaffAttendStaMonthOfYearRBO.
    /// </summary>
    public class StaffAttendStaMonthOfYearVo
    {
        public int AttendCount { get; set; }

        public int Month { get; set; }
    }
}
