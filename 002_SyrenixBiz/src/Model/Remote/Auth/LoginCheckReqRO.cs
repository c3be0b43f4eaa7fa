/*
 * Holds the username, password and device id for a login check.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class LoginCheckReqRO
    {
        public string Username { get; set; }

        public string Password { get; set; }

        public string DeviceId { get; set; }
    }
}
