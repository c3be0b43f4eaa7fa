namespace Syrenix.Support
{
    /// <summary>
    /// Where MainWindow.Logout goes after logging out.
    /// </summary>
    public static class LogoutType
    {
        /// <summary>
        /// The login page.
        /// </summary>
        public const int Login = 0;
    }
}
