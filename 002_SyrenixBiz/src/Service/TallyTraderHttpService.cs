/*
 * Declares two POST calls under Applet/TallyTrader. List pages TallyTraderRBO entries by name
 * using pageIndex and pageSize, and Del takes one string id and returns HttpRemote with no
 * payload.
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
    [HttpMapping(MappingUrl = "Applet/TallyTrader")]
    public interface TallyTraderHttpService
    {
        [PostMapping(MappingUrl = "list")]
        RemoteResponse<HttpRemote<List<TallyTraderRBO>>> List(string name, int pageIndex, int pageSize);
        [PostMapping(MappingUrl = "del")]
        RemoteResponse<HttpRemote> Del(string id);
    }
}
