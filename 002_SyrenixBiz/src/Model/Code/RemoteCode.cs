namespace Syrenix.Biz.Model.Code
{
    /// <summary>
    /// Business codes of the server's replies.
    /// </summary>
    public static class RemoteCode
    {
        /// <summary>
        /// Success.
        /// </summary>
        public const int RC1000 = 1000;
    }
}
