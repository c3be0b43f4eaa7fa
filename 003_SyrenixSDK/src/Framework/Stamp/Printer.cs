using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;

namespace Syrenix.Framework.Stamp
{
    /// <summary>
    /// A print job laid out in rows of cells. The layout calls only record the content; Start draws
    /// it through PrintDocument in hundredths of an inch, starting a new page when the paper is full.
    /// </summary>
    public class Printer
    {
        private enum Kind { Text, Image, VerticalLine, HorizontalLine, Blank }

        private sealed class Cell
        {
            public Kind Kind;
            public string Text;
            public string Width;
            public Boundary Boundary;
            public Font Font;
            public Align Align;
            public Image Image;
            public float Height;
        }

        // Layout is in hundredths of an inch; the graphics work in points (Pt per hundredth) with fonts
        // sized in World units, the one setting in which GDI+ and Mono's printing both place and size
        // text alike.
        private const float Pt = 0.72f;

        // A band is a run of cells side by side, or one rule or blank across the whole width.
        private readonly List<List<Cell>> bands = new List<List<Cell>>();
        private readonly Dictionary<int, Font> fonts = new Dictionary<int, Font>();
        private readonly string printerName;
        private readonly float leftMargin;
        private readonly float topMargin;
        private readonly PaperWidth paperWidth;
        private readonly string fontName;
        private List<Cell> row;
        private int? paperActualWidth;
        private int nextBand;
        private int copy;

        internal Printer(string printerName, float leftMargin, float topMargin, PaperWidth paperWidth, Font font)
        {
            this.printerName = printerName;
            this.leftMargin = leftMargin;
            this.topMargin = topMargin;
            this.paperWidth = paperWidth;
            fontName = font?.Name ?? "SimSun";
            // Mono fails on an unknown name here, so only an installed one is set; Start reports the rest.
            if (PrinterSettings.InstalledPrinters.Cast<string>().Contains(printerName))
                PrintDocument.PrinterSettings.PrinterName = printerName;
            PrintDocument.PrintPage += OnPrintPage;
        }

        public PrintDocument PrintDocument { get; } = new PrintDocument();

        /// <summary>
        /// The pen of the vertical lines and horizontal rules.
        /// </summary>
        public Pen DefaultPen { get; } = new Pen(Color.Black);

        /// <summary>
        /// Number of copies; each copy starts on a new page.
        /// </summary>
        public short PageCount { get; set; } = 1;

        /// <summary>
        /// True: a text cell of fixed width widens to fit its text on one line. False: declared widths
        /// are kept and the text wraps.
        /// </summary>
        public bool IsAutoRefreshRowWidth { get; set; } = true;

        /// <summary>
        /// The width the cells of a row share, in hundredths of an inch; by default the paper width.
        /// </summary>
        public int PaperActualWidth
        {
            get { return paperActualWidth ?? PaperHundredths; }
            set { paperActualWidth = value; }
        }

        private int PaperHundredths => (int)Math.Round((int)paperWidth * 100 / 25.4);

        public void PrintText(string text, string width, Boundary boundary)
        {
            PrintText(text, width, boundary, 11, Align.Left);
        }

        public void PrintText(string text, string width, Boundary boundary, int fontSize)
        {
            PrintText(text, width, boundary, fontSize, Align.Left);
        }

        public void PrintText(string text, string width, Boundary boundary, Align align)
        {
            PrintText(text, width, boundary, 11, align);
        }

        /// <summary>
        /// Appends a text cell to the current row. Width: "*" or "n*" (a share of what the fixed cells
        /// leave), "auto" (the text's width) or a number; fontSize in points.
        /// </summary>
        public void PrintText(string text, string width, Boundary boundary, int fontSize, Align align)
        {
            Font font;
            if (!fonts.TryGetValue(fontSize, out font))
                fonts[fontSize] = font = new Font(fontName, fontSize, GraphicsUnit.World);
            Add(new Cell { Kind = Kind.Text, Text = text ?? "", Width = width, Boundary = boundary, Font = font, Align = align });
        }

        /// <summary>
        /// Appends the image to the current row unscaled, a pixel to a hundredth of an inch.
        /// </summary>
        public void PrintImage(Bitmap image)
        {
            Add(new Cell { Kind = Kind.Image, Image = image });
        }

        /// <summary>
        /// Appends a vertical line of DefaultPen, as high as the row.
        /// </summary>
        public void PrintVerticalLineWidthPen()
        {
            Add(new Cell { Kind = Kind.VerticalLine });
        }

        /// <summary>
        /// Draws a rule of DefaultPen across the paper, under what came before.
        /// </summary>
        public void PrintHorizontalLineWidthPen()
        {
            Add(new Cell { Kind = Kind.HorizontalLine });
        }

        /// <summary>
        /// Leaves a blank of the given height (hundredths of an inch) across the paper.
        /// </summary>
        public void PrintHorizontalBlank(string height)
        {
            Add(new Cell { Kind = Kind.Blank, Height = float.Parse(height, CultureInfo.InvariantCulture) });
        }

        public void NewRow()
        {
            row = null;
        }

