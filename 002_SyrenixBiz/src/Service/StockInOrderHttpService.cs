/*
 * Declares the remote operations for stock-in orders under the Main/StockInOrder mapping, and
 * every method is a POST. Methods that take a request object are marked ApplicationJson, while
 * View, Fetch, Copy and Back take a plain string and set no ContentType. List and ListSummary
 * share one ScanStockInOrderRDTO, so a single filter can feed both the rows and their summary.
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
    [InjectRemote]
    [HttpMapping(MappingUrl = "Main/StockInOrder")]
    public interface StockInOrderHttpService
    {
        [PostMapping(MappingUrl = "list", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<List<StockInOrderRBO>>> List(ScanStockInOrderRDTO stockInOrderRdto);
        [PostMapping(MappingUrl = "listSummary", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<StockInOrderListSummaryRBO>> ListSummary(ScanStockInOrderRDTO stockInOrderRdto);
        [PostMapping(MappingUrl = "view")]
        RemoteResponse<HttpRemote<StockInOrderRBO>> View(string id);
        [PostMapping(MappingUrl = "fetch")]
        RemoteResponse<HttpRemote<StockInOrderRBO>> Fetch(string id);
        [PostMapping(MappingUrl = "copy")]
        RemoteResponse<HttpRemote<StockInOrderRBO>> Copy(string id);
        /// <summary>
        /// Add and Hang take the same AddStockInOrderRDTO and both return a string inside
        /// HttpRemote; only the mapping URL tells them apart.
        /// </summary>
        [PostMapping(MappingUrl = "add", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<string>> Add(AddStockInOrderRDTO addStockInOrderRdto);
        [PostMapping(MappingUrl = "hang", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<string>> Hang(AddStockInOrderRDTO addStockInOrderRdto);
        /// <summary>
        /// Back names its argument orderId and returns an HttpRemote with no payload, unlike the
        /// string-returning Add and Hang.
        /// </summary>
        [PostMapping(MappingUrl = "back")]
        RemoteResponse<HttpRemote> Back(string orderId);
        /// <summary>
        /// Del takes a DelStockInOrderRDTO body as JSON rather than the bare id string that Back
        /// uses.
        /// </summary>
        [PostMapping(MappingUrl = "del", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote> Del(DelStockInOrderRDTO delStockInOrderRdto);
    }
}
