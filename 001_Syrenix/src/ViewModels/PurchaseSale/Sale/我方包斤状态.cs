namespace Syrenix.ViewModels.PurchaseSale.Sale
{
    /// <summary>
    /// Our pound-bottom status; 1 shows and applies the pound bottom.
    /// </summary>
    public enum 我方包斤状态
    {
        允许非整数除外 = 1
    }
}
