using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Client company calls, posted under "Main/Buyer". List filters by keyword and by an order
    /// count range from startOrderCount to endOrderCount, and pages by pageIndex and pageSize.
    /// ListSimple and ListDrop take no paging. ListDrop filters by buyerName rather than keyword.
    /// Add and Edit send their DTO as a JSON body, and the other calls send plain parameters.
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/Buyer")]
    public interface BuyerHttpService
    {

        /// <summary>
        /// 获取委托单位列表
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<BuyerRBO>>> List(string keyword,int startOrderCount,int endOrderCount, int pageIndex, int pageSize);


        /// <summary>
        /// 获取委托单位,简易列表
        /// </summary>
        /// <param name="keyword"></param>
        /// <returns></returns>
        [PostMapping("listSimple")]
        RemoteResponse<HttpRemote<List<BuyerRBO>>> ListSimple(string keyword);

        /// <summary>
        /// 获取委托单位详情
        /// </summary>
        /// <param name="buyerId"></param>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<BuyerRBO>> View(string buyerId);

        /// <summary>
        /// 添加委托单位
        /// </summary>
        /// <param name="addBuyerRdto"></param>
        /// <returns></returns>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(AddBuyerRDTO addBuyerRdto);

        /// <summary>
        /// 编辑委托单位信息
        /// </summary>
        /// <param name="editBuyerRemote"></param>
        /// <returns></returns>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditBuyerRDTO editBuyerRemote);

        /// <summary>
        /// 删除委托单位
        /// </summary>
        /// <param name="buyerId"></param>
        /// <returns></returns>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del(string buyerId);

        /// <summary>
        /// 获取委托单位下拉列表
        /// </summary>
        /// <param name="buyerName"></param>
        /// <returns></returns>
        [PostMapping("listDrop")]
        RemoteResponse<HttpRemote<List<BuyerRBO>>> ListDrop(string buyerName);
    }
}
