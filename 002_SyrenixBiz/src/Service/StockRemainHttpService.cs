/*
 * Declares three POST calls under Main/StockRemain. List and ListSummary both take a
 * ScanStockRemainRDTO as JSON: List returns StockRemainRBO rows, and ListSummary returns one
 * StockRemainSummaryRBO.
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
    [HttpMapping(MappingUrl = "Main/StockRemain")]
    public interface StockRemainHttpService
    {
        [PostMapping(MappingUrl = "list", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<List<StockRemainRBO>>> List(ScanStockRemainRDTO stockRemainRdto);
        [PostMapping(MappingUrl = "listSummary", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<StockRemainSummaryRBO>> ListSummary(ScanStockRemainRDTO stockRemainRdto);
        /// <summary>
        /// ListFeatureAmount takes a single productId string with no JSON content type and returns
        /// a list of StockFeatureAmountRBO.
        /// </summary>
        [PostMapping(MappingUrl = "listFeatureAmount")]
        RemoteResponse<HttpRemote<List<StockFeatureAmountRBO>>> ListFeatureAmount(string productId);
    }
}
