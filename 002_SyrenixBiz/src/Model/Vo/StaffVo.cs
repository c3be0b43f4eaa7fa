/*
 * One staff member: id, name, phone, address, remark, department id and name, add and update
 * times, and nullable gender and status. RegisterCount is a non-nullable long that defaults to 0.
 */
namespace Syrenix.Biz.Model.Vo
{
    /// <summary>
    /// Filled from StaffRBO.
    /// </summary>
    public class StaffVo
    {
        public string AddTime { get; set; }

        public string Address { get; set; }

        public string DeptId { get; set; }

        public string DeptName { get; set; }

        public int? Gender { get; set; }

        public string Id { get; set; }

        public string LastUpdateTime { get; set; }

        public string Name { get; set; }

        public string Phone { get; set; }

        public long RegisterCount { get; set; }

        public string Remark { get; set; }

        public int? Status { get; set; }
    }
}
