/*
 * One-call client contract that fetches the expense type icons for a given int expenseType.
 */
using System.Collections.Generic;
using Syrenix.Biz.Model.Remote;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// ListAll takes no paging arguments and sets no content type.
    /// </summary>
    [InjectRemote, HttpMapping("Main/ExpenseIcon")]
    public interface ExpenseIconHttpService
    {
        /// <summary>
        /// 全部支出类型图标
        /// </summary>
        [PostMapping("listAll")]
        RemoteResponse<HttpRemote<List<ExpenseIconRBO>>> ListAll(int expenseType);
    }
}
