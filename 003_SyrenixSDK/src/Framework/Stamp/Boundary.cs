namespace Syrenix.Framework.Stamp
{
    /// <summary>
    /// Padding inside a cell, in hundredths of an inch, in the order top, right, bottom, left.
    /// </summary>
    public class Boundary
    {
        public float Top { get; }
        public float Right { get; }
        public float Bottom { get; }
        public float Left { get; }

        public Boundary(float all) : this(all, all, all, all)
        {
        }

        public Boundary(float top, float right, float bottom, float left)
        {
            Top = top;
            Right = right;
            Bottom = bottom;
            Left = left;
        }
    }
}
