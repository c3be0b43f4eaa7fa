namespace Syrenix.Framework.Stamp
{
    /// <summary>
    /// Horizontal alignment of a text cell; text is always centred vertically in its row, so the
    /// Middle names equal the plain ones and the other names are aliases.
    /// </summary>
    public enum Align
    {
        Left,
        Center,
        Right,
        Middle = Center,
        MiddleLeft = Left,
        NearLeft = Left,
        LEFT = Left,
        CENTER = Center,
        AlignLeft = Left,
        AlignCenter = Center
    }
}
