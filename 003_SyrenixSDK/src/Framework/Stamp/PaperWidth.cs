namespace Syrenix.Framework.Stamp
{
    /// <summary>
    /// Width of the receipt paper in millimetres; the settings store these numbers.
    /// </summary>
    public enum PaperWidth
    {
        Width58 = 58,
        Width80 = 80,
        Width110 = 110
    }
}
