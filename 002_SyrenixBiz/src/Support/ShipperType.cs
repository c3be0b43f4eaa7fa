namespace Syrenix.Biz.Support
{
    /// <summary>
    /// Enabled filter for the shipper GetSimpleList; General (-1) lists all, so an edited order still
    /// shows a shipper disabled since.
    /// </summary>
    public enum ShipperType
    {
        General = -1
    }
}
