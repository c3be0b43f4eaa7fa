using System.Collections.Generic;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote;
using Syrenix.SDK.Remote;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Registered for injection; NotepadHttpService is filled in through its property.
    /// </summary>
    [InjectService]
    public class NotepadService
    {
        [InjectProperty]
        public NotepadHttpService NotepadHttpService { get; set; }

        /// <summary>
        /// Note contents are not part of list items; use GetDetail to read Content.
        /// </summary>
        public BizVo<List<NotepadVo>> GetAllByPage(string keyword, int pageIndex = 1, int pageSize = 50)
        {
            var remoteResponse = NotepadHttpService.List(keyword, pageIndex, pageSize);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure<List<NotepadVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<List<NotepadVo>>("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<List<NotepadVo>>("服务器发生错了,原因：无效数据");
            }
            // Only API code 0x3e8 (1000) counts as success; any other code and its message are
            // returned as given.
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure<List<NotepadVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            var notepadViews = new List<NotepadVo>();
            var notepadRboList = httpRemote.Data;
            // Null or empty Data gives a successful empty list.
            if (notepadRboList != null && notepadRboList.Count > 0)
            {
                foreach (var notepadRbo in notepadRboList)
                {
                    var notepadVo = new NotepadVo
                    {
                        Id = notepadRbo.Id,
                        Title = notepadRbo.Title,
                        Myself = notepadRbo.Myself,
                        Top = notepadRbo.Top ?? 0,
                        UserId = notepadRbo.UserId,
                        UserName = notepadRbo.UserName,
                        AddTime = notepadRbo.AddTime,
                        LastUpdateTime = notepadRbo.LastUpdateTime
                    };
                    notepadViews.Add(notepadVo);
                }
            }
            return BizVo.Success(notepadViews);
        }

        /// <summary>
        /// Title and Content are checked locally first, so blank input never reaches the network.
        /// Whitespace-only text counts as blank.
        /// </summary>
        public BizVo AddNotepad(NotepadVo notepadVo)
        {
            if (string.IsNullOrWhiteSpace(notepadVo.Title))
            {
                return BizVo.Failure("标题不能为空");
            }
            if (string.IsNullOrWhiteSpace(notepadVo.Content))
            {
                return BizVo.Failure("正文不能为空");
            }
            var addNotepadRdto = new AddNotepadRDTO
            {
                Title = notepadVo.Title,
                Content = notepadVo.Content,
                Top = (notepadVo.Top ?? 0),
                MySelf = (notepadVo.Myself ?? 1)
            };
            var remoteResponse = NotepadHttpService.Add(addNotepadRdto);
            // A null response or HTTP status 0x198 (408) is treated as a network failure with code
            // 1500.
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

        /// <summary>
        /// The same blank checks as AddNotepad are applied before the request is built.
        /// </summary>
        public BizVo EditNotepad(NotepadVo notepadVo)
        {
            if (string.IsNullOrWhiteSpace(notepadVo.Title))
            {
                return BizVo.Failure("标题不能为空");
            }
            if (string.IsNullOrWhiteSpace(notepadVo.Content))
            {
                return BizVo.Failure("正文不能为空");
            }
            var editNotepadRdto = new EditNotepadRDTO
            {
                Id = notepadVo.Id,
                Title = notepadVo.Title,
                Content = notepadVo.Content,
                Top = (notepadVo.Top ?? 0),
                Myself = (notepadVo.Myself ?? 0)
            };
            var remoteResponse = NotepadHttpService.Edit(editNotepadRdto);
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

        public BizVo<NotepadVo> GetDetail(string id)
        {
            var remoteResponse = NotepadHttpService.View(id);
            if (remoteResponse == null || remoteResponse.StatusCode == 0x198)
            {
                return BizVo.Failure<NotepadVo>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (remoteResponse.StatusCode != 200)
            {
                return BizVo.Failure<NotepadVo>("服务器发生错了");
            }
            var httpRemote = remoteResponse.Body;
            if (httpRemote == null)
            {
                return BizVo.Failure<NotepadVo>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 0x3e8)
            {
                return BizVo.Failure<NotepadVo>(httpRemote.Code, httpRemote.Mistake);
            }
            // A success code with null Data is reported as invalid data.
            if (httpRemote.Data == null)
            {
                return BizVo.Failure<NotepadVo>("服务器发生错了,原因：无效数据");
            }
            var notepadRbo = httpRemote.Data;
            return BizVo.Success(new NotepadVo
            {
                Id = notepadRbo.Id,
                Title = notepadRbo.Title,
                Content = notepadRbo.Content,
                Myself = notepadRbo.Myself,
                Top = notepadRbo.Top,
                UserId = notepadRbo.UserId,
                UserName = notepadRbo.UserName,
                AddTime = notepadRbo.AddTime,
                LastUpdateTime = notepadRbo.LastUpdateTime
            });
        }

        /// <summary>
        /// Only clears the pinned state through the server. No local state is changed.
        /// </summary>
        public BizVo CancelTop(string id)
        {
            var remoteResponse = NotepadHttpService.CancelTop(id);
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
            var remoteResponse = NotepadHttpService.Del(id);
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
