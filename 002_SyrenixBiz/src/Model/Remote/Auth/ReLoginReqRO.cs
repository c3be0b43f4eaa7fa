/*
 * Holds a username and device id, with no password, for a re-login.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class ReLoginReqRO
    {
        public string Username { get; set; }

        public string DeviceId { get; set; }
    }
}
