/*
 * Declares one POST call under Applet/TrackSys: Video takes no arguments and returns a string
 * inside HttpRemote.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    [InjectRemote]
    [HttpMapping(MappingUrl = "Applet/TrackSys")]
    public interface TrackSysHttpService
    {
        [PostMapping(MappingUrl = "video")]
        RemoteResponse<HttpRemote<string>> Video();
    }
}
