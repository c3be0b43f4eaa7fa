/*
 * Declares a remote interface under the Gather/Profit mapping with two POST operations. Both take
 * the same ScanProfitListDTO sent as JSON: ListProduct returns a list of ProfitProductRBO rows,
 * and StatisticsReport returns one ProfitStatisticsReportRBO.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service.Gather
{
    [InjectRemote]
    [HttpMapping(MappingUrl = "Gather/Profit")]
    public interface ProfitHttpService
    {
        [PostMapping(MappingUrl = "listProduct", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<List<ProfitProductRBO>>> ListProduct(ScanProfitListDTO scanProfitListDto);
        /// <summary>
        /// Because it takes the same filter type as ListProduct, a caller can build one
        /// ScanProfitListDTO and pass it to both.
        /// </summary>
        [PostMapping(MappingUrl = "statisticsReport", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote<ProfitStatisticsReportRBO>> StatisticsReport(ScanProfitListDTO scanProfitListDto);
    }
}
