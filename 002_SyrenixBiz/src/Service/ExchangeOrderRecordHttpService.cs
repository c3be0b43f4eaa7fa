/*
 * Declares two order-tracing calls under the Main/ExchangeOrderRecord route. Each call selects the
 * order kind by an integer orderType.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    [InjectRemote]
    [HttpMapping("Main/ExchangeOrderRecord")]
    public interface ExchangeOrderRecordHttpService
    {
        /// <summary>
        /// 获得单据追溯列表
        /// </summary>
        /// <param name="orderType">1-收储单 2-短票 3-提料单</param>
        /// <param name="orderSn"></param>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<ExchangeOrderTrackerRBO>>> List(int orderType, string orderSn);

        /// <summary>
        /// Takes the same orderType values as List (1, 2 or 3) but searches by keyword instead of
        /// an exact order number. It returns search items, such as a caller would offer in a
        /// drop-down before calling List.
        /// </summary>
        [PostMapping("dropList")]
        RemoteResponse<HttpRemote<List<ExchangeOrderTrackerSearchRBO>>> DropList(int orderType, string keyword);

    }
}
