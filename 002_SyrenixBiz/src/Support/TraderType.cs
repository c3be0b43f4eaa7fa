namespace Syrenix.Biz.Support
{
    /// <summary>
    /// How an order names its trader: by a typed name or by a car plate.
    /// </summary>
    public enum TraderType
    {
        Settlement = 1,
        Car = 2
    }
}
