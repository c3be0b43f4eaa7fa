using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.Auth;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Vo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// 个人中心
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/Profile")]
    public interface ProfileHttpService
    {

        /// <summary>
        /// 更换头像
        /// </summary>
        /// <param name="saveReqRo"></param>
        /// <returns></returns>
        [PostMapping("saveAvatar", ContentType = "application/json")]
        RemoteResponse<HttpRemote<string>> SaveAvatar(PurchaserAvatarSaveReqRO saveReqRo);

        /// <summary>
        /// 基本信息
        /// </summary>
        /// <returns></returns>
        [PostMapping("baseInfo")]
        RemoteResponse<HttpRemote<PurchaserUserInfoRBO>> BaseInfo();

        /// <summary>
        /// 保存基本信息
        /// </summary>
        /// <param name="purchaserRbo"></param>
        /// <returns></returns>
        [PostMapping("editBaseInfo", ContentType = "application/json")]
        RemoteResponse<HttpRemote> EditBaseInfo(PurchaserRBO purchaserRbo);

        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("editPassword", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ProfileEditPasswordRespRO>> EditPassword(ProfileEditPasswordReqRO reqRo);

        /// <summary>
        /// 修改手机号码
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("editPhone", ContentType = "application/json")]
        RemoteResponse<HttpRemote<ProfileEditPhoneRespRO>> EditPhone(ProfileEditPhoneReqRO reqRo);

        /// <summary>
        /// 登录日志
        /// </summary>
        /// <param name="purchaserLoginLogReqRo"></param>
        /// <returns></returns>
        [PostMapping("loginLog", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<PurchaserLoginLogRespRO>>> LoginLog(PurchaserLoginLogReqRO purchaserLoginLogReqRo);

        /// <summary>
        /// 操作日志,行为类型列表
        /// </summary>
        /// <returns></returns>
        [GetMapping("operationLogActionTypeList")]
        RemoteResponse<HttpRemote<List<OperationLogActionTypeRBO>>> OperationLogActionTypeList();

        /// <summary>
        /// 操作日志,模块类型列表
        /// </summary>
        /// <returns></returns>
        [GetMapping("operationLogModuleTypeList")]
        RemoteResponse<HttpRemote<List<OperationLogModuleTypeRBO>>> OperationLogModuleTypeList();

        /// <summary>
        /// 操作日志
        /// </summary>
        /// <param name="dRdto"></param>
        /// <returns></returns>
        [PostMapping("operationLog", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<PurchaserOperationLogRBO>>> OperationLog(ScanOperationLogListRDTO dRdto);

        /// <summary>
        /// 系统动态
        /// </summary>
        /// <param name="infoType">信息类型,1=本地会员签收动态，2=压缩软件升级动态</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="pageSize">分页大小</param>
        /// <returns></returns>
        [PostMapping("sysInfo")]
        RemoteResponse<HttpRemote<List<SysInfoRBO>>> SysInfo(int infoType, int pageIndex, int pageSize);

        /// <summary>
        /// 商品列表
        /// </summary>
        /// <returns></returns>
        [PostMapping("listMemberProduct")]
        RemoteResponse<HttpRemote<List<SysMemberProductRBO>>> ListMemberProduct();

        /// <summary>
        /// 意见反馈
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("feedback", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Feedback(FeedbackReqRO reqRo);

        /// <summary>
        /// 订单列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [PostMapping("listMemberOrder")]
        RemoteResponse<HttpRemote<List<PurchaserMemberProductOrderRBO>>> ListMemberOrder(int pageIndex, int pageSize);

        /// <summary>
        /// 创建订单
        /// </summary>
        /// <param name="memberProductId"> 会员商品Id</param>
        /// <returns></returns>
        [PostMapping("createMemberPayOrder")]
        RemoteResponse<HttpRemote<PurchaserMemberProductPayOrderRBO>> CreateMemberOrder(string memberProductId);

        /// <summary>
        /// 判断订单是否已经支付
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        [PostMapping("checkMemberOrderStatus")]
        RemoteResponse<HttpRemote<int>> CheckMemberOrderStatus(string orderId);


        /// <summary>
        /// 检查单机登录
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("checkSingleLogin", ContentType = "application/json")]
        RemoteResponse<HttpRemote<SingleLoginRespRO>> CheckSingleLogin(CheckSingleLoginReqRO reqRo);


        /// <summary>
        /// 得到采购商商品连接安全等级.目前反映的是智能数(分数越高越安全)
        /// </summary>
        /// <returns></returns>
        [PostMapping("safeRank")]
        RemoteResponse<HttpRemote<int>> SafeRank();

    }


}
