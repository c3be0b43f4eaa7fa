/*
 * Client contract for expense configuration entries: paged and unpaged lookups, a fetch by id, and
 * add, edit and delete.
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
    /// List and SimpleList take the same keyword and int expenseConfigType filters. List adds
    /// pageIndex and pageSize, while SimpleList carries no paging arguments. Add and Edit send
    /// their RDTO as JSON, and the lookups and Del pass plain values without a content type. Add,
    /// Edit and Del return a bare HttpRemote with no typed data.
    /// </summary>
    [InjectRemote, HttpMapping("Main/ExpenseConfig")]
    public interface ExpenseConfigHttpService
    {
        /// <summary>
        /// 列表
        /// </summary>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<ExpenseConfigRBO>>> List(string keyword, int expenseConfigType, int pageIndex, int pageSize);
        
        /// <summary>
        /// 简洁列表
        /// </summary>
        [PostMapping("simpleList")]
        RemoteResponse<HttpRemote<List<ExpenseConfigRBO>>> SimpleList(string keyword, int expenseConfigType);

        /// <summary>
        /// 获取支出类型节点
        /// </summary>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<ExpenseConfigRBO>> View(string expenseConfigId);

        /// <summary>
        /// 添加支出类型节点
        /// </summary>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add(AddExpenseConfigRDTO addExpenseConfigRdto);

        /// <summary>
        /// 编辑支出类型节点
        /// </summary>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit(EditExpenseConfigRDTO editExpenseConfigRemote);

        /// <summary>
        /// 删除支出类型节点
        /// </summary>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del(string expenseConfigId);

    }
}
