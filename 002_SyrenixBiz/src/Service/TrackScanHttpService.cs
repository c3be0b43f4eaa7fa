/*
 * Declares three POST calls under Applet/TrackScan. List pages TrackScanRBO entries by time range,
 * keyword, pageIndex and pageSize, while ProductReport and RegionReport take only the time range.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO.MyApp;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;
namespace Syrenix.Biz.Service
{
    [InjectRemote]
    [HttpMapping(MappingUrl = "Applet/TrackScan")]
    public interface TrackScanHttpService
    {
        [PostMapping(MappingUrl = "list")]
        RemoteResponse<HttpRemote<List<TrackScanRBO>>> List(string startTime, string endTime, string keyword, int pageIndex, int pageSize);
        /// <summary>
        /// These two reports return unpaged lists, since they take no pageIndex or pageSize.
        /// </summary>
        [PostMapping(MappingUrl = "productReport")]
        RemoteResponse<HttpRemote<List<ScanProductReportRBO>>> ProductReport(string startTime, string endTime);
        [PostMapping(MappingUrl = "regionReport")]
        RemoteResponse<HttpRemote<List<ScanRegionReportRBO>>> RegionReport(string startTime, string endTime);
    }
}
