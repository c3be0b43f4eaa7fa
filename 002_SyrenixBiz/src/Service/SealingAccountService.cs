/*
 * Lists, adds and cancels sealing-account records through the injected SealingAccountHttpService
 * and turns its replies into BizVo results. All three methods use one reply gate: a null response
 * or HTTP 408 maps to CommonRemoteTimeout, other non-200 statuses map to a server failure, a null
 * body maps to an invalid-data failure, and a Code other than 1000 maps to a failure carrying the
 * server's code and Mistake. Only the list call returns data; add and cancel report plain success
 * or failure.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.SyncRefresh.Sdo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using System.Collections.Generic;
using Syrenix.Biz.Support;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 封账Service
    /// </summary>
    [InjectService]
    public class SealingAccountService
    {
        /// <summary>
        /// 注入 封账HTTP服务
        /// </summary>
        [InjectProperty]
        public SealingAccountHttpService SealingAccountHttpService { get; set; }

        /// <summary>
        /// 根据分页查询数据，一页数据返回，没有页标。
        /// </summary>
        /// <param name="pageIndex">当前页码，从1开始</param>
        /// <param name="pageSize">每页显示数量</param>
        /// <returns></returns>
        public BizVo<List<SealingAccountVo>> GetAllByPage(int pageIndex = 1, int pageSize = 50)
        {

            // Paging values are passed through unchanged, so the defaults ask for the first 50
            // records. No range check is done here, and no page count or total comes back to the
            // caller.
            RemoteResponse<HttpRemote<List<SealingAccountRBO>>> remote = SealingAccountHttpService.List(pageIndex, pageSize);

            if (remote == null || (int)remote.StatusCode == 408)
                return BizVo.Failure<List<SealingAccountVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if ((int)remote.StatusCode != 200)
                return BizVo.Failure<List<SealingAccountVo>>("服务器发生错了");
            HttpRemote<List<SealingAccountRBO>> response = remote.Body;
            if (response == null)
                return BizVo.Failure<List<SealingAccountVo>>("服务器发生错了,原因：无效数据");
            if (response.Code != 1000)
                return BizVo.Failure<List<SealingAccountVo>>(response.Code, response.Mistake);

            #region 查询成功

            List<SealingAccountVo> retList = new List<SealingAccountVo>();
            List<SealingAccountRBO> rbos = response.Data;
            // A null or empty Data list is not an error. It yields Success with an empty list, so
            // callers always receive a list object on success.
            if (rbos != null && rbos.Count > 0)
            {
                foreach (var rbo in rbos)
                {
                    // Fields are copied one to one, including worker and timestamp values, so the
                    // Vo mirrors the server record.
                    SealingAccountVo vo = new SealingAccountVo()
                    {
                        Id = rbo.Id,
                        SealingTime = rbo.SealingTime,
                        Description = rbo.Description,
                        WorkerId = rbo.WorkerId,
                        WorkerName = rbo.WorkerName,
                        AddTime = rbo.AddTime,
                        LastUpdateTime = rbo.LastUpdateTime
                    };
                    retList.Add(vo);
                }
            }
            return BizVo.Success(retList);

            #endregion
        }

        /// <summary>
        /// 新增封账
        /// </summary>
        /// <param name="sealingAccountVo"></param>
        /// <returns></returns>
        public BizVo AddSealingAccount(SealingAccountVo sealingAccountVo)
        {
            // Checked before any network call, so a blank or whitespace-only time fails locally.
            // Only SealingTime and Description are sent; any Id or worker fields on the Vo are
            // ignored.
            if (string.IsNullOrWhiteSpace(sealingAccountVo.SealingTime))
            {
                return BizVo.Failure("封账时间不能为空");
            }
            AddSealingAccountRDTO addSealingAccountRDTO = new AddSealingAccountRDTO();
            addSealingAccountRDTO.SealingTime = sealingAccountVo.SealingTime;
            addSealingAccountRDTO.Description = sealingAccountVo.Description;
            RemoteResponse<HttpRemote> remote = SealingAccountHttpService.Sealing(addSealingAccountRDTO);
            if (remote == null || (int)remote.StatusCode == 408)
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if ((int)remote.StatusCode != 200)
                return BizVo.Failure("服务器发生错了");
            HttpRemote response = remote.Body;
            if (response == null)
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            if (response.Code != 1000)
                return BizVo.Failure(response.Code, response.Mistake);

            #region 新增成功

            return BizVo.Success();

            #endregion
        }

        /// <summary>
        /// 取消封账
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public BizVo RemoveSealingAccount(string id)
        {
            // The id goes to the server unchecked. An empty or unknown id is left for the server
            // to reject through a non-1000 Code.
            RemoteResponse<HttpRemote> remote = SealingAccountHttpService.Cancel(id);
            if (remote == null || (int)remote.StatusCode == 408)
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if ((int)remote.StatusCode != 200)
                return BizVo.Failure("服务器发生错了");
            HttpRemote response = remote.Body;
            if (response == null)
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            if (response.Code != 1000)
                return BizVo.Failure(response.Code, response.Mistake);

            #region 取消成功

            return BizVo.Success();

            #endregion
        }
    }
}
