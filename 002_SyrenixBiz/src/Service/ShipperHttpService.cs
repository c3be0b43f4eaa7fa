using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{

    /// <summary>
    /// 货主
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/Shipper")]
    public interface ShipperHttpService
    {

        /// <summary>
        /// 货主列表
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<ShipperRespRO>>> List(string keyword, int pageIndex, int pageSize);

        /// <summary>
        /// 货主列表(简单列表)
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        [PostMapping("listSimple")]
        RemoteResponse<HttpRemote<List<ShipperRespRO>>> ListSimple(string keyword,int enabled);

        /// <summary>
        /// 货主详情
        /// </summary>
        /// <param name="shipperId"></param>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<ShipperRespRO>> View(string shipperId);

        /// <summary>
        /// 新增货主
        /// </summary>
        /// <returns></returns>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(AddShipperRDTO addShipperRdto);

        /// <summary>
        /// 编辑
        /// </summary>
        /// <returns></returns>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditShipperRDTO editShipperRemote);

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <returns></returns>
        [PostMapping("sendDelValidCode")]
        RemoteResponse<HttpRemote> SendDelValidCode();

        /// <summary>
        /// 删除货主
        /// </summary>
        /// <param name="delReqRo"></param>
        /// <returns></returns>
        [PostMapping("del", ContentType ="application/json")]
        RemoteResponse<HttpRemote> Del(ShipperDelReqRO delReqRo);

    }


}
