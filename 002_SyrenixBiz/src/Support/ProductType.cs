namespace Syrenix.Biz.Support
{
    /// <summary>
    /// Enabled filter for the product GetSimpleList; Middle (-1) lists all, so an edited order still
    /// shows a product disabled since.
    /// </summary>
    public enum ProductType
    {
        Middle = -1
    }
}
