/*
 * One registration entry: RegTime as a string, with a nullable integer salary type and a nullable
 * decimal salary price.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from StaffAttendStaDateOfMonthRBO.
    /// </summary>
    public class StaffAttendStaDateOfMonthVo
    {
        public string RegTime { get; set; }

        public decimal? SalaryPrice { get; set; }

        public int? SalaryType { get; set; }
    }
}
