/*
 * Declares four POST calls under Applet/TrackData that each take only a startTime and an endTime
 * string. They return one TrackDataHeaderRBO, or lists of province, region and trend rows.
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
    [HttpMapping(MappingUrl = "Applet/TrackData")]
    public interface TrackDataHttpService
    {
        [PostMapping(MappingUrl = "sumHeader")]
        RemoteResponse<HttpRemote<TrackDataHeaderRBO>> SumHeader(string startTime, string endTime);
        [PostMapping(MappingUrl = "sumProvince")]
        RemoteResponse<HttpRemote<List<TrackDataProvinceRBO>>> SumProvince(string startTime, string endTime);
        /// <summary>
        /// SumCounty's mapping and name say county, but its rows are of type TrackDataRegionRBO.
        /// </summary>
        [PostMapping(MappingUrl = "sumCounty")]
        RemoteResponse<HttpRemote<List<TrackDataRegionRBO>>> SumCounty(string startTime, string endTime);
        [PostMapping(MappingUrl = "sumTrend")]
        RemoteResponse<HttpRemote<List<TrackDataTrendRBO>>> SumTrend(string startTime, string endTime);
    }
}
