/*
 * Carries a password-registration request with password, confirmation, device id and ticket;
 * nothing here compares the two passwords.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class RegisterPasswordReqRO
    {
        public string ConfirmPassword { get; set; }

        public string DeviceId { get; set; }

        public string Password { get; set; }

        public string Ticket { get; set; }
    }
}
