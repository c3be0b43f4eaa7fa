using System.Net;

namespace Syrenix.SDK.Enumerate
{
    /// <summary>
    /// Status values a remote reply is compared with.
    /// </summary>
    public static class RemoteStatusCode
    {
        public const HttpStatusCode OK = HttpStatusCode.OK;

        public const HttpStatusCode TIMEOUT = HttpStatusCode.RequestTimeout;
    }
}
