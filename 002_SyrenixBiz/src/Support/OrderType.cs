namespace Syrenix.Biz.Support
{
    /// <summary>
    /// Order types as ints; collect orders are 1.
    /// </summary>
    public static class OrderType
    {
        public const int SALE = 2;
    }
}
