/*
 * Uploads a local file through ImageHttpService and maps the reply to a BizVo<string> that carries
 * the server's Data. A null reply or connect timeout, a non-OK status, a null body, or a body Code
 * other than 1000 each return a failure instead, checked in that order.
 */
using Syrenix.Biz.Model.Vo;
using Syrenix.Biz.Support;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Support;

namespace Syrenix.Biz.Service
{
    [InjectService]
    public class ImageService
    {
        public BizVo<string> Upload(string filePath)
        {
            var httpService = GBiz.GetService<ImageHttpService>();
            var remoteResponse = httpService.Upload(filePath);
            // A null response is treated the same as a connect timeout and returns
            // CommonRemoteTimeout.
            if (remoteResponse == null || remoteResponse.StatusCode == GHttpStatusCode.CONNECT_TIMEOUT)
                return BizVo.Failure<string>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            if (remoteResponse.StatusCode != GHttpStatusCode.OK)
                return BizVo.Failure<string>("服务器发生错了");

            var remote = remoteResponse.Body;
            if (remote == null)
                return BizVo.Failure<string>("服务器发生错了,原因：无效数据");
            if (remote.Code != 1000)
                return BizVo.Failure<string>(remote.Code, remote.Mistake);

            return BizVo.Success<string>(remote.Data);
        }
    }
}
