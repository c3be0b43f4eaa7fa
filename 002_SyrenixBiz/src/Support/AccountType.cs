namespace Syrenix.Biz.Support
{
    /// <summary>
    /// Enabled filter for the account GetSimpleList; General (-1) lists all, so an edited order still
    /// shows an account disabled since.
    /// </summary>
    public enum AccountType
    {
        General = -1
    }
}
