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
    /// 库存点
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/Stock")]
    public interface StockHttpService
    {

        /// <summary>
        /// 库存点列表
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<StockRespRO>>> List(string keyword, int pageIndex, int pageSize);


        /// <summary>
        /// 库存点列表(简单列表)
        /// </summary>
        /// <param name="keyword"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        [PostMapping("listSimple")]
        RemoteResponse<HttpRemote<List<StockRespRO>>> ListSimple(string keyword, int enabled);

        /// <summary>
        /// 库存点详情
        /// </summary>
        /// <param name="stockId"></param>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<StockRespRO>> View(string stockId);

        /// <summary>
        /// 新增库存点
        /// </summary>
        /// <returns></returns>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(AddStockRDTO addStockRdto);

        /// <summary>
        /// 编辑
        /// </summary>
        /// <returns></returns>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditStockRDTO editStockRemote);

        /// <summary>
        /// 发送验证码
        /// </summary>
        /// <returns></returns>
        [PostMapping("sendDelValidCode")]
        RemoteResponse<HttpRemote> SendDelValidCode();

        /// <summary>
        /// 删除库存点
        /// </summary>
        /// <param name="delReqRo"></param>
        /// <returns></returns>
        [PostMapping("del", ContentType ="application/json")]
        RemoteResponse<HttpRemote> Del(StockDelReqRO delReqRo);

    }


}
