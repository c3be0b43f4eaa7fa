/*
 * Client contract for products: paged, simple and restricted lists, the first product, a fetch by
 * id, add, edit, delete and a request for a delete code. It imports
 * Syrenix.Biz.Model.Remote.Manage, unlike the other services here. Add takes ProductAddReqVO,
 * while Edit and Del take RO types.
 */
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.Manage;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// Unlike every other Del in these services, which takes a string id, Del here posts a JSON
    /// object, ProductDelReqRO. SendDelValidCode is a separate parameterless call, and like Del it
    /// returns a bare HttpRemote.
    /// </summary>
    [InjectRemote, HttpMapping("Main/Product")]
    public interface ProductHttpService
    {

        /// <summary>
        /// 产品列表
        /// </summary>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<ProductRespRO>>> List(string keyword, int pageIndex, int pageSize);

        /// <summary>
        /// ListSimple has no summary. It filters by keyword and an int enabled value, takes no
        /// paging arguments, and returns the same ProductRespRO list type as List.
        /// </summary>
        [PostMapping("listSimple")]
        RemoteResponse<HttpRemote<List<ProductRespRO>>> ListSimple(string keyword, int enabled);

        /// <summary>
        /// 给销售商户的产品列表用
        /// </summary>
        [PostMapping("listOnlyProduct")]
        RemoteResponse<HttpRemote<List<ProductRespRO>>> ListOnlyProduct(string keyword);

        /// <summary>
        /// 返回列表中第一个产品
        /// </summary>
        [PostMapping("first")]
        RemoteResponse<HttpRemote<ProductRespRO>> First();
        
        /// <summary>
        /// 获取商品信息
        /// </summary>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<ProductRespRO>> View(string productId);

        /// <summary>
        /// 添加产品
        /// </summary>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(ProductAddReqVO reqVo);

        /// <summary>
        /// 编辑产品
        /// </summary>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(ProductEditReqRO reqRo);

        /// <summary>
        /// 删除产品
        /// </summary>
        [PostMapping("del",ContentType = "application/json")]
        RemoteResponse<HttpRemote> Del(ProductDelReqRO reqRo);
        /// <summary>
        /// 发送删除验证码
        /// </summary>
        [PostMapping("sendDelValidCode")]
        RemoteResponse<HttpRemote> SendDelValidCode();

        /// <summary>
        /// 获取所有商品的名称，只取Id，Name属性
        /// </summary>
        [PostMapping("detailList")]
        RemoteResponse<HttpRemote<List<ProductRespRO>>> DetailList();
    }
}
