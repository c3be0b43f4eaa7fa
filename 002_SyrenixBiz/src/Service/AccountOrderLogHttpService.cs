/*
 * Declares two POST calls against the account order log endpoint. Both are filtered by account id
 * and by a start and end time passed as strings.
 */
using System.Collections.Generic;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Remote;

namespace Syrenix.Biz.Service
{
    [InjectRemote]
    [HttpMapping("Main/AccountOrderLog")]
    public interface AccountOrderLogHttpService
    {
        /// <summary>
        /// This is the paged call; pageIndex and pageSize go as form fields along with the filters.
        /// </summary>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<AccountOrderLogRBO>>> List(
            [HttpField("accountId")] string accountId,
            [HttpField("sTime")] string sTime,
            [HttpField("eTime")] string eTime,
            [HttpField("pageIndex")] int pageIndex,
            [HttpField("pageSize")] int pageSize);
        /// <summary>
        /// Returns one summary object for the same filters, without paging.
        /// </summary>
        [PostMapping("listSummary")]
        RemoteResponse<HttpRemote<AccountOrderLogSummaryRBO>> ListSummary([HttpField("accountId")]string accountId,
        [HttpField("sTime")]string sTime, [HttpField("eTime")]string eTime);
    }
}
