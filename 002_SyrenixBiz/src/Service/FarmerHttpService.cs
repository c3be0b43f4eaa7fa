/*
 * Client contract for farmer records: several list forms, a fetch by id, and add, edit and delete.
 */
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// List filters by keyword and by an order count range from startOrderCount to endOrderCount,
    /// then pages with pageIndex and pageSize. ListSimple and ListDrop each take a single string,
    /// keyword and farmerName respectively, with no paging. Add and Edit send their RDTO as JSON
    /// and, like Del, return a bare HttpRemote. View and Del take the farmerId string.
    /// </summary>
    [InjectRemote, HttpMapping("Main/Farmer")]
    public interface FarmerHttpService
    {
        /// <summary>
        /// 列表
        /// </summary>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<FarmerRBO>>> List(string keyword, int startOrderCount, int endOrderCount, int pageIndex, int pageSize);

        /// <summary>
        /// 简洁列表
        /// </summary>
        [PostMapping("listSimple")]
        RemoteResponse<HttpRemote<List<FarmerRBO>>> ListSimple(string keyword);

        /// <summary>
        /// 获取农户信息
        /// </summary>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<FarmerRBO>> View(string farmerId);

        /// <summary>
        /// 添加客户
        /// </summary>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(AddFarmerRDTO addFarmerRemote);

        /// <summary>
        /// 编辑客户
        /// </summary>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditFarmerRDTO editFarmerRdto);

        /// <summary>
        /// 删除客户
        /// </summary>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del(string farmerId);

        /// <summary>
        /// 下拉列表
        /// </summary>
        [PostMapping("listDrop")]
        RemoteResponse<HttpRemote<List<FarmerRBO>>> ListDrop(string farmerName);
        
    }
}
