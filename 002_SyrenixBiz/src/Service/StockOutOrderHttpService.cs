/*
 * Declares the remote operations for stock-out orders under the Main/StockOutOrder mapping, all as
 * POST calls. It repeats the stock-in set of list, summary, view, fetch, copy, add, hang, back and
 * del, and adds four lookups. Those lookups are ListOutProduct, ListOutCustomer, ListOutStock and
 * ListProductRemain. Calls with a request object are marked ApplicationJson, and calls that take a
 * bare string set no ContentType.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Remote.Stock;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    [InjectRemote]
    [HttpMapping(MappingUrl = "Main/StockOutOrder")]
    public interface StockOutOrderHttpService
    {
        [PostMapping(MappingUrl = "list", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<List<StockOutOrderRBO>>> List(ScanStockOutOrderRDTO stockOutOrderRdto);
        [PostMapping(MappingUrl = "listSummary", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<StockOutOrderListSummaryRBO>> ListSummary(ScanStockOutOrderRDTO stockOutOrderRdto);
        [PostMapping(MappingUrl = "listOutProduct", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<List<StockProductRBO>>> ListOutProduct(ScanStockOutProductRDTO scanStockOutProductRdto);
        /// <summary>
        /// ListOutCustomer and ListOutStock take ReqRO request types and return RespRO response
        /// types, rather than the RDTO and RBO pairs the other calls here use.
        /// </summary>
        [PostMapping(MappingUrl = "listOutCustomer", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<List<StockOutCustomerRespRO>>> ListOutCustomer(StockOutCustomerReqRO stockOutCustomerReqRo);
        [PostMapping(MappingUrl = "listOutStock", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<List<StockOutStockRespRO>>> ListOutStock(StockOutStockReqRO stockOutStockReqRO);
        /// <summary>
        /// ListProductRemain returns the same StockProductRBO element type as ListOutProduct, so
        /// both lookups yield one row shape.
        /// </summary>
        [PostMapping(MappingUrl = "listProductRemain", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<List<StockProductRBO>>> ListProductRemain(StockProductRemainReqRO stockProductRemainReqRo);
        [PostMapping(MappingUrl = "view")]
        RemoteResponse<HttpRemote<StockOutOrderRBO>> View(string id);
        [PostMapping(MappingUrl = "fetch")]
        RemoteResponse<HttpRemote<StockOutOrderRBO>> Fetch(string id);
        [PostMapping(MappingUrl = "copy")]
        RemoteResponse<HttpRemote<StockOutOrderRBO>> Copy(string id);
        [PostMapping(MappingUrl = "add", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<string>> Add(AddStockOutOrderRDTO addStockOutOrderRdto);
        /// <summary>
        /// Back returns HttpRemote with no payload, and it alone names its string argument orderId
        /// rather than id.
        /// </summary>
        [PostMapping(MappingUrl = "back")]
        RemoteResponse<HttpRemote> Back(string orderId);
         /// <summary>
         /// Hang takes the same AddStockOutOrderRDTO as Add and, like Add, returns a string inside
         /// HttpRemote.
         /// </summary>
         [PostMapping(MappingUrl = "hang", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<string>> Hang(AddStockOutOrderRDTO addStockOutOrderRdto);
        /// <summary>
        /// Del sends a DelStockOutOrderRDTO as JSON and returns no payload.
        /// </summary>
        [PostMapping(MappingUrl = "del", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote> Del(DelStockOutOrderRDTO delStockOutOrderRdto);
    }
}
