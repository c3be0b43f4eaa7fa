/*
 * Carries the ticket, secret and device id for a scan-code login, while ScanCodeReqRO carries the
 * secret alone.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    /// <summary>
    /// 扫码登录请求
    /// </summary> 
    public class ScanCodeLoginReqRO
    {
        public string Ticket { get; set; }

        public string Secret { get; set; }

        public string DeviceId { get; set; }
    }
}
