/*
 * Declares the remote calls for collect orders and hung orders under the Main/CollectOrder route.
 * Both kinds of order can be listed, looked up by id, created and deleted; collect orders can also
 * be edited, summarised and exported. Calls that take a request object are marked as JSON, while
 * calls that take an id or paging numbers send plain parameters. List, ListSummary and ListExport
 * all take the same ScanExchangeCollectOrderRDTO, so one filter can drive the rows, their totals
 * and the export. Add and Hang each return a string payload, and HangOrderCount returns a plain
 * integer with no request body.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 皮壳
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/CollectOrder")]
    public interface ExchangeCollectOrderHttpService
    {
        /// <summary>
        /// 获得收储单列表
        /// </summary>
        /// <returns></returns>
        [PostMapping("list", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeCollectOrderRBO>>> List(ScanExchangeCollectOrderRDTO scanExchangeCollectOrderRDTO);

        /// <summary>
        /// Returns one ExchangeCollectOrderListSummaryRBO rather than a list, giving a single
        /// totals object for the filter instead of rows. It takes the same filter type as List, so
        /// the summary can be built from the same criteria as the rows on display.
        /// </summary>
        [PostMapping("listSummary", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeCollectOrderListSummaryRBO>> ListSummary(ScanExchangeCollectOrderRDTO scanExchangeCollectOrderRDTO);

        /// <summary>
        /// 导出列表
        /// </summary>
        /// <param name="scanExchangeCollectOrderRDTO"></param>
        /// <returns></returns>
        [PostMapping("listExport", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> ListExport(ScanExchangeCollectOrderRDTO scanExchangeCollectOrderRDTO);


        /// <summary>
        /// 获得挂单列表
        /// </summary>
        /// <returns></returns>
        [PostMapping("listHang")]
        RemoteResponse<HttpRemote<List<ExchangeCollectOrderHangRBO>>> ListHang(int pageIndex, int pageSize);

        /// <summary>
        /// 获得挂单
        /// </summary>
        /// <returns></returns>
        [PostMapping("fetch")]
        RemoteResponse<HttpRemote<ExchangeCollectOrderHangRBO>> Fetch(string id);

        /// <summary>
        /// 获得收储单明细
        /// </summary>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<ExchangeCollectOrderRBO>> View(string id);

        /// <summary>
        /// 新增收储单
        /// </summary>
        /// <param name="addExchangeCollectOrderRdto"></param>
        /// <returns></returns>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> Add(AddExchangeCollectOrderRDTO addExchangeCollectOrderRdto);

        /// <summary>
        /// 新增挂单
        /// </summary>
        /// <param name="addExchangeCollectOrderHangReqRo"></param>
        /// <returns></returns>
        [PostMapping("hang", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> Hang(AddExchangeCollectOrderHangReqRO addExchangeCollectOrderHangReqRo);

        /// <summary>
        /// 编辑收储单
        /// </summary>
        /// <param name="editExchangeCollectOrderRdto"></param>
        /// <returns></returns>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditExchangeCollectOrderRDTO editExchangeCollectOrderRdto);

        /// <summary>
        /// 删除收储单
        /// </summary>
        /// <param name="delExchangeCollectOrderRdto"></param>
        /// <returns></returns>
        [PostMapping("del", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Del(DelExchangeCollectOrderRDTO delExchangeCollectOrderRdto);

        /// <summary>
        /// 删除挂单
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [PostMapping("delHang")]
        RemoteResponse<HttpRemote> DelHang(string id);


        /// <summary>
        /// 挂单数量
        /// </summary>
        /// <returns></returns>
        [PostMapping("hangOrderCount", ContentType = "application/json")]
        RemoteResponse<HttpRemote<int>> HangOrderCount();

    }
}
