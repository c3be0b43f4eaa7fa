using Syrenix.Biz.Model.Remote;
using Syrenix.Biz.Model.Remote.RBO;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.SyncRefresh.Sdo;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.SDK.Remote.Annotation;
using System.Collections.Generic;

namespace Syrenix.Biz.Service
{

    /// <summary>
    /// 封账
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/SealingAccount")]
    public interface SealingAccountHttpService
    {

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<SealingAccountRBO>>> List(int pageIndex, int pageSize);

        /// <summary>
        /// 封账
        /// </summary>
        /// <returns></returns>
        [PostMapping("sealing", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Sealing(AddSealingAccountRDTO addSealingAccountRdto);

        /// <summary>
        /// 撤销封账
        /// </summary>
        /// <param name="sealingAccountId"></param>
        /// <returns></returns>
        [PostMapping("cancel")]
        RemoteResponse<HttpRemote> Cancel(string sealingAccountId);

    }


}
