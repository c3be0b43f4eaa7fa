using System.Collections.Generic;

namespace Syrenix.Biz.Model.Remote.Auth
{
    /// <summary>
    /// Login reply. The three int flags use 0 for no and 1 for yes; ScanLoginStatus runs from -1 to
    /// 2.
    /// </summary>
    public class LoginRespRO
    {
        /// <summary>
        /// 0：无需进行扫码登录认证 1：需要进行扫码登录认证
        /// </summary>
        public int NeedScanLogin { get; set; }

        /// <summary>
        /// -1：拒绝扫码登录 0：等待扫码登录 1：待确认扫码登录 2：接受扫码登录
        /// </summary>
        public int ScanLoginStatus { get; set; }

        /// <summary>
        /// 0：不需要注册 1：需要注册
        /// </summary>
        public int NeedRegister { get; set; }

        /// <summary>
        /// RegisterTicket is set when NeedRegister is 1.
        /// </summary>
        public string RegisterTicket { get; set; }

        /// <summary>
        /// 0：无需进行设备校验 1：需要进行设备校验
        /// </summary>
        public int NeedDeviceVerify { get; set; }

        /// <summary>
        /// 设备校验手机号
        /// </summary>
        public string DeviceVerifyPhone { get; set; }

        /// <summary>
        /// 设备校验ticket
        /// </summary>
        public string DeviceVerifyTicket { get; set; }

        /// <summary>
        /// AccessToken is a credential; avoid logging this object.
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// LoginClient, LoginCompany and PermissionList may be null while scan login, registration
        /// or device verification is still pending.
        /// </summary>
        public LoginClientRespRO LoginClient { get; set; }

        public PurchaserCompanyRespRO LoginCompany { get; set; }

        public List<LoginPermissionRespRO> PermissionList { get; set; }
    }
}
