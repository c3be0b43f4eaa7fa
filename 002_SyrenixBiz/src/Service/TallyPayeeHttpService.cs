/*
 * Declares the payee calls under Applet/TallyPayee as POST operations: list, view, add, edit, del
 * and delBatch. Add and Edit send separate request types as JSON and return HttpRemote with no
 * payload. The other calls take plain values with no ContentType.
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
    [HttpMapping(MappingUrl = "Applet/TallyPayee")]
    public interface TallyPayeeHttpService
    {
        /// <summary>
        /// List passes its time range, accountIds, keyword and paging as six separate values rather
        /// than one request object, and accountIds is a single string.
        /// </summary>
        [PostMapping(MappingUrl = "list")]
        RemoteResponse<HttpRemote<List<TallyPayeeRBO>>> List(string startTime, string endTime, string accountIds, string keyword, int pageIndex, int pageSize);
        [PostMapping(MappingUrl = "view")]
        RemoteResponse<HttpRemote<TallyPayeeRBO>> View(string id);
        [PostMapping(MappingUrl = "add", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote> Add(AddTallyPayeeRDTO addTallyPayeeRdto);
        [PostMapping(MappingUrl = "edit", ContentType = ContentTypeEnum.ApplicationJson)]
        RemoteResponse<HttpRemote> Edit(EditTallyPayeeRDTO editTallyPayeeRemote);
        [PostMapping(MappingUrl = "del")]
        RemoteResponse<HttpRemote> Del(string id);
        /// <summary>
        /// DelBatch takes all of its ids in one string, while Del takes exactly one id.
        /// </summary>
        [PostMapping(MappingUrl = "delBatch")]
        RemoteResponse<HttpRemote> DelBatch(string ids);
    }
}
