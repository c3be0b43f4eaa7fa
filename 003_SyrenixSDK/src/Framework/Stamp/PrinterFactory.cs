using System.Drawing;

namespace Syrenix.Framework.Stamp
{
    /// <summary>
    /// Makes a print job for a named printer.
    /// </summary>
    public static class PrinterFactory
    {
        /// <summary>
        /// Margins are in hundredths of an inch; font gives the typeface of the text (null: SimSun).
        /// </summary>
        public static Printer GetPrinter(string printerName, float leftMargin, float topMargin, PaperWidth paperWidth, Font font = null)
        {
            return new Printer(printerName, leftMargin, topMargin, paperWidth, font);
        }
    }
}
