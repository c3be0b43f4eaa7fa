/*
 * Gives the services one path from a RemoteResponse to a BizVo. Map handles replies that carry
 * data. MapList adds an empty-list default on top of Map. ToBizVo runs the same Check with an
 * identity mapper and then drops the data. A mapper runs only after every check has passed, so the
 * service lambdas can assume a business success.
 */
namespace Syrenix.Biz.Service
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Syrenix.SDK.Remote;
    using Syrenix.Biz.Model.Remote;
    using Syrenix.Biz.Model.Vo;
    using Syrenix.Biz.Support;

    /// <summary>
    /// The checks every service makes on a remote reply, in order: transport (no reply or 408
    /// is code 1500), HTTP status, body, then business code 1000; then the mapping of the data.
    /// </summary>
    internal static class RemoteResults
    {
        internal static BizVo<TResult> Map<TRemote, TResult>(RemoteResponse<HttpRemote<TRemote>> remoteResponse, Func<TRemote, TResult> map)
        {
            // A null response means no reply arrived at all. It is reported with the same timeout
            // code and message that Check gives for status 408.
            return null == remoteResponse
                ? BizVo.Failure<TResult>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！")
                : Check(remoteResponse.StatusCode, remoteResponse.Body, map);
        }

        /// <summary>
        /// A list reply; a missing list is an empty one.
        /// </summary>
        internal static BizVo<List<TResult>> MapList<TRemote, TResult>(RemoteResponse<HttpRemote<List<TRemote>>> remoteResponse, Func<TRemote, TResult> map)
        {
            // Because it builds on Map, the element mapper runs only on success. A null list gives
            // an empty list with Flag still true.
            return Map(remoteResponse, list => null == list ? new List<TResult>() : list.Select(map).ToList());
        }

        internal static BizVo ToBizVo(RemoteResponse<HttpRemote> remoteResponse)
        {
            if (null == remoteResponse)
            {
                return BizVo.Failure(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            // Reuses Check with an identity mapper, so a reply without data passes exactly the
            // same tests. The result is rebuilt as a plain BizVo, keeping Code and Mistake on
            // failure.
            BizVo<object> bizVo = Check<object, object>(remoteResponse.StatusCode, remoteResponse.Body, data => data);
            return bizVo.Flag ? BizVo.Success() : BizVo.Failure(bizVo.Code, bizVo.Mistake);
        }

        private static BizVo<TResult> Check<TRemote, TResult>(HttpStatus statusCode, HttpRemote<TRemote> httpRemote, Func<TRemote, TResult> map)
        {
            // Tested before the general OK check, so a timeout gets its own code and network
            // message instead of the generic server error.
            if (408 == statusCode)
            {
                return BizVo.Failure<TResult>(StateCode.CommonRemoteTimeout, "您的网络状态异常，请检查后重试！");
            }
            if (statusCode != System.Net.HttpStatusCode.OK)
            {
                return BizVo.Failure<TResult>("服务器发生错了");
            }
            // An OK status with an empty or unreadable body is treated as a server error, not a
            // success.
            if (null == httpRemote)
            {
                return BizVo.Failure<TResult>("服务器发生错了,原因：无效数据");
            }
            // 1000 is the only business code taken as success. Any other code is returned together
            // with the server's own message.
            if (1000 != httpRemote.Code)
            {
                return BizVo.Failure<TResult>(httpRemote.Code, httpRemote.Mistake);
            }
            return BizVo.Success(map(httpRemote.Data));
        }
    }
}
