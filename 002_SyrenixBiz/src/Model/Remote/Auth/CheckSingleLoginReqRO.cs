/*
 * Carries only a device id for the single-login check.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    public class CheckSingleLoginReqRO
    {
        public string DeviceId { get; set; }

    }
}
