/*
 * Declares two calls on the Main/EnterpriseCard route: one reads the card, the other saves its QR
 * code, company name, address, phone and config value.
 */
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO.MyApp;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// View takes no arguments, so the card is not selected by id. Save sends five separate named
    /// string parameters, not a JSON body. Each ParamMapping name matches its parameter name.
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/EnterpriseCard")]
    public interface EnterpriseCardHttpService
    {

        /// <summary>
        /// 查看图片二维码
        /// </summary>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<EnterpriseCardRBO>> View();

        /// <summary>
        /// 保存图片二维码
        /// </summary>
        /// <param name="qrCode"></param>
        /// <param name="companyName"></param>
        /// <param name="address"></param>
        /// <param name="phone"></param>
        /// <param name="configValue"></param>
        /// <returns></returns>
        [PostMapping("save")]
        RemoteResponse<HttpRemote> Save([ParamMapping("qrCode")]string qrCode, [ParamMapping("companyName")]string companyName, [ParamMapping("address")]string address, [ParamMapping("phone")]string phone, [ParamMapping("configValue")]string configValue);
    }
}
