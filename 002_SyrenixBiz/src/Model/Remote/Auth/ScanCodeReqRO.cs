/*
 * Carries only the scan secret, with no ticket or device id.
 */
namespace Syrenix.Biz.Model.Remote.Auth
{
    /// <summary>
    /// 扫码登录请求
    /// </summary>
    public class ScanCodeReqRO
    {
        public string Secret { get; set; }
    }
}
