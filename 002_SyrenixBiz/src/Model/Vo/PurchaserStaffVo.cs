/*
 * One purchaser staff member: id, code, name, phone, username, role id and name, description,
 * integer status, and add and update times. Password and ConfrimPassword are also strings on the
 * same object.
 */
namespace Syrenix.Biz.Model.Vo
{
    public class PurchaserStaffVo
    {
        public string AddTime { get; set; }

        public string ConfrimPassword { get; set; }

        public string Description { get; set; }

        public string Id { get; set; }

        public string LastUpdateTime { get; set; }

        public string Password { get; set; }

        public string RoleId { get; set; }

        public string RoleName { get; set; }

        public string StaffCode { get; set; }

        public string StaffName { get; set; }

        public string StaffPhone { get; set; }

        public int Status { get; set; }

        public string Username { get; set; }
    }
}
