/*
 * Carries the same fields as AttendRegisterStaffRBO: staff, department, gender, phone, address,
 * registration time and nullable salary settings.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class AttendRegisterStaffVo
    {
        public string Address { get; set; }

        public string DeptId { get; set; }

        public string DeptName { get; set; }

        public int Gender { get; set; }

        public string Id { get; set; }

        public string Phone { get; set; }

        public string RegTime { get; set; }

        public decimal? SalaryPrice { get; set; }

        public int? SalaryType { get; set; }

        public string StaffId { get; set; }

        public string StaffName { get; set; }
    }
}
