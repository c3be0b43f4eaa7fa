/*
 * Handles sign-in, registration, account recovery and the locally stored login state for a client
 * that talks to a remote authority service and keeps its session in LiteDB. Each remote method
 * fills a request object, sends it through the injected AuthorityHttpService and turns the reply
 * into a BizVo using the same checks in the same order: missing response or HTTP 408, then any
 * other non-200 status, then a missing body, then a body code other than 1000. The login paths
 * that succeed hand the reply payload to handleLogin. handleLogin either returns early with the
 * flags for a step the user still has to complete, or replaces the Authority, PurchaserCompany and
 * PurchaserPermission collections and publishes the new access token on RemoteMainExecutor. The
 * remaining methods work only on the local database: the RememberNames collection and the single
 * stored company record.
 */
using LiteDB;
using Syrenix.Biz.Model.Entity;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.Auth;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 登录认证
    /// </summary>
    [InjectService]
    public class AuthorityService
    {
        /// <summary>
        /// Set by the container through InjectProperty; every remote method calls it without a null
        /// check, so injection must finish before any of them runs.
        /// </summary>
        [InjectProperty]
        public AuthorityHttpService AuthorityHttpService { get; set; }

        /// <summary>
        /// 校验账户是否合法
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password">账户密码</param>
        /// <returns></returns>
        public BizVo CheckValidLogin(string username, string password)
        {
            // Checks the credentials on the server only. Nothing is written to local storage and
            // no token is kept, so success here does not start a session.
            var loginCheckReqRo = new LoginCheckReqRO();
            loginCheckReqRo.Password = password;
            loginCheckReqRo.Username = username;
            loginCheckReqRo.DeviceId = DeviceService.GetDeviceId();
            var response = AuthorityHttpService.CheckLogin(loginCheckReqRo);
            // A null response is handled the same way as HTTP 408. Both return
            // StateCode.CommonRemoteTimeout with the network-error text, so callers can tell a
            // connectivity problem from a server-side rejection by the state code.
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                // Every other status, for example 401 or 500, becomes the same generic
                // server-error message without a code, so the actual HTTP status is not passed on.
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                // A 200 reply whose body could not be read into the response type ends up here as
                // an invalid-data failure.
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            // 1000 is the only body code treated as success. Any other code goes back unchanged
            // with the server's Mistake text; a body with Code 2001 becomes Failure(2001,
            // Mistake).
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 使用账号密码登录
        /// </summary>
        /// <param name="username">账户名</param>
        /// <param name="password">账户密码</param>
        /// <returns></returns>
        public BizVo<LoginResultVo> Login(string username, string password)
        {
            // Password login. It sends the same three fields as CheckValidLogin, but to the login
            // endpoint, and its success path stores the session through handleLogin.
            var loginPasswordReqRo = new LoginPasswordReqRO();
            loginPasswordReqRo.Password = password;
            loginPasswordReqRo.Username = username;
            loginPasswordReqRo.DeviceId = DeviceService.GetDeviceId();

            var response = AuthorityHttpService.LoginPassword(loginPasswordReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<LoginResultVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<LoginResultVo>("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure<LoginResultVo>("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure<LoginResultVo>(body.Code, body.Mistake);
            }
            // The result is a success even when handleLogin returns early with NeedRegister,
            // NeedDeviceVerify or NeedScanLogin set to 1. Callers must check those flags before
            // treating the user as logged in.
            return BizVo.Success(handleLogin(body.Data));
        }

        /// <summary>
        /// 使用手机验证码登录
        /// </summary>
        /// <param name="username">账户名</param>
        /// <param name="loginCode">验证码</param>
        /// <returns></returns>
        public BizVo<LoginResultVo> LoginByCode(string username, string loginCode)
        {
            var loginPhoneReqRo = new LoginPhoneReqRO();
            // The username argument goes into the Phone field, so callers pass the phone number
            // the verification code was sent to.
            loginPhoneReqRo.Phone = username;
            loginPhoneReqRo.LoginCode = loginCode;
            loginPhoneReqRo.DeviceId = DeviceService.GetDeviceId();
            var response = AuthorityHttpService.LoginPhone(loginPhoneReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<LoginResultVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<LoginResultVo>("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure<LoginResultVo>("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure<LoginResultVo>(body.Code, body.Mistake);
            }
            return BizVo.Success(handleLogin(body.Data));
        }

        /// <summary>
        /// 获取登录码
        /// </summary>
        /// <returns></returns>
        public BizVo<string> ScanLoginCode()
        {
            // The secret is the MD5 digest of a fixed literal, computed again on each call.
            // LoginByScan builds the same digest, so the two literals must stay identical for the
            // scan flow to match.
            var s = CommonUtils.GenerateMD5("SCAN_LOGIN_SECRET_PLACEHOLDER");
            var scanCodeReqRo = new ScanCodeReqRO();
            scanCodeReqRo.Secret = s;
            var response = AuthorityHttpService.ScanCode(scanCodeReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure<string>(body.Code, body.Mistake);
            }
            // body.Data is returned as it is; it is not checked for null or empty.
            return BizVo.Success(body.Data);
        }

        /// <summary>
        /// 扫码登录
        /// </summary>
        /// <returns></returns>
        public BizVo<LoginResultVo> LoginByScan(string ticket)
        {
            // Same digest as in ScanLoginCode. This request also carries the caller's ticket and
            // the device id.
            var s = CommonUtils.GenerateMD5("SCAN_LOGIN_SECRET_PLACEHOLDER");
            var scanCodeReqRo = new ScanCodeLoginReqRO();
            scanCodeReqRo.Secret = s;
            scanCodeReqRo.Ticket = ticket;
            scanCodeReqRo.DeviceId = DeviceService.GetDeviceId();
            var response = AuthorityHttpService.LoginScanCode(scanCodeReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<LoginResultVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<LoginResultVo>("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure<LoginResultVo>("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure<LoginResultVo>(body.Code, body.Mistake);
            }
            return BizVo.Success(handleLogin(body.Data));
        }

        /// <summary>
        /// 账户登出
        /// </summary>
        /// <returns></returns>
        public BizVo Logout()
        {
            // Takes no arguments and sends no request object. Only the remote session is ended
            // here: LiteDB, LocalSession and RemoteMainExecutor.AccessToken are left as they are.
            var response = AuthorityHttpService.Logout();
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 自动再次登录
        /// </summary>
        /// <returns></returns>
        public BizVo<LoginResultVo> ReLogin()
        {
            var req = new ReLoginReqRO();
            // Reads the username from the cached LocalSession.Authority and sends no password. A
            // previous login must have filled the session, or this line fails before any request
            // is made.
            req.Username = LocalSession.Authority.Username;
            req.DeviceId = DeviceService.GetDeviceId();
            var rsp = AuthorityHttpService.ReLogin(req);
            if (rsp == null || rsp.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<LoginResultVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (rsp.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<LoginResultVo>("服务器发生错了");
            }
            var body = rsp.Body;
            if (body == null)
            {
                return BizVo.Failure<LoginResultVo>("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure<LoginResultVo>(body.Code, body.Mistake);
            }
            return BizVo.Success(handleLogin(body.Data));
        }

        /// <summary>
        /// 设备验证码登录
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="phone"></param>
        /// <param name="validCode"></param>
        /// <returns></returns>
        public BizVo<LoginResultVo> LoginDeviceVerifyCode(string ticket, string phone,string validCode)
        {
            // Unlike the other login paths, this request carries no device id. Only the ticket,
            // the phone number and the code the user entered are sent.
            var req = new LoginDeviceVerifyCodeReqRO();
            req.Ticket = ticket;
            req.Phone = phone;
            req.ValidCode = validCode;
            var rsp = AuthorityHttpService.LoginDeviceVerifyCode(req);
            if (rsp == null || rsp.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<LoginResultVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            else if (rsp.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<LoginResultVo>("服务器发生错了");
            }
            var body = rsp.Body;
            if (body == null)
            {
                return BizVo.Failure<LoginResultVo>("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure<LoginResultVo>(body.Code, body.Mistake);
            }
            return BizVo.Success(handleLogin(body.Data));
        }

        /// <summary>
        /// 处理登录返回处理过程
        /// </summary>
        /// <param name="loginRespRo"></param>
        /// <returns></returns>
        public LoginResultVo handleLogin(LoginRespRO loginRespRo)
        {
            // The pending-step flags and their tickets are copied before anything else, so the
            // caller receives them whichever branch follows.
            LoginResultVo resultVo = new LoginResultVo();
            resultVo.NeedScanLogin = loginRespRo.NeedScanLogin;
            resultVo.ScanLoginStatus = loginRespRo.ScanLoginStatus;
            resultVo.NeedRegister = loginRespRo.NeedRegister;
            resultVo.RegisterTicket = loginRespRo.RegisterTicket;
            resultVo.NeedDeviceVerify = loginRespRo.NeedDeviceVerify;
            resultVo.DeviceVerifyTicket = loginRespRo.DeviceVerifyTicket;
            resultVo.DeviceVerifyPhone = loginRespRo.DeviceVerifyPhone;
            // Login counts as incomplete only when one of the three flags is exactly 1. In that
            // case it returns before the cache or the database is touched, so the previous stored
            // session survives. For example, NeedDeviceVerify 1 returns DeviceVerifyTicket and
            // DeviceVerifyPhone for LoginDeviceVerifyCode. Any other values, such as 0 or 2, fall
            // through to the full save.
            if (loginRespRo.NeedRegister == 1 || loginRespRo.NeedDeviceVerify == 1 || loginRespRo.NeedScanLogin == 1)
            {
                return resultVo;
            }
            //如果当前是认证成功，保存账户登录信息
            LocalSession.ClearCache();
            // One database handle covers the whole replacement. It runs right after
            // LocalSession.ClearCache, so the cache is emptied before the stored records are
            // rewritten.
            using (var db = DbCenterUtils.Open())
            {
                var colAuthority = db.GetCollection<AuthorityLite>("Authority");
                // Clearing the collection before the insert below leaves at most one authority
                // record, which makes the collection a single-account store.
                colAuthority.DeleteAll();
                var loginClient = loginRespRo.LoginClient;
                // Null ClientType defaults to 1, null MemberType to 0 and null Gender to 1. Id is
                // a fresh SimpleGuid on every login, so record ids do not carry over between
                // sessions. WorkerName is set from Name here and overwritten just below.
                var authorityLite = new AuthorityLite()
                {
                    Id = IdUtils.SimpleGuid(),
                    LoginType = loginClient.ClientType ?? 1,
                    Name = loginClient.Name,
                    Username = loginClient.Username,
                    WorkerId = loginClient.Id,
                    WorkerName = loginClient.Name,
                    Nickname = loginClient.Nickname,
                    SerialNumber = loginClient.SerialNumber,
                    AccessToken = loginRespRo.AccessToken,
                    PurchaserId = loginClient.PurchaserId,
                    MemberType = loginClient.MemberType ?? 0,
                    EffectiveStartTime = loginClient.EffectiveStartTime,
                    EffectiveEndTime = loginClient.EffectiveEndTime,
                    PurchaserUsername = loginClient.PurchaserUsername,
                    Phone = loginClient.Phone,
                    Avatar = loginClient.Avatar,
                    Description = loginClient.Description,
                    Address = loginClient.Address,
                    Region = loginClient.Region,
                    Gender = loginClient.Gender ?? 1,
                    DetailAddress = loginClient.DetailAddress,
                    AddTime = loginClient.RegisterTime
                };
                //当是主账号时
                if (authorityLite.LoginType == 1)
                {
                    // LoginType 1 gets the fixed main-account label. Because a null ClientType
                    // already defaulted to 1, a client with no type is also labelled as the main
                    // account.
                    authorityLite.WorkerName = "主账号";
                }
                else
                {
                    // Any other LoginType keeps the client's own Name as WorkerName.
                    authorityLite.WorkerName = loginClient.Name;
                }
                var purchaserCompanyCol = db.GetCollection<PurchaserCompanyLite>("PurchaserCompany");
                // Cleared even when the new reply has no company, so a company stored by a
                // previous account does not remain.
                purchaserCompanyCol.DeleteAll();
                var loginCompany = loginRespRo.LoginCompany;
                PurchaserCompanyLite purchaserCompanyLite = null;
                // A company is stored only when it is present and has a non-null Id. Otherwise the
                // collection stays empty and the company fields on the authority record stay
                // unset.
                if (loginCompany != null && loginCompany.Id!=null)
                {
                    purchaserCompanyLite = new PurchaserCompanyLite();
                    purchaserCompanyLite.Id = loginCompany.Id;
                    purchaserCompanyLite.CompanyName = loginCompany.CompanyName;
                    purchaserCompanyLite.Address = loginCompany.Address;
                    purchaserCompanyLite.Avatar = loginCompany.Avatar;
                    purchaserCompanyLite.Contact = loginCompany.Contact;
                    purchaserCompanyLite.Region = loginCompany.Region;
                    purchaserCompanyLite.Description = loginCompany.Description;
                    purchaserCompanyLite.Phone = loginCompany.Phone;
                    purchaserCompanyLite.FullAddress = loginCompany.FullAddress;
                    // The company's avatar, name, contact, phone and full address are also copied
                    // onto the authority record, so that record carries them as well.
                    authorityLite.CompanyAvatar = loginCompany.Avatar;
                    authorityLite.CompanyName = loginCompany.CompanyName;
                    authorityLite.CompanyContact = loginCompany.Contact;
                    authorityLite.CompanyContactPhone = loginCompany.Phone;
                    authorityLite.CompanyFullAddress = loginCompany.FullAddress;
                    // Inserted with the server's company Id, so the stored record's Id is the one
                    // SavePurchaserCompany later finds and updates.
                    purchaserCompanyCol.Insert(purchaserCompanyLite);
                }
                // Inserted only after the company fields were filled, so the stored authority
                // record includes them.
                colAuthority.Insert(authorityLite);
                // Publishes the new token on RemoteMainExecutor. ReLogin and Logout send no token
                // field of their own.
                RemoteMainExecutor.AccessToken = authorityLite.AccessToken;
                var colPermisison = db.GetCollection<SysPermissionLite>("PurchaserPermission");
                // Permissions are always cleared. A null PermissionList therefore leaves the
                // account with no stored permissions rather than with the previous account's
                // permissions.
                colPermisison.DeleteAll();
                var loginPermissions = loginRespRo.PermissionList;
                if (loginPermissions != null)
                {
                    var purchaserPermissionList = new List<SysPermissionLite>();
                    foreach (var loginPermission in loginPermissions)
                    {
                        var sysPermissionLite = new SysPermissionLite();
                        sysPermissionLite.Id = loginPermission.Id;
                        sysPermissionLite.PermsName = loginPermission.PermsName;
                        sysPermissionLite.PermsValue = loginPermission.PermsValue;
                        sysPermissionLite.PermsCode = loginPermission.PermsCode;
                        sysPermissionLite.PermsTypeId = loginPermission.PermsTypeId;
                        purchaserPermissionList.Add(sysPermissionLite);
                    }
                    // The whole list is written in one bulk insert with a batch size of 5000, so
                    // at most 5000 documents go into each batch.
                    colPermisison.InsertBulk(purchaserPermissionList, 5000);
                }
            }
            // This path is reached only when none of the three flags was 1, so the caller receives
            // the copied flags and the session is now stored.
            return resultVo;
        }

        /// <summary>
        /// 注册 设置账户密码
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="password"></param>
        /// <param name="confirmPassword"></param>
        /// <returns></returns>
        public BizVo RegisterPassword(string ticket, string password, string confirmPassword)
        {
            // Sets the password for a registration ticket. It sends the password and its
            // confirmation as given; this method does not compare them.
            var registerPasswordReqRo = new RegisterPasswordReqRO();
            registerPasswordReqRo.Ticket = ticket;
            registerPasswordReqRo.Password = password;
            registerPasswordReqRo.ConfirmPassword = confirmPassword;
            registerPasswordReqRo.DeviceId = DeviceService.GetDeviceId();
            var response = AuthorityHttpService.RegisterPassword(registerPasswordReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                // In the registration, code-sending and recovery methods, a timeout returns only a
                // prefixed network message with no StateCode.CommonRemoteTimeout. Callers cannot
                // tell it apart from other failures by code.
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 注册账户
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="validCode"></param>
        /// <returns></returns>
        public BizVo<string> Register(string phone, string validCode)
        {
            // No device id is attached. Only the phone number and the verification code are sent.
            var registerClientReqRo = new RegisterClientReqRO();
            registerClientReqRo.Phone = phone;
            registerClientReqRo.ValidCode = validCode;
            var response = AuthorityHttpService.Register(registerClientReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<string>("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure<string>(body.Code, body.Mistake);
            }
            // On success the server's string payload is returned unchanged, and may be null.
            var data = body.Data;
            return BizVo.Success(data);
        }

        /// <summary>
        /// 发送注册短信验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public BizVo SendRegisterCode(string phone, int codeType)
        {
            // This overload sends whatever code type the caller gives. The named methods below fix
            // the value: 1 register, 2 edit password, 3 find username, find new username and edit
            // phone, 4 device verification, 5 login.
            var validCodeReqRo = new SendValidCodeReqRO();
            validCodeReqRo.Phone = phone;
            validCodeReqRo.CodeType = codeType;
            var response = AuthorityHttpService.SendValidCode(validCodeReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 发送注册短信验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public BizVo SendRegisterCode(string phone)
        {
            var validCodeReqRo = new SendValidCodeReqRO();
            validCodeReqRo.Phone = phone;
            // Same request as calling the two-argument overload with codeType 1.
            validCodeReqRo.CodeType = 1;
            var response = AuthorityHttpService.SendValidCode(validCodeReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 发送修改密码短信验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public BizVo SendEditPasswordCode(string phone)
        {
            var validCodeReqRo = new SendValidCodeReqRO();
            validCodeReqRo.Phone = phone;
            // Code type 2 selects the password-change code.
            validCodeReqRo.CodeType = 2;
            var response = AuthorityHttpService.SendValidCode(validCodeReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 发送找回账户短信验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public BizVo SendFindUsernameCode(string phone)
        {
            var validCodeReqRo = new SendValidCodeReqRO();
            validCodeReqRo.Phone = phone;
            // Code type 3.
            validCodeReqRo.CodeType = 3;
            var response = AuthorityHttpService.SendValidCode(validCodeReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 发送找回账户新短信验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public BizVo SendFindNewUsernameCode(string phone)
        {
            var validCodeReqRo = new SendValidCodeReqRO();
            validCodeReqRo.Phone = phone;
            // Sends code type 3, the same value SendFindUsernameCode sends, so the server receives
            // identical requests from both methods.
            validCodeReqRo.CodeType = 3;
            var response = AuthorityHttpService.SendValidCode(validCodeReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 发送修改手机短信验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public BizVo SendEditPhoneCode(string phone)
        {
            var validCodeReqRo = new SendValidCodeReqRO();
            validCodeReqRo.Phone = phone;
            // Also sends code type 3, so for the same phone number this request is identical to
            // those of SendFindUsernameCode and SendFindNewUsernameCode.
            validCodeReqRo.CodeType = 3;
            var response = AuthorityHttpService.SendValidCode(validCodeReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 发送登录短信验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public BizVo SendLoginValidCode(string phone)
        {
            var validCodeReqRo = new SendValidCodeReqRO();
            validCodeReqRo.Phone = phone;
            // Code type 5. Type 4 belongs to SendDeviceVerifyValidCode below, so the values do not
            // follow the order of the methods.
            validCodeReqRo.CodeType = 5;
            var response = AuthorityHttpService.SendValidCode(validCodeReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 发送设备验证短信验证码
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public BizVo SendDeviceVerifyValidCode(string phone)
        {
            var validCodeReqRo = new SendValidCodeReqRO();
            validCodeReqRo.Phone = phone;
            // Code type 4, requested for the phone number returned as DeviceVerifyPhone when
            // handleLogin reports NeedDeviceVerify.
            validCodeReqRo.CodeType = 4;
            var response = AuthorityHttpService.SendValidCode(validCodeReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 设置新的账户密码
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="password"></param>
        /// <param name="confirmPassword"></param>
        /// <returns></returns>
        public BizVo FindNewPassword(string ticket, string password, string confirmPassword)
        {
            // Uses the same request type as RegisterPassword (ticket, password, confirmation,
            // device id) but sends it to the FindNewPassword endpoint.
            var findNewPasswordReqRo = new RegisterPasswordReqRO();
            findNewPasswordReqRo.Ticket = ticket;
            findNewPasswordReqRo.Password = password;
            findNewPasswordReqRo.ConfirmPassword = confirmPassword;
            findNewPasswordReqRo.DeviceId = DeviceService.GetDeviceId();
            var response = AuthorityHttpService.FindNewPassword(findNewPasswordReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 找回密码
        /// </summary>
        /// <param name="phone"></param>
        /// <param name="validCode"></param>
        /// <returns></returns>
        public BizVo<string> FindPassword(string phone, string validCode)
        {
            // No device id is attached. body.Data is returned as a string, without checks.
            var findPasswordReqRo = new FindPasswordReqRO();
            findPasswordReqRo.Phone = phone;
            findPasswordReqRo.ValidCode = validCode;
            var response = AuthorityHttpService.FindPassword(findPasswordReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<string>("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure<string>(body.Code, body.Mistake);
            }
            return BizVo.Success(body.Data);
        }

        /// <summary>
        /// 找回账户
        /// </summary>
        /// <param name="username"></param>
        /// <param name="validCode"></param>
        /// <returns></returns>
        public BizVo<string> FindUsername(string username,string validCode)
        {
            var findUsernameReqRo = new FindUsernameReqRO();
            // The username argument goes into the Phone field of the request.
            findUsernameReqRo.Phone = username;
            findUsernameReqRo.ValidCode = validCode;
            var response = AuthorityHttpService.FindUsername(findUsernameReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure<string>("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure<string>(body.Code, body.Mistake);
            }
            return BizVo.Success(body.Data);
        }

        /// <summary>
        /// 设置新的账户
        /// </summary>
        /// <param name="ticket"></param>
        /// <param name="username"></param>
        /// <param name="validCode"></param>
        /// <returns></returns>
        public BizVo FindNewUsername(string ticket,string username,string validCode)
        {
            var findNewUsernameReqRo = new FindNewUsernameReqRO();
            findNewUsernameReqRo.Ticket = ticket;
            // The username argument goes into the Phone field. Unlike FindUsername, this request
            // also carries the device id.
            findNewUsernameReqRo.Phone = username;
            findNewUsernameReqRo.ValidCode = validCode;
            findNewUsernameReqRo.DeviceId = DeviceService.GetDeviceId();
            var response = AuthorityHttpService.FindNewUsername(findNewUsernameReqRo);
            if (response == null || response.StatusCode == HttpStatusCode.RequestTimeout)
            {
                return BizVo.Failure("请求出错,原因：您的网络状态异常，请检查后重试！");
            }
            else if (response.StatusCode != HttpStatusCode.OK)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var body = response.Body;
            if (body == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (body.Code != 1000)
            {
                return BizVo.Failure(body.Code, body.Mistake);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// 记住账户
        /// </summary>
        /// <param name="accountName"></param>
        /// <returns></returns>
        public RememberNameLite RememberAccount(string accountName)
        {
            using (var db = DbCenterUtils.Open())
            {
                var rememberNames = db.GetCollection<RememberNameLite>("RememberNames");
                // Creates the unique index on AccountName if it is missing. LiteDB does nothing
                // when the index already exists, so repeating it on every call is harmless.
                rememberNames.EnsureIndex<string>((x => x.AccountName), true);
                // Every stored name is deleted before the insert, so at most one account is
                // remembered. Remembering "a" and then "b" leaves only "b", and the unique index
                // can never reject the insert.
                rememberNames.DeleteAll();
                var rememberNameLite = new RememberNameLite();
                // Uses Guid.NewGuid, unlike the SimpleGuid ids used for the authority record.
                rememberNameLite.Id = Guid.NewGuid();
                rememberNameLite.AccountName = accountName;
                rememberNames.Insert(rememberNameLite);
                return rememberNameLite;
            }
        }
        /// <summary>
        /// 移除记住账户
        /// </summary>
        /// <param name="accountName"></param>
        /// <returns></returns>
        public RememberNameLite RemoveRememberAccount(string accountName)
        {
            using (var db = DbCenterUtils.Open())
            {
                var rememberNames = db.GetCollection<RememberNameLite>("RememberNames");
                rememberNames.EnsureIndex<string>((x => x.AccountName), true);
                // Returns null and deletes nothing when no remembered account has this name.
                var rememberNameLite = rememberNames.FindOne(x => x.AccountName == accountName);
                if (rememberNameLite != null)
                {
                    // The unique index allows at most one match, so DeleteMany removes just the
                    // record found above, which is then returned to the caller.
                    rememberNames.DeleteMany(x => x.AccountName == rememberNameLite.AccountName);
                }
                return rememberNameLite;
            }
        }

        /// <summary>
        /// 获取记住的账户
        /// </summary>
        /// <returns></returns>
        public List<RememberNameLite> GetRememberAccounts()
        {
            using (var db = DbCenterUtils.Open())
            {
                var rememberNames = db.GetCollection<RememberNameLite>("RememberNames");
                rememberNames.EnsureIndex<string>((x => x.AccountName), true);
                // Read into a list before the using block disposes the database, because FindAll
                // is only enumerated lazily.
                return rememberNames.FindAll().ToList();
            }
        }

        /// <summary>
        /// 保存公司信息
        /// </summary>
        /// <param name="purchaserCompanyVo"></param>
        /// <returns></returns>
        public BizVo SavePurchaserCompany(PurchaserCompanyVo purchaserCompanyVo)
        {
            using (var db = DbCenterUtils.Open())
            {
                var purchaserCompanyCol = db.GetCollection<PurchaserCompanyLite>("PurchaserCompany");
                // Query.All(1) scans by _id in ascending order and FindOne takes the first match.
                // handleLogin keeps at most one company, so this returns the stored company or
                // null.
                var purchaserCompanyLite = purchaserCompanyCol.FindOne(Query.All(1));
                // One timestamp serves both AddTime and LastUpdateTime when a record is created.
                var now = DateUtils.ToDayCharYmhHms();
                int res = 0;
                if (purchaserCompanyLite == null)
                {
                    purchaserCompanyLite = new PurchaserCompanyLite();
                    // A new record takes its Id from LocalSession.PurchaserId, not from the passed
                    // view object.
                    purchaserCompanyLite.Id = LocalSession.PurchaserId;
                    purchaserCompanyLite.CompanyName = purchaserCompanyVo.CompanyName;
                    purchaserCompanyLite.Address = purchaserCompanyVo.Address;
                    purchaserCompanyLite.Avatar = purchaserCompanyVo.Avatar;
                    purchaserCompanyLite.Region = purchaserCompanyVo.Region;
                    purchaserCompanyLite.Contact = purchaserCompanyVo.Contact;
                    purchaserCompanyLite.Description = purchaserCompanyVo.Description;
                    purchaserCompanyLite.Phone = purchaserCompanyVo.Phone;
                    purchaserCompanyLite.LastUpdateTime = now;
                    purchaserCompanyLite.AddTime = now;
                    purchaserCompanyLite.Deleted = 0;
                    purchaserCompanyLite.SyncId = null;
                    purchaserCompanyLite.RefreshId = null;
                    // Insert returns the new document id; a non-null id counts as 1, a null one as
                    // 0.
                    res = purchaserCompanyCol.Insert(purchaserCompanyLite)!=null?1:0;
                } else
                {
                    purchaserCompanyLite.CompanyName = purchaserCompanyVo.CompanyName;
                    purchaserCompanyLite.Address = purchaserCompanyVo.Address;
                    purchaserCompanyLite.Avatar = purchaserCompanyVo.Avatar;
                    purchaserCompanyLite.Region = purchaserCompanyVo.Region;
                    purchaserCompanyLite.Contact = purchaserCompanyVo.Contact;
                    purchaserCompanyLite.Description = purchaserCompanyVo.Description;
                    purchaserCompanyLite.Phone = purchaserCompanyVo.Phone;
                    purchaserCompanyLite.LastUpdateTime = now;
                    // An update resets SyncId but keeps RefreshId, AddTime, Deleted and
                    // FullAddress as they were stored.
                    purchaserCompanyLite.SyncId = null;
                    // Update returns false when no document with this Id exists, which becomes res
                    // 0.
                    res = purchaserCompanyCol.Update(purchaserCompanyLite)?1:0;
                }
                if (res == 0)
                {
                    // Reached when the insert or the update wrote nothing. The database handle is
                    // still disposed by the using block before the failure is returned.
                    return BizVo.Failure("保存公司信息失败");
                }
            }
            return BizVo.Success();
        }
    }
}
