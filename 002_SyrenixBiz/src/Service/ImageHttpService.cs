/*
 * One-call contract that uploads an image and returns a string.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// The ParamMapping attribute flags the string argument as a file sent under the name
    /// imageFile.
    /// </summary>
    [InjectRemote, HttpMapping("Main/Image")]
    public interface ImageHttpService
    {
        /// <summary>
        /// 上传图片
        /// </summary>
        [PostMapping("upload")]
        RemoteResponse<HttpRemote<string>> Upload([ParamMapping("imageFile", IsFile = true)] string imageFile);
    }
}