        /// <summary>
        /// Sends the job to the printer; throws when no printer of that name is installed.
        /// </summary>
        public void Start()
        {
            if (PrintDocument.PrinterSettings.PrinterName != printerName || !PrintDocument.PrinterSettings.IsValid)
                throw new InvalidOperationException("未找到打印机“" + printerName + "”");
            PageSettings page = PrintDocument.DefaultPageSettings;
            // Portrait jobs go on receipt paper of the chosen width; landscape ones keep the printer's paper.
            if (!page.Landscape)
                page.PaperSize = new PaperSize(paperWidth.ToString(), PaperHundredths, page.PaperSize.Height);
            nextBand = 0;
            copy = 0;
            PrintDocument.Print();
        }

        private void Add(Cell cell)
        {
            if (cell.Kind == Kind.HorizontalLine || cell.Kind == Kind.Blank)
            {
                bands.Add(new List<Cell> { cell });
                row = null;
                return;
            }
            if (row == null)
                bands.Add(row = new List<Cell>());
            row.Add(cell);
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            Graphics g = e.Graphics;
            g.PageUnit = GraphicsUnit.Point;
            PaperSize paper = e.PageSettings.PaperSize;
            bool landscape = e.PageSettings.Landscape;
            // A layout wider than the page shares the page's width.
            float width = Math.Min(PaperActualWidth, (landscape ? paper.Height : paper.Width) - leftMargin);
            float y = topMargin, bottom = landscape ? paper.Width : paper.Height;
            for (bool first = true; nextBand < bands.Count; first = false, nextBand++)
            {
                List<Cell> band = bands[nextBand];
                float[] widths = new float[band.Count];
                float height = Measure(g, band, width, widths);
                if (!first && y + height > bottom)
                {
                    e.HasMorePages = true;
                    return;
                }
                Draw(g, band, width, widths, y, height);
                y += height;
            }
            nextBand = 0;
            e.HasMorePages = ++copy < PageCount;
        }

        /// <summary>
        /// Fills the widths of the band's cells and returns its height.
        /// </summary>
        private float Measure(Graphics g, List<Cell> band, float total, float[] widths)
        {
            float stars = 0, used = 0, height = 0;
            for (int i = 0; i < band.Count; i++)
            {
                Cell c = band[i];
                if (c.Kind == Kind.VerticalLine)
                    widths[i] = DefaultPen.Width;
                else if (c.Kind == Kind.Image)
                    widths[i] = c.Image.Width;
                else if (c.Kind != Kind.Text)
                    widths[i] = total;
                else if (c.Width.EndsWith("*"))
                {
                    stars += Star(c.Width);
                    continue;
                }
                else
                {
                    float natural = g.MeasureString(c.Text, c.Font).Width / Pt + c.Boundary.Left + c.Boundary.Right;
                    widths[i] = c.Width == "auto" ? natural : float.Parse(c.Width, CultureInfo.InvariantCulture);
                    if (IsAutoRefreshRowWidth)
                        widths[i] = Math.Max(widths[i], natural);
                }
                used += widths[i];
            }
            for (int i = 0; i < band.Count; i++)
            {
                Cell c = band[i];
                if (c.Kind == Kind.Text && c.Width.EndsWith("*"))
                    widths[i] = Math.Max(0, total - used) * Star(c.Width) / stars;
                float h = c.Kind == Kind.HorizontalLine ? DefaultPen.Width
                    : c.Kind == Kind.Blank ? c.Height
                    : c.Kind == Kind.Image ? c.Image.Height
                    : c.Kind == Kind.Text ? g.MeasureString(c.Text, c.Font, (int)Math.Max(1, (widths[i] - c.Boundary.Left - c.Boundary.Right) * Pt)).Height / Pt + c.Boundary.Top + c.Boundary.Bottom
                    : 0;
                height = Math.Max(height, h);
            }
            return height;
        }

        private void Draw(Graphics g, List<Cell> band, float total, float[] widths, float y, float height)
        {
            float x = leftMargin, half = DefaultPen.Width / 2;
            for (int i = 0; i < band.Count; i++)
            {
                Cell c = band[i];
                if (c.Kind == Kind.HorizontalLine)
                    g.DrawLine(DefaultPen, x * Pt, (y + half) * Pt, (x + total) * Pt, (y + half) * Pt);
                else if (c.Kind == Kind.VerticalLine)
                    g.DrawLine(DefaultPen, (x + half) * Pt, y * Pt, (x + half) * Pt, (y + height) * Pt);
                else if (c.Kind == Kind.Image)
                    g.DrawImage(c.Image, x * Pt, y * Pt, widths[i] * Pt, c.Image.Height * Pt);
                else if (c.Kind == Kind.Text)
                {
                    Boundary b = c.Boundary;
                    var rect = new RectangleF((x + b.Left) * Pt, (y + b.Top) * Pt, (widths[i] - b.Left - b.Right) * Pt, (height - b.Top - b.Bottom) * Pt);
                    // Left, Center and Right have the values of Near, Center and Far.
                    using (var format = new StringFormat { Alignment = (StringAlignment)c.Align, LineAlignment = StringAlignment.Center })
                        g.DrawString(c.Text, c.Font, Brushes.Black, rect, format);
                }
                x += widths[i];
            }
        }

        private static float Star(string width)
        {
            return width == "*" ? 1 : float.Parse(width.TrimEnd('*'), CultureInfo.InvariantCulture);
        }
    }
}
