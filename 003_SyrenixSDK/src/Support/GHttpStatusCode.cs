using System.Net;

namespace Syrenix.SDK.Support
{
    /// <summary>
    /// Status values a remote reply is compared with.
    /// </summary>
    public static class GHttpStatusCode
    {
        public const HttpStatusCode OK = HttpStatusCode.OK;

        public const HttpStatusCode CONNECT_TIMEOUT = HttpStatusCode.RequestTimeout;
    }
}
