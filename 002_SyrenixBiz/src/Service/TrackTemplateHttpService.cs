/*
 * Declares the template calls under Applet/TrackTemplate. List pages TrackTemplateRBO entries by
 * keyword, and Add and Edit send separate request types as JSON. View and Del take a long id,
 * whereas the payee and payer calls use string ids.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO.MyApp;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;
namespace Syrenix.Biz.Service
{
    [InjectRemote]
    [HttpMapping(MappingUrl = "Applet/TrackTemplate")]
    public interface TrackTemplateHttpService
    {
        [PostMapping(MappingUrl = "list")]
        RemoteResponse<HttpRemote<List<TrackTemplateRBO>>> List(string keyword, int pageIndex, int pageSize);
        /// <summary>
        /// Add and Edit return HttpRemote with no payload, so Add hands back no identifier for the
        /// new template.
        /// </summary>
        [PostMapping(MappingUrl = "add", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote> Add(AddTrackTemplateRDTO addTrackTemplateDTO);
        [PostMapping(MappingUrl = "edit", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote> Edit(EditTrackTemplateRDTO editTrackTemplateDTO);
        [PostMapping(MappingUrl = "view")]
        RemoteResponse<HttpRemote<TrackTemplateRBO>> View(long id);
        [PostMapping(MappingUrl = "del")]
        RemoteResponse<HttpRemote> Del(long id);
    }
}
