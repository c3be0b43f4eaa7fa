/*
 * Declares the print-record calls under Applet/TrackPrint. List pages TrackPrintRBO entries by
 * time range and keyword, and Print sends a PrintTrackTemplateRDTO as JSON. The item and Detail
 * calls fetch TrackPrintItemRBO data by long ids.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RBO.MyApp;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;
namespace Syrenix.Biz.Service
{
    [InjectRemote]
    [HttpMapping(MappingUrl = "Applet/TrackPrint")]
    public interface TrackPrintHttpService
    {
        [PostMapping(MappingUrl = "list")]
        RemoteResponse<HttpRemote<List<TrackPrintRBO>>> List(string startTime, string endTime, string keyword, int pageIndex, int pageSize);
        /// <summary>
        /// Print returns a list of long values rather than a single result or an empty HttpRemote.
        /// </summary>
        [PostMapping(ContentType = ContentTypeEnum.ApplicationJson, MappingUrl = "print")]
        RemoteResponse<HttpRemote<List<long>>> Print(PrintTrackTemplateRDTO printTrackTemplateRdto);
        /// <summary>
        /// item takes a trackPrintId and returns a list of items, while Detail takes a
        /// trackPrintItemId and returns one.
        /// </summary>
        [PostMapping(MappingUrl = "item")]
        RemoteResponse<HttpRemote<List<TrackPrintItemRBO>>> item(long trackPrintId);
        [PostMapping(MappingUrl = "detail")]
        RemoteResponse<HttpRemote<TrackPrintItemRBO>> Detail(long trackPrintItemId);
    }
}
