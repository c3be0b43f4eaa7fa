/*
 * Carries a ticket, phone number, validation code and device id for finding a new username.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class FindNewUsernameReqRO
    {
        public string Ticket { get; set; }

        public string Phone { get; set; }

        public string ValidCode { get; set; }

        public string DeviceId { get; set; }
    }
}
