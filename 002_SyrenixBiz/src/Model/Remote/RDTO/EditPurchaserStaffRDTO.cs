/*
 * Edit request for the staff member with the given Id, carrying the same fields as the add
 * request, password confirmation included.
 */
namespace Syrenix.Biz.Model.Remote.RDTO
{
    public class EditPurchaserStaffRDTO
    {
        public string Id { get; set; }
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
