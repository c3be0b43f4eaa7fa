/*
 * Declares the account calls of a remote HTTP service as a body-less interface marked for remote
 * injection, so callers invoke plain methods and get each reply wrapped in RemoteResponse around
 * HttpRemote. List and Del send named form fields and View takes a bare accountId, while
 * ListSimple, Add, Edit, TransferAccount and AdjustOriginPrice each send one object as a JSON
 * body. Every call is a POST under the class-level path.
 */
using System.Collections.Generic;
using Syrenix.SDK.Inject.Annotation;
using Syrenix.SDK.Remote.Annotation;
using Syrenix.SDK.Remote;
using Syrenix.Biz.Model.Remote.RDTO;
using Syrenix.Biz.Model.Remote;

namespace Syrenix.Biz.Service
{
    /// <summary>
    /// The strings in HttpMapping, PostMapping and HttpField give the path and field names for each
    /// call, so they must match the server exactly. Renaming a C# method or parameter is not the
    /// same as changing those strings. Calls that return no payload use plain HttpRemote, and the
    /// rest use a typed HttpRemote holding a list or a single object.
    /// </summary>
    [InjectRemote]
    [HttpMapping("Main/Account")]
    public interface AccountHttpService
    {
        /// <summary>
        /// 列表
        /// </summary>
        /// <returns></returns>
        [PostMapping("list")]
        RemoteResponse<HttpRemote<List<AccountRespRO>>> List([HttpField("keyword")]string keyword,
            [HttpField("pageIndex")]int pageIndex, [HttpField("pageSize")]int pageSize);


        /// <summary>
        ///简单列表
        /// </summary>
        /// <param name="reqRo"></param>
        /// <returns></returns>
        [PostMapping("listSimple", ContentType = "application/json")]
        RemoteResponse<HttpRemote<List<AccountRespRO>>> ListSimple([HttpBody]AccountSimpleListReqRO reqRo);

        /// <summary>
        /// 账户详情
        /// </summary>
        /// <returns></returns>
        [PostMapping("view")]
        RemoteResponse<HttpRemote<AccountRespRO>> View(string accountId);

        /// <summary>
        /// 账户添加
        /// </summary>
        /// <param name="addAccountRdto"></param>
        /// <returns></returns>
        [PostMapping("add", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Add([HttpBody] AddAccountRDTO addAccountRdto);

        /// <summary>
        /// 账户编辑
        /// </summary>
        /// <param name="editAccountRemote"></param>
        /// <returns></returns>
        [PostMapping("edit", ContentType = "application/json")]
        RemoteResponse<HttpRemote> Edit([HttpBody]EditAccountRDTO editAccountRemote);

        /// <summary>
        /// 账户删除
        /// </summary>
        /// <returns></returns>
        [PostMapping("del")]
        RemoteResponse<HttpRemote> Del([HttpField("accountId")]string accountId);

        /// <summary>
        /// 账户转账
        /// </summary>
        /// <param name="transferAccountRbo"></param>
        /// <returns></returns>
        [PostMapping("transferAccount", ContentType = "application/json")]
        RemoteResponse<HttpRemote> TransferAccount([HttpBody]TransferAccountRBO transferAccountRbo);

        /// <summary>
        /// 账户调价
        /// </summary>
        /// <param name="adjustOriginPriceRbo"></param>
        /// <returns></returns>
        [PostMapping("adjustOriginPrice", ContentType = "application/json")]
        RemoteResponse<HttpRemote> AdjustOriginPrice([HttpBody]AdjustOriginPriceRBO adjustOriginPriceRbo);

    }
}
