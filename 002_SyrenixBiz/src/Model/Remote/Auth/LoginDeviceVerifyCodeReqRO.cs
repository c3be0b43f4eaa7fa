/*
 * Carries the ticket, phone number and validation code used for device verification.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class LoginDeviceVerifyCodeReqRO
    {
        public string Ticket { get; set; }

        public string Phone { get; set; }

        public string ValidCode { get; set; }
    }
}
