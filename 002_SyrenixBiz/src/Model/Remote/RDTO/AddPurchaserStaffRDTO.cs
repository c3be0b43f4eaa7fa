/*
 * Request body for adding a staff member, carrying name, phone, code, password with its
 * confirmation, description, role id and an integer status.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    public class AddPurchaserStaffRDTO
    {
        public string StaffName { get; set; }
        public string StaffPhone { get; set; }
        public string StaffCode { get; set; }
        public string Password { get; set; }
        public string ConfirmPassword;
        public string Description { get; set; }
        public string RoleId { get; set; }
        public int Status { get; set; }
    }
}
