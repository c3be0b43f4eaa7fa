using System.Collections.Generic;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote;
using Syrenix.SDK.Remote;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Registered for injection; PhoneBookGroupHttpService is filled in through its property.
    /// </summary>
    [InjectService]
    public class PhoneBookGroupService
    {
        [InjectProperty]
        public PhoneBookGroupHttpService PhoneBookGroupHttpService { get; set; }

        public BizVo<List<PhoneBookGroupVo>> SimpleList()
        {
            var remoteResponse = PhoneBookGroupHttpService.SimpleList();
            // A null response or HTTP status 0x198 (408) is reported as a network failure with
            // code 1500. Other non-200 statuses give a generic server error.
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure<List<PhoneBookGroupVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<PhoneBookGroupVo>>("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<List<PhoneBookGroupVo>>("服务器发生错了,原因：无效数据");
            }
            // Only API code 0x3e8 (1000) means success; other codes and their messages pass
            // through.
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure<List<PhoneBookGroupVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            var phoneBookGroupViews = new List<PhoneBookGroupVo>();
            var phoneBookGroupRboList = httpRemote.Data;
            // Null or empty Data still returns success, with an empty list.
            if (phoneBookGroupRboList != null && phoneBookGroupRboList.Count > 0)
            {
                foreach (var phoneBookGroupRbo in phoneBookGroupRboList)
                {
                    var phoneBookGroupVo = new PhoneBookGroupVo
                    {
                        Id = phoneBookGroupRbo.Id,
                        Name = phoneBookGroupRbo.Name,
                        Sequence = phoneBookGroupRbo.Sequence ?? 0,
                        AddTime = phoneBookGroupRbo.AddTime,
                        LastUpdateTime = phoneBookGroupRbo.LastUpdateTime
                    };
                    phoneBookGroupViews.Add(phoneBookGroupVo);
                }
            }
            return BizVo.Success(phoneBookGroupViews);
        }

        /// <summary>
        /// The name is sent unchecked, so any validation of blank or duplicate names rests with the
        /// server.
        /// </summary>
        public BizVo AddPhoneBookGroup(string name)
        {
            var remoteResponse = PhoneBookGroupHttpService.Add(name);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }

        public BizVo EditPhoneBookGroup(string id, string name)
        {
            var remoteResponse = PhoneBookGroupHttpService.Edit(id, name);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }

        public BizVo<PhoneBookGroupVo> GetDetail(string id)
        {
            var remoteResponse = PhoneBookGroupHttpService.View(id);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure<PhoneBookGroupVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<PhoneBookGroupVo>("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<PhoneBookGroupVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure<PhoneBookGroupVo>(httpRemote.Code, httpRemote.Mistake);
            }
            // A success code without Data is treated as invalid data.
            if (httpRemote.Data == null)
            {
                return BizVo.Failure<PhoneBookGroupVo>("服务器发生错了,原因：无效数据");
            }
            var phoneBookGroupRbo = httpRemote.Data;
            // LastUpdateTime is not copied in detail, so it keeps the PhoneBookGroupVo default.
            return BizVo.Success(new PhoneBookGroupVo
            {
                Id = phoneBookGroupRbo.Id,
                Name = phoneBookGroupRbo.Name,
                Sequence = phoneBookGroupRbo.Sequence,
                AddTime = phoneBookGroupRbo.AddTime
            });
        }

        /// <summary>
        /// direction is forwarded as is. Its meaning and range are decided by the server.
        /// </summary>
        public BizVo Move(string id, int direction)
        {
            var remoteResponse = PhoneBookGroupHttpService.Move(id, direction);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }

        public BizVo Remove(string id)
        {
            var remoteResponse = PhoneBookGroupHttpService.Del(id);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }
    }
}
