/*
 * Carries the same fields as AttendRegisterRBO, including RegTimeWeek, with nullable salary
 * settings. Times stay strings and are not parsed here.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class AttendRegisterVo
    {
        public string CreateTime { get; set; }

        public string DeptId { get; set; }

        public string DeptName { get; set; }

        public string Id { get; set; }

        public string RegTime { get; set; }

        public string RegTimeWeek { get; set; }

        public decimal? SalaryPrice { get; set; }

        public int? SalaryType { get; set; }

        public string StaffId { get; set; }

        public string StaffName { get; set; }

        public string UserId { get; set; }

        public string UserName { get; set; }
    }
}
