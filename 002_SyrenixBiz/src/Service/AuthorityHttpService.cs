using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.Auth;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Login, registration and account recovery calls, all posted under "Client/authority". Every
    /// call that takes a request object sends it as a JSON body. RegisterPasswordLogin is the
    /// exception: it sends ticket, password and confirmPassword as plain parameters and returns a
    /// LoginRBO rather than a LoginRespRO. Logout takes no arguments and returns no payload.
    /// ScanCode, Register, FindPassword and FindUsername return a bare string, and FindNewPassword
    /// and FindNewUsername return no payload. Keep each method's return type matched to the
    /// server's reply for its path, because the same shapes are not shared across these calls.
    /// </summary>
    [InjectRemote]
    [HttpMapping("Client/authority")]
    public interface AuthorityHttpService
    {
        /// <summary>
        /// 前置检测登录
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("checkLogin", ContentType = "application/json")]
        RemoteResponse<HttpRemote<LoginRespRO>> CheckLogin(LoginCheckReqRO reqRo);

        /// <summary>
        /// 密码登录
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("loginPassword", ContentType = "application/json")]
        RemoteResponse<HttpRemote<LoginRespRO>> LoginPassword(LoginPasswordReqRO reqRo);

        /// <summary>
        /// 短信登录
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("loginPhone", ContentType = "application/json")]
        RemoteResponse<HttpRemote<LoginRespRO>> LoginPhone(LoginPhoneReqRO reqRo);

        /// <summary>
        /// 扫码Code
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("scanCode", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> ScanCode(ScanCodeReqRO reqRo);

        /// <summary>
        /// 扫码登录
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("loginScanCode", ContentType = "application/json")]
        RemoteResponse<HttpRemote<LoginRespRO>> LoginScanCode(ScanCodeLoginReqRO reqRo);

        /// <summary>
        /// 登出
        /// </summary>
        /// <returns></returns>
        [PostMapping("logout")]
        RemoteResponse<HttpRemote> Logout();

        /// <summary>
        /// 重新登录
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("reLogin", ContentType = "application/json")]
        RemoteResponse<HttpRemote<LoginRespRO>> ReLogin(ReLoginReqRO reqRo);

        /// <summary>
        /// 切换设备登录码
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("loginDeviceVerifyCode", ContentType = "application/json")]
        RemoteResponse<HttpRemote<LoginRespRO>> LoginDeviceVerifyCode(LoginDeviceVerifyCodeReqRO reqRo);

        /// <summary>
        /// 登录与注册入口
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="password"></param>
        /// <param name="confirmPassword"></param>
        /// <returns></returns>
        [PostMapping("registerPasswordLogin")]
        RemoteResponse<HttpRemote<LoginRBO>> RegisterPasswordLogin(string ticket, string password, string confirmPassword);

        /// <summary>
        /// 完善密码页面
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("registerPassword", ContentType = "application/json")]
        RemoteResponse<HttpRemote> RegisterPassword(RegisterPasswordReqRO reqRo);

        /// <summary>
        /// 注册页面
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("register", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> Register(RegisterClientReqRO reqRo);

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("sendValidCode", ContentType = "application/json")]
        RemoteResponse<HttpRemote> SendValidCode(SendValidCodeReqRO reqRo);

        /// <summary>
        /// 找回密码--输入账号
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("findPassword", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> FindPassword(FindPasswordReqRO reqRo);

        /// <summary>
        /// 修改新密码
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("findNewPassword", ContentType = "application/json")]
        RemoteResponse<HttpRemote> FindNewPassword(RegisterPasswordReqRO reqRo);

        /// <summary>
        /// 找回账号--输入密码
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("findUsername", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> FindUsername(FindUsernameReqRO reqRo);

        /// <summary>
        /// 修改新账号
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("findNewUsername", ContentType = "application/json")]
        RemoteResponse<HttpRemote> FindNewUsername(FindNewUsernameReqRO reqRo);
    }
}
