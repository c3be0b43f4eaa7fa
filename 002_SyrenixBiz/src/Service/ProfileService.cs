/*
 * Wraps each profile call on ProfileHttpService in one fixed sequence: build a request object from
 * the arguments, send it, then sort the reply into four outcomes. No response or HTTP 408 is a
 * timeout. Any other non-200 status, or an empty body, is a generic server failure. A body Code
 * other than 1000 is a business failure that carries the server's own code and Mistake text.
 * Otherwise the payload is copied field by field into view objects and returned inside BizVo.
 * ChangeAvatar, SaveBaseInfo and BaseInfo also write into the first record of the local LiteDB
 * "Authority" collection, only after the remote step succeeds.
 */
using System.Collections.Generic;
using LiteDB;
using Syrenix.Biz.Model.Lite;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.Auth;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.Biz.Utils;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// The injection framework creates this class and fills ProfileHttpService. Every method
    /// dereferences that property, so a hand-made instance whose property was never set throws on
    /// its first call.
    /// </summary>
    [InjectService]
    public class ProfileService
    {
        #region Injected services
        /// <summary>
        /// The only remote gateway. Each public method makes exactly one call on it, and the class
        /// keeps no other state between calls.
        /// </summary>
        [InjectProperty]
        public ProfileHttpService ProfileHttpService { get; set; }
        #endregion

        /// <summary>
        /// Uploads a new avatar value and, once the server accepts it, stores the server's returned
        /// value in the local authority record and in LocalSession.Authority. The caller receives
        /// that returned value, not the argument it passed in.
        /// </summary>
        public BizVo<string> ChangeAvatar(string avatar)
        {
            PurchaserAvatarSaveReqRO requestDto = new PurchaserAvatarSaveReqRO
            {
                Avatar = avatar
            };
            var remoteResponse = ProfileHttpService.SaveAvatar(requestDto);
            // A null response and status 408 share the timeout branch, so callers see
            // StateCode.CommonRemoteTimeout for both. For example, status 408 takes this branch,
            // while 500 falls through to the generic failure below.
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            // Any status other than 200 ends here without a specific code, including other 2xx
            // values such as 204. Only exactly 200 goes on to read the body.
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<string>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            // A 200 reply with no body is reported with the invalid-data message, not as a
            // timeout.
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            }
            // Only Code 1000 continues to the success path. For example, a body with Code 1001
            // returns Failure(1001, Mistake), so the server's code and text reach the caller
            // unchanged.
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<string>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }
            // The local write happens only after every remote check has passed. A failed upload
            // therefore leaves the stored avatar and the session avatar as they were.
            using (var db = DbCenterUtils.Open())
            {
                var authorityCol = db.GetCollection<AuthorityLite>("Authority");
                // Query.All(1) scans in ascending _id order, so FindOne takes the first document.
                // The collection is used as if it held one authority record.
                var authority = authorityCol.FindOne(Query.All(1));
                authority.Avatar = httpRemoteDto.Data;
                authorityCol.Update(authority);
                // Unlike BaseInfo, which clears the session cache, this patches the avatar on the
                // live session object directly. Any code that reads LocalSession.Authority then
                // sees the new value at once.
                LocalSession.Authority.Avatar = httpRemoteDto.Data;
            }
            return BizVo.Success(httpRemoteDto.Data);
        }
        /// <summary>
        /// Sends the editable profile fields, then copies the same submitted values, not a server
        /// echo, into the local authority record. LocalSession is not touched here, and the success
        /// result carries no data.
        /// </summary>
        public BizVo SaveBaseInfo(PurchaserVo purchaserVo)
        {
            PurchaserRBO remoteBody = new PurchaserRBO
            {
                Nickname = purchaserVo.Nickname,
                Phone = purchaserVo.Phone,
                Gender = purchaserVo.Gender,
                Description = purchaserVo.Description,
                Address = purchaserVo.Address,
                Region = purchaserVo.Region,
            };
            // Avatar is not part of this request and is left unchanged in the local record.
            var remoteResponse = ProfileHttpService.EditBaseInfo(remoteBody);
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }

            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }
            // Runs only after Code 1000. If any earlier check fails, the local record keeps its
            // previous nickname, phone, gender and other fields.
            using (var db = DbCenterUtils.Open())
            {
                var authorityCol = db.GetCollection<AuthorityLite>("Authority");
                var authority = authorityCol.FindOne(Query.All(1));
                authority.Nickname = purchaserVo.Nickname;
                authority.Gender = purchaserVo.Gender;
                authority.Description = purchaserVo.Description;
                authority.Address = purchaserVo.Address;
                authority.Region = purchaserVo.Region;
                authority.Phone = purchaserVo.Phone;
                authorityCol.Update(authority);
            }
            return BizVo.Success();
        }

        /// <summary>
        /// Fetches the profile from the server, returns it as a view object, and refreshes the
        /// local authority record from the same data.
        /// </summary>
        public BizVo<PurchaserUserInfoVO> BaseInfo()
        {
            // Created before the remote call. A successful reply whose Data is null therefore
            // still returns success, with an empty view object and no local write.
            PurchaserUserInfoVO purchaserUserInfoVO = new PurchaserUserInfoVO();

            var remoteResponse = ProfileHttpService.BaseInfo();
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<PurchaserUserInfoVO>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<PurchaserUserInfoVO>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<PurchaserUserInfoVO>("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<PurchaserUserInfoVO>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }
            // A null Data skips both the copy and the local write below, so an empty server
            // profile never overwrites stored values.
            PurchaserUserInfoRBO purchaserUserInfoRBO = httpRemoteDto.Data;

            // 采购员数据存入本地数据库
            if (purchaserUserInfoRBO != null)
            {
                // 转VO
                purchaserUserInfoVO.Nickname = purchaserUserInfoRBO.Nickname;
                // The view object receives Gender exactly as returned, while the stored record
                // below uses GetValueOrDefault. A missing gender thus becomes 0 locally but stays
                // as returned in the result.
                purchaserUserInfoVO.Gender = purchaserUserInfoRBO.Gender;
                purchaserUserInfoVO.Description = purchaserUserInfoRBO.Description;
                purchaserUserInfoVO.Address = purchaserUserInfoRBO.Address;
                purchaserUserInfoVO.Region = purchaserUserInfoRBO.Region;
                purchaserUserInfoVO.Phone = purchaserUserInfoRBO.Phone;
                purchaserUserInfoVO.Avatar = purchaserUserInfoRBO.Avatar;

                // 存入本地数据库
                using (var db = DbCenterUtils.Open())
                {
                    // Same first-record lookup as ChangeAvatar. Every returned field, Avatar
                    // included, overwrites the stored one.
                    var authorityCol = db.GetCollection<AuthorityLite>("Authority");
                    var authority = authorityCol.FindOne(Query.All(1));
                    authority.Nickname = purchaserUserInfoRBO.Nickname;
                    authority.Gender = purchaserUserInfoRBO.Gender.GetValueOrDefault();
                    authority.Description = purchaserUserInfoRBO.Description;
                    authority.Address = purchaserUserInfoRBO.Address;
                    authority.Region = purchaserUserInfoRBO.Region;
                    authority.Phone = purchaserUserInfoRBO.Phone;
                    authority.Avatar = purchaserUserInfoRBO.Avatar;
                    // After the update, the session's cached authority is cleared rather than
                    // patched field by field, as ChangeAvatar does.
                    authorityCol.Update(authority);

                    // 清除采购员缓存
                    LocalSession.ClearAuthorityLiteCache();
                }
            }
            return BizVo.Success(purchaserUserInfoVO);
        }
        /// <summary>
        /// Sends the verification code and both password entries to the server together. No local
        /// check compares password with confirmPassword, so any mismatch can only come back as a
        /// server Code other than 1000.
        /// </summary>
        public BizVo<ProfileEditPasswordRespVO> EditPassword(string validCode, string password,
            string confirmPassword)
        {
            ProfileEditPasswordReqRO profileEditPasswordReqRO = new ProfileEditPasswordReqRO();
            profileEditPasswordReqRO.ValidCode = validCode;
            profileEditPasswordReqRO.Password = password;
            profileEditPasswordReqRO.ConfirmPassword = confirmPassword;

            var remoteResponse = ProfileHttpService.EditPassword(profileEditPasswordReqRO);
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<ProfileEditPasswordRespVO>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<ProfileEditPasswordRespVO>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<ProfileEditPasswordRespVO>("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<ProfileEditPasswordRespVO>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }
            ProfileEditPasswordRespRO profileEditPasswordRespRO = httpRemoteDto.Data;
            // 转VO
            ProfileEditPasswordRespVO profileEditPasswordRespVO = new ProfileEditPasswordRespVO();

            // A null Data still gives success, with a view object whose Phone and ChangeTime are
            // left at their defaults.
            if (profileEditPasswordRespRO != null)
            {
                profileEditPasswordRespVO.Phone = profileEditPasswordRespRO.Phone;
                profileEditPasswordRespVO.ChangeTime = profileEditPasswordRespRO.ChangeTime;
            }

            return BizVo.Success(profileEditPasswordRespVO);
        }
        /// <summary>
        /// Forwards the verification code for the old number, the new phone and its code in one
        /// request. This method does not update the locally stored phone; SaveBaseInfo and BaseInfo
        /// are the ones that write Phone into the authority record.
        /// </summary>
        public BizVo<ProfileEditPhoneRespVO> EditPhone(string oldValidCode, string phone, string validCode)
        {
            ProfileEditPhoneReqRO profileEditPhoneReqRO = new ProfileEditPhoneReqRO();
            profileEditPhoneReqRO.Phone = phone;
            profileEditPhoneReqRO.OldValidCode = oldValidCode;
            profileEditPhoneReqRO.ValidCode = validCode;

            var remoteResponse = ProfileHttpService.EditPhone(profileEditPhoneReqRO);
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<ProfileEditPhoneRespVO>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<ProfileEditPhoneRespVO>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<ProfileEditPhoneRespVO>("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<ProfileEditPhoneRespVO>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }
            ProfileEditPhoneRespRO profileEditPhoneRespRO = httpRemoteDto.Data;
            // 转VO
            ProfileEditPhoneRespVO profileEditPhoneRespVO = new ProfileEditPhoneRespVO();
            
            // Same null-Data rule as EditPassword: success is returned with an unfilled view
            // object.
            if (profileEditPhoneRespRO != null)
            {
                profileEditPhoneRespVO.Phone = profileEditPhoneRespRO.Phone;
                profileEditPhoneRespVO.ChangeTime = profileEditPhoneRespRO.ChangeTime;
            }
            return BizVo.Success(profileEditPhoneRespVO);
        }

        /// <summary>
        /// Queries one page of login records filtered by device and time range. The strings and
        /// numbers are passed through unchanged, so any format or range rules for them are enforced
        /// only by the server.
        /// </summary>
        public BizVo<List<PurchaserLoginLogVo>> LoginLog(int device, string startTime, string endTime,
            int pageIndex,
            int pageSize)
        {
            // Built up front so every success path returns a list, never null. It stays empty when
            // Data is null or has no items.
            var purchaserLoginLogVoList = new List<PurchaserLoginLogVo>();

            PurchaserLoginLogReqRO PurchaserLoginLogReqRO = new PurchaserLoginLogReqRO();
            PurchaserLoginLogReqRO.StartTime = startTime;
            PurchaserLoginLogReqRO.EndTime = endTime;
            PurchaserLoginLogReqRO.Device = device;
            PurchaserLoginLogReqRO.PageIndex = pageIndex;
            PurchaserLoginLogReqRO.PageSize = pageSize;

            var remoteResponse = ProfileHttpService.LoginLog(PurchaserLoginLogReqRO);
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<PurchaserLoginLogVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<PurchaserLoginLogVo>>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<List<PurchaserLoginLogVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<List<PurchaserLoginLogVo>>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }
            // 转VO
            var purchaserLoginLogRespROList = httpRemoteDto.Data;
            // The Count check adds nothing beyond the null check, since foreach over an empty list
            // adds nothing. Order is kept as the server sent it; for example, three records in
            // give three view objects in the same order.
            if (purchaserLoginLogRespROList != null && purchaserLoginLogRespROList.Count > 0)
            {
                foreach (PurchaserLoginLogRespRO purchaserLoginLogRespRO in purchaserLoginLogRespROList)
                {
                    PurchaserLoginLogVo purchaserLoginLogVo = new PurchaserLoginLogVo();
                    purchaserLoginLogVo.Id = purchaserLoginLogRespRO.Id;
                    purchaserLoginLogVo.CityName = purchaserLoginLogRespRO.CityName;
                    purchaserLoginLogVo.CityId = purchaserLoginLogRespRO.CityId;
                    purchaserLoginLogVo.DeviceStatus = purchaserLoginLogRespRO.DeviceStatus;
                    purchaserLoginLogVo.DeviceDriver = purchaserLoginLogRespRO.DeviceDriver;
                    purchaserLoginLogVo.IpAddress = purchaserLoginLogRespRO.IpAddress;
                    purchaserLoginLogVo.AddTime = purchaserLoginLogRespRO.AddTime;
                    purchaserLoginLogVo.LastUpdateTime = purchaserLoginLogRespRO.LastUpdateTime;
                    purchaserLoginLogVoList.Add(purchaserLoginLogVo);
                }
            }
            return BizVo.Success(purchaserLoginLogVoList);
        }

        /// <summary>
        /// Fetches the list of module types. Each entry's ModuleType and ModuleTypeName are copied,
        /// and the results can feed OperationLog's moduleTypeIdList.
        /// </summary>
        public BizVo<List<OperationLogModuleTypeVo>> OperationLogModuleTypeList()
        {
            var remoteResponse = ProfileHttpService.OperationLogModuleTypeList();
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<OperationLogModuleTypeVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<OperationLogModuleTypeVo>>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<List<OperationLogModuleTypeVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<List<OperationLogModuleTypeVo>>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }

            // 转VO
            List<OperationLogModuleTypeVo> operationLogModuleTypeVoList = new List<OperationLogModuleTypeVo>();
            var operationLogModuleTypeRBOList = httpRemoteDto.Data;
            // Null or empty Data yields a successful empty list, so callers cannot tell "no types"
            // apart from a missing payload.
            if (operationLogModuleTypeRBOList != null && operationLogModuleTypeRBOList.Count > 0)
            {
                foreach (OperationLogModuleTypeRBO operationLogModuleTypeRBO in operationLogModuleTypeRBOList)
                {
                    OperationLogModuleTypeVo operationLogModuleTypeVo = new OperationLogModuleTypeVo();
                    operationLogModuleTypeVo.ModuleType = operationLogModuleTypeRBO.ModuleType;
                    operationLogModuleTypeVo.ModuleTypeName = operationLogModuleTypeRBO.ModuleTypeName;
                    operationLogModuleTypeVoList.Add(operationLogModuleTypeVo);
                }
            }

            return BizVo.Success(operationLogModuleTypeVoList);
        }
        /// <summary>
        /// Same flow as OperationLogModuleTypeList, but for action types. Each entry's ActionType
        /// and ActionTypeName are copied.
        /// </summary>
        public BizVo<List<OperationLogActionTypeVo>> OperationLogActionTypeList()
        {
            var remoteResponse = ProfileHttpService.OperationLogActionTypeList();
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<OperationLogActionTypeVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<OperationLogActionTypeVo>>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<List<OperationLogActionTypeVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<List<OperationLogActionTypeVo>>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }

            // 转VO
            List<OperationLogActionTypeVo> operationLogActionTypeVoList = new List<OperationLogActionTypeVo>();
            var operationLogActionTypeRBOList = httpRemoteDto.Data;
            if (operationLogActionTypeRBOList != null && operationLogActionTypeRBOList.Count > 0)
            {
                foreach (OperationLogActionTypeRBO operationLogActionTypeRBO in operationLogActionTypeRBOList)
                {
                    OperationLogActionTypeVo operationLogActionTypeVo = new OperationLogActionTypeVo();
                    operationLogActionTypeVo.ActionType = operationLogActionTypeRBO.ActionType;
                    operationLogActionTypeVo.ActionTypeName = operationLogActionTypeRBO.ActionTypeName;
                    operationLogActionTypeVoList.Add(operationLogActionTypeVo);
                }
            }

            return BizVo.Success(operationLogActionTypeVoList);
        }
        /// <summary>
        /// Pages through operation log entries filtered by time range and by lists of module and
        /// action type ids. The lists are placed in the request as given, and null or empty lists
        /// are not changed here.
        /// </summary>
        public BizVo<List<PurchaserOperationLogVo>> OperationLog(string startTime, string endTime,
            List<int> moduleTypeIdList,
            List<int> actionTypeIdList,
            int pageIndex,
            int pageSize)
        {
            // 操作日志列表查询 请求参数
            ScanOperationLogListRDTO purchaserOperationLogReqRO = new ScanOperationLogListRDTO
            {
                StartTime = startTime,
                EndTime = endTime,
                ModuleTypeIdList = moduleTypeIdList,
                ActionTypeIdList = actionTypeIdList,
                PageIndex = pageIndex,
                PageSize = pageSize,
            };

            // Returned empty, not null, on success with no entries.
            List<PurchaserOperationLogVo> purchaserOperationLogVoList = new List<PurchaserOperationLogVo>();

            var remoteResponse = ProfileHttpService.OperationLog(purchaserOperationLogReqRO);
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<PurchaserOperationLogVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<PurchaserOperationLogVo>>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<List<PurchaserOperationLogVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<List<PurchaserOperationLogVo>>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }

            // 转VO
            var purchaserOperationLogRBOList = httpRemoteDto.Data;

            // Each server entry becomes one view object with its ids, names, worker and time
            // fields copied one to one. Input order is kept.
            if (purchaserOperationLogRBOList != null && purchaserOperationLogRBOList.Count > 0)
            {
                foreach (PurchaserOperationLogRBO purchaserOperationLogRBO in purchaserOperationLogRBOList)
                {
                    PurchaserOperationLogVo purchaserOperationLogVo = new PurchaserOperationLogVo();
                    purchaserOperationLogVo.Id = purchaserOperationLogRBO.Id;
                    purchaserOperationLogVo.Content = purchaserOperationLogRBO.Content;
                    purchaserOperationLogVo.ActionType = purchaserOperationLogRBO.ActionType;
                    purchaserOperationLogVo.ActionTypeName = purchaserOperationLogRBO.ActionTypeName;
                    purchaserOperationLogVo.ModuleType = purchaserOperationLogRBO.ModuleType;
                    purchaserOperationLogVo.ModuleTypeName = purchaserOperationLogRBO.ModuleTypeName;
                    purchaserOperationLogVo.WorkerId = purchaserOperationLogRBO.WorkerId;
                    purchaserOperationLogVo.WorkerName = purchaserOperationLogRBO.WorkerName;
                    purchaserOperationLogVo.AddTime = purchaserOperationLogRBO.AddTime;
                    purchaserOperationLogVo.LastUpdateTime = purchaserOperationLogRBO.LastUpdateTime;
                    purchaserOperationLogVoList.Add(purchaserOperationLogVo);
                }
            }

            return BizVo.Success(purchaserOperationLogVoList);
        }

        /// <summary>
        /// Requests one page of system information of the given infoType and maps each entry into a
        /// SysInfoVo. Despite the method's name, nothing is written locally, and the three
        /// arguments go straight to ProfileHttpService.SysInfo.
        /// </summary>
        public BizVo<List<SysInfoVo>> SaveSysInfo(int infoType, int pageIndex, int pageSize)
        {
            var sysInfoVoList = new List<SysInfoVo>();
            var remoteResponse = ProfileHttpService.SysInfo(infoType, pageIndex, pageSize);
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<List<SysInfoVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<SysInfoVo>>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<List<SysInfoVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<List<SysInfoVo>>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }

            var sysInfoROList = httpRemoteDto.Data;
            // Null or empty Data gives a successful empty list. For example, a reply with two
            // entries gives two SysInfoVo objects with Id, Content, InfoType and both times
            // copied.
            if (sysInfoROList != null && sysInfoROList.Count > 0)
            {
                foreach (SysInfoRBO sysInfoRBO in sysInfoROList)
                {
                    SysInfoVo sysInfoVo = new SysInfoVo();
                    sysInfoVo.Id = sysInfoRBO.Id;
                    sysInfoVo.Content = sysInfoRBO.Content;
                    sysInfoVo.InfoType = sysInfoRBO.InfoType;
                    sysInfoVo.AddTime = sysInfoRBO.AddTime;
                    sysInfoVo.LastUpdateTime = sysInfoRBO.LastUpdateTime;
                    sysInfoVoList.Add(sysInfoVo);
                }
            }
            return BizVo.Success(sysInfoVoList);
        }

        /// <summary>
        /// Sends contact text, content and the given image list as one feedback request. The list
        /// reference is placed in the request as passed, and nothing is stored locally.
        /// </summary>
        public BizVo SaveFeedback(string contact, string content, List<string> files)
        {
            FeedbackReqRO feedbackReqRO = new FeedbackReqRO()
            {
                Contact = contact,
                Content = content,
                ImageList = files,
            };

            var remoteResponse = ProfileHttpService.Feedback(feedbackReqRO);
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }
            // Success carries no data. Only the remote checks above decide the outcome.
            return BizVo.Success();
        }

        /// <summary>
        /// Asks the server about the single-login status of this device and returns its Status and
        /// LoginTime.
        /// </summary>
        public BizVo<SingleLoginVo> CheckSingleLogin()
        {
            // The device id comes from DeviceService and is the only value sent, so the result
            // depends on which device is running the code.
            var deviceId = DeviceService.GetDeviceId();
            CheckSingleLoginReqRO PurchaserCheckSingleLoginReqRO = new CheckSingleLoginReqRO() { DeviceId = deviceId };
            var remoteResponse = ProfileHttpService.CheckSingleLogin(PurchaserCheckSingleLoginReqRO);
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<SingleLoginVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<SingleLoginVo>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<SingleLoginVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<SingleLoginVo>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }

            // Unlike the other methods, Data is read without a null check. The server is expected
            // to always return a payload with Code 1000 here.
            var PurchaserSingleLoginRespRO = httpRemoteDto.Data;
            return BizVo.Success(new SingleLoginVo
            {
                Status = PurchaserSingleLoginRespRO.Status,
                LoginTime = PurchaserSingleLoginRespRO.LoginTime
            });
        }

        /// <summary>
        /// Returns the server's integer value. If the reply succeeds but carries no value, it
        /// returns the fixed fallback of 60.
        /// </summary>
        public BizVo<int> SafeRank()
        {
            var remoteResponse = ProfileHttpService.SafeRank();
            if (remoteResponse == null || (int)remoteResponse.StatusCode == 408)
            {
                return BizVo.Failure<int>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if ((int)remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<int>("服务器发生错了");
            }
            var httpRemoteDto = remoteResponse.Body;
            if (httpRemoteDto == null)
            {
                return BizVo.Failure<int>("服务器发生错了,原因：无效数据");
            }
            if (httpRemoteDto.Code != 1000)
            {
                return BizVo.Failure<int>(httpRemoteDto.Code, httpRemoteDto.Mistake);
            }
            // Data is nullable. For example, Data 85 returns Success(85), while a null Data skips
            // this branch and reaches the fallback below.
            int? data = httpRemoteDto.Data;
            if(data != null && data != null)
            {
                return BizVo.Success(data.GetValueOrDefault());
            }
            // Reached only on Code 1000 with a null Data. Remote failures return earlier through
            // the Failure branches and never get this default.
            return BizVo.Success(60);
        }
    }
}
