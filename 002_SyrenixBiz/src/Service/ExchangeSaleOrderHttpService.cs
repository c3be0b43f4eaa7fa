/*
 * Client contract for exchange sale orders, covering search, totals, export, lookup by id and the
 * listing lifecycle of add, edit, hang, withdraw and cancel. List, ListSummary and ListExport all
 * take the same ScanExchangeSaleOrderRDTO, so one filter object can drive the list, its totals and
 * its export. Two record shapes come back: ExchangeSaleOrderRBO from List and View, and
 * ExchangeSaleOrderHangRBO from ListHang and Fetch.
 */
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Methods taking an object send it as JSON. ListHang, Fetch, View, Del and DelHang pass plain
    /// values and set no content type, while HangOrderCount sets JSON though it has no parameters.
    /// Add, Hang and ListExport return a string. Edit, Del and DelHang return a bare HttpRemote
    /// with no typed data. ListHang pages by pageIndex and pageSize.
    /// </summary>
    [InjectRemote, HttpMapping("Main/SaleOrder")]
    public interface ExchangeSaleOrderHttpService
    {
        /// <summary>
        /// 出售列表
        /// </summary>
        [PostMapping("list", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExchangeSaleOrderRBO>>> List(ScanExchangeSaleOrderRDTO scanExchangeSaleOrderRDTO);

        /// <summary>
        /// 出售列表统计
        /// </summary>
        [PostMapping("listSummary", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ExchangeSaleOrderListSummaryRBO>> ListSummary(ScanExchangeSaleOrderRDTO scanExchangeSaleOrderRDTO);

        /// <summary>
        /// 导出出售列表
        /// </summary>
        [PostMapping("listExport", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> ListExport(ScanExchangeSaleOrderRDTO scanExchangeSaleOrderRDTO);

        /// <summary>
        /// 已挂牌出售列表
        /// </summary>
        [PostMapping("listHang")]
        RemoteResponse<HttpRemote<List<ExchangeSaleOrderHangRBO>>> ListHang(int pageIndex, int pageSize);

        /// <summary>
        /// 已挂牌出售数量
        /// </summary>
        [PostMapping("hangOrderCount", ContentType = "application/json")]
        RemoteResponse<HttpRemote<int>> HangOrderCount();

        /// <summary>
        /// 根据Id获取已挂牌出售数据
        /// </summary>
        [PostMapping("fetch")]
        RemoteResponse<HttpRemote<ExchangeSaleOrderHangRBO>> Fetch(string id);

        /// <summary>
        /// 根据Id获取出售数据
        /// </summary>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<ExchangeSaleOrderRBO>> View(string id);
        
        /// <summary>
        /// 添加挂牌
        /// </summary>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> Add(AddExchangeSaleOrderRDTO addExchangeSaleOrderRdto);

        /// <summary>
        /// 编辑挂牌
        /// </summary>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditExchangeSaleOrderRDTO editExchangeSaleOrderRdto);

        /// <summary>
        /// 挂牌出售
        /// </summary>
        [PostMapping("hang", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> Hang(AddExchangeSaleOrderHangReqRO hangReqRo);

        /// <summary>
        /// 撤回
        /// </summary>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del(string id);

        /// <summary>
        /// 取消挂牌
        /// </summary>
        [PostMapping("delHang")]
        RemoteResponse<HttpRemote> DelHang(string id);
    }
}
