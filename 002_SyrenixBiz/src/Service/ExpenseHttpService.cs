/*
 * Client contract for expense records: a filtered list, a fetch by id, add, edit, single delete
 * and batch delete.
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
    /// List posts its ExpenseListReqRO as JSON, so its filter and paging fields travel inside that
    /// object rather than as separate parameters. DelBatch takes all ids in one string, and the
    /// interface fixes no separator. Add, Edit, Del and DelBatch return a bare HttpRemote.
    /// </summary>
    [InjectRemote, HttpMapping("Main/Expense")]
    public interface ExpenseHttpService
    {
        /// <summary>
        /// 列表
        /// </summary>
        [PostMapping("list", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<ExpenseRBO>>> List(ExpenseListReqRO reqRo);

        /// <summary>
        /// 获取支出节点
        /// </summary>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<ExpenseRBO>> View(string id);

        /// <summary>
        /// 添加支出
        /// </summary>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(ExpenseAddReqRO addReqRo);

        /// <summary>
        /// 编辑支出
        /// </summary>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(ExpenseEditReqRO editReqRo);

        /// <summary>
        /// 删除支出
        /// </summary>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del(string id);

        /// <summary>
        /// 批量删除支出
        /// </summary>
        [PostMapping("delBatch")]
        RemoteResponse<HttpRemote> DelBatch(string ids);
        
    }
}
