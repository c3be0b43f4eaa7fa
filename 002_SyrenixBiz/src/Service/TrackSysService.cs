/*
 * Fetches the address of the introduction video from TrackSysHttpService and returns it unchanged
 * as the BizVo data, once RemoteResults has checked the reply.
 */
namespace Syrenix.Biz.Service
{
    using Syrenix.SDK.Inject.Annotation;
    using Syrenix.Biz.Model.Vo;

    /// <summary>
    /// Wraps the traceability system remote service.
    /// </summary>
    [InjectService]
    public class TrackSysService
    {
        [InjectProperty]
        public TrackSysHttpService TrackSysHttpService { get; set; }

        /**
         * 功能介绍视频的下载地址
         */
        public BizVo<string> Video()
        {
            return RemoteResults.Map(this.TrackSysHttpService.Video(), url => url);
        }
    }
}
