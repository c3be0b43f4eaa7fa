/*
 * Holds a phone number, login code and device id for a phone login.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class LoginPhoneReqRO
    {
        public string Phone { get; set; }

        public string LoginCode { get; set; }

        public string DeviceId { get; set; }
    }
}
