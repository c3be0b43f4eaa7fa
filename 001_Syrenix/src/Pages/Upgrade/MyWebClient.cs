/*
 * A WebClient that records the final response URI of each response it gets, so callers can read
 * the address reached after any redirects.
 */
using System;
using System.Net;

namespace Syrenix.Pages.Upgrade
{
    /// <summary>
    /// 自定义WebClient 为了获取重定向后的url
    /// </summary>
    public class MyWebClient : WebClient
    {
        public Uri ResponseUri;

        protected override WebResponse GetWebResponse(WebRequest request, IAsyncResult result)
        {
            WebResponse response = base.GetWebResponse(request, result);
            // The field is overwritten on every response handled by this asynchronous overload, so
            // it holds the last response's URI once a download completes.
            this.ResponseUri = response.ResponseUri;
            return response;
        }
    }
}
