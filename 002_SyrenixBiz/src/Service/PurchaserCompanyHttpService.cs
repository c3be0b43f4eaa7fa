using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 公司信息
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/PurchaserCompany")]
    public interface PurchaserCompanyHttpService
    {

        /// <summary>
        /// 获取公司详情
        /// </summary>
        /// <returns></returns>
        [PostMapping("info")]
        RemoteResponse<HttpRemote<PurchaserCompanyRespRO>> Info();

        /// <summary>
        /// 提交公司信息
        /// </summary>
        /// <returns></returns>
        [PostMapping("save", ContentType = "application/json")]
        RemoteResponse<HttpRemote<PurchaserCompanyRespRO>> Save(PurchaserCompanyReqVo reqVo);

    }


}
