/*
 * Declares two POST calls under Main/StockOrderRecord, both keyed by an int orderType. List
 * fetches StockOrderTrackerRBO entries for one orderSn, and DropList fetches
 * StockOrderTrackerSearchRBO matches for a keyword.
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
    [HttpMapping(MappingUrl = "Main/StockOrderRecord")]
    public interface StockOrderRecordHttpService
    {
        [PostMapping(MappingUrl = "list")]
        RemoteResponse<HttpRemote<List<StockOrderTrackerRBO>>> List(int orderType, string orderSn);

        [PostMapping(MappingUrl = "dropList")]
        RemoteResponse<HttpRemote<List<StockOrderTrackerSearchRBO>>> DropList(int orderType, string keyword);
    }
}
