namespace Syrenix.SDK.Remote
{
    /// <summary>
    /// What a remote call brought back: the HTTP status, the reason for a failed status, and the
    /// reply read into T (null when the reply could not be read).
    /// </summary>
    public class RemoteResponse<T>
    {
        public HttpStatus StatusCode { get; internal set; }

        public string Description { get; internal set; }

        public T Body { get; internal set; }
    }
}
