namespace Syrenix.Support
{
    public static class UIConstants
    {
        /// <summary>
        /// What a password box shows for a password that is set but not shown; left as it is,
        /// the password is not changed.
        /// </summary>
        public const string EmptyMarkPassword = "********";
    }
}
