namespace Syrenix.Biz.Support
{
    /// <summary>
    /// Local codes of failed results.
    /// </summary>
    public static class StateCode
    {
        /// <summary>
        /// The server could not be reached in time.
        /// </summary>
        public const int CommonRemoteTimeout = 1500;
    }
}
