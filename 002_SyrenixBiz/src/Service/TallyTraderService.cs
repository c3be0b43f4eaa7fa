/*
 * Wraps the remote trader calls in BizVo results: a paged trader list mapped to TallyTraderVo, and
 * deletion by id. Both check the reply in the same order. A null response or HTTP 408 gives the
 * timeout failure, and other non-200 statuses give a generic server failure. A null body gives an
 * invalid-data failure, and a body Code other than 1000 forwards the server's Code and Mistake.
 */
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Inject;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;

namespace Syrenix.Biz.Service {
    /// <summary>
    /// TallyTraderHttpService comes from property injection and is dereferenced without a null
    /// check.
    /// </summary>
    [InjectService]
    public class TallyTraderService {
        [InjectProperty]
        public TallyTraderHttpService TallyTraderHttpService { get; set; }

        /// <summary>
        /// name goes to the remote List call unchanged, with pageIndex defaulting to 1 and pageSize
        /// to 50. A null or empty Data list gives Success with an empty list.
        /// </summary>
        public BizVo<List<TallyTraderVo>> GetAllByPage(string name, int pageIndex = 1, int pageSize = 50) {
            RemoteResponse<HttpRemote<List<TallyTraderRBO>>> response = this.TallyTraderHttpService.List(name, pageIndex, pageSize);
            if (response == null || (int)response.StatusCode == 408) {
                return BizVo.Failure<List<TallyTraderVo>>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            } if ((int)response.StatusCode != 200) {
                return BizVo.Failure<List<TallyTraderVo>>("服务器发生错了");
            }
            HttpRemote<List<TallyTraderRBO>> httpRemote = response.Body;
            if (httpRemote == null) {
                return BizVo.Failure<List<TallyTraderVo>>("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure<List<TallyTraderVo>>(httpRemote.Code, httpRemote.Mistake);
            }
            List<TallyTraderVo> tallyTraderVos = new List<TallyTraderVo>();
            List<TallyTraderRBO> tallyTraderRBOs = httpRemote.Data;
            if (tallyTraderRBOs != null && tallyTraderRBOs.Count > 0) {
                foreach (TallyTraderRBO tallyTraderRBO in tallyTraderRBOs) {
                    TallyTraderVo tallyTraderVo = new TallyTraderVo();
                    tallyTraderVo.Id = tallyTraderRBO.Id;
                    tallyTraderVo.Name = tallyTraderRBO.Name;
                    tallyTraderVo.Phone = tallyTraderRBO.Phone;
                    // Payee and payer totals, their counts and TallyDifferMoney are copied exactly
                    // as the server sent them; nothing is computed here.
                    tallyTraderVo.TallyPayeeMoney = tallyTraderRBO.TallyPayeeMoney;
                    tallyTraderVo.TallyPayeeNumber = tallyTraderRBO.TallyPayeeNumber;
                    tallyTraderVo.TallyPayerMoney = tallyTraderRBO.TallyPayerMoney;
                    tallyTraderVo.TallyPayerNumber = tallyTraderRBO.TallyPayerNumber;
                    tallyTraderVo.TallyDifferMoney = tallyTraderRBO.TallyDifferMoney;
                    tallyTraderVo.AddTime = tallyTraderRBO.AddTime;
                    tallyTraderVo.LastUpdateTime = tallyTraderRBO.LastUpdateTime;
                    tallyTraderVos.Add(tallyTraderVo);
                }
            }
            return BizVo.Success<List<TallyTraderVo>>(tallyTraderVos);
        }

        /// <summary>
        /// Deletes one trader by id and returns a Success with no data once the server answers with
        /// code 1000.
        /// </summary>
        public BizVo Remove(string id) {
            RemoteResponse<HttpRemote> response = this.TallyTraderHttpService.Del(id);
            if (response == null || (int)response.StatusCode == 408) {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            } if ((int)response.StatusCode != 200) {
                return BizVo.Failure("服务器发生错了");
            }
            HttpRemote httpRemote = response.Body;
            if (httpRemote == null) {
                return BizVo.Failure("服务器发生错了,原因：无效数据");
            }
            if (httpRemote.Code != 1000) {
                return BizVo.Failure(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success();
        }
    }
}
