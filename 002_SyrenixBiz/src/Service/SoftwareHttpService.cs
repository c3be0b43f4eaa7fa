using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 软件相关
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/Software")]
    public interface SoftwareHttpService
    {
        /// <summary>
        /// 清除私有数据,确认数据
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("clearConfirm", ContentType = "application/json")]
        RemoteResponse<HttpRemote<DataClearConfirmRespRO>> ClearConfirm(DataClearConfirmReqRO reqRo);

        /// <summary>
        /// 清除私有数据
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("clear", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Clear(DataClearReqRO reqRo);

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <returns></returns>
        [PostMapping("sendDataClearValidCode")]
        RemoteResponse<HttpRemote> SendDataClearValidCode();
        
        /// <summary>
        /// 得到最新版本
        /// </summary>
        /// <returns></returns>
        [PostMapping("release")]
        RemoteResponse<HttpRemote<SysSoftwareVersionRBO>> Release();


    }
}
