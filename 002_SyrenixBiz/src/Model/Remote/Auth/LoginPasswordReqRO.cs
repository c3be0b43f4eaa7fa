/*
 * Holds the username, password and device id for a password login.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class LoginPasswordReqRO
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string DeviceId { get; set; }
    }
}
