// Stand-in for the DevExpress printing system (see Utils.cs and README.md): lays a grid out on
// pages and shows them in a preview window that draws them itself.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Printing;
using DevExpress.XtraGrid;

namespace DevExpress.XtraPrinting
{
    public class PrintingSystem
    {
        public PrintingSystem() { Links = new LinkCollection(this); }
        public LinkCollection Links { get; }
        public List<Page> Pages { get; } = new List<Page>();
        public PrintDocument Document { get; } = new PrintDocument();
    }

    public class LinkCollection
    {
        private readonly PrintingSystem system;
        internal LinkCollection(PrintingSystem system) { this.system = system; }
        /// <summary>
        /// Only hands this printing system to each link and keeps nothing, so, unlike the
        /// DevExpress collection, it holds no links to count or enumerate; any element that is not
        /// a PrintableComponentLink makes the cast throw.
        /// </summary>
        public void AddRange(object[] links)
        {
            foreach (PrintableComponentLink link in links) link.PrintingSystem = system;
        }
    }

    public class PrintDocument
    {
        /// <summary>1 scales the columns to one page's width.</summary>
        public int AutoFitToPagesWidth { get; set; }
    }

    /// <summary>The rows of the table that one page shows.</summary>
    public class Page
    {
        internal int FirstRow, RowCount;
    }

    public class PageArea
    {
        public Font Font { get; set; } = new Font("Arial", 9);
        /// <summary>Left, centre and right text, in that order.</summary>
        public List<string> Content { get; } = new List<string>();
    }

    public class PageHeaderFooter
    {
        public PageArea Header { get; } = new PageArea();
        public PageArea Footer { get; } = new PageArea();
    }

    /// <summary>Prints a GridControl: its captions on top of every page, then its rows. Sizes are in hundredths of an inch.</summary>
    public class PrintableComponentLink
    {
        private List<string[]> table = new List<string[]>();
        private int[] widths = new int[0];
        private int rowHeight;
        internal PrintingSystem PrintingSystem = new PrintingSystem();

        public object Component { get; set; }
        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public PageHeaderFooter PageHeaderFooter { get; } = new PageHeaderFooter();

        internal Size PageSize
        {
            get
            {
                // Only Legal and Letter are recognised; every other PaperKind, custom sizes
                // included, is laid out as A4, where DevExpress uses that paper's own size.
                Size size = PaperKind == PaperKind.Legal ? new Size(850, 1400) : PaperKind == PaperKind.Letter ? new Size(850, 1100) : new Size(827, 1169);
                return Landscape ? new Size(size.Height, size.Width) : size;
            }
        }

        private static int BandHeight(PageArea area) { return area.Content.Count == 0 ? 0 : (int)area.Font.GetHeight(100) + 8; }

        public void CreateDocument()
        {
            var grid = (GridControl)Component;
            table = grid.Table();
            widths = grid.ShownColumns().Select(c => c.Width).ToArray();
            rowHeight = (int)grid.Font.GetHeight(100) + 6;
            int height = PageSize.Height - Margins.Top - Margins.Bottom - BandHeight(PageHeaderFooter.Header) - BandHeight(PageHeaderFooter.Footer) - rowHeight;
            int perPage = Math.Max(1, height / rowHeight);
            PrintingSystem.Pages.Clear();
            int first = 1;
            do
            {
                PrintingSystem.Pages.Add(new Page { FirstRow = first, RowCount = Math.Min(perPage, table.Count - first) });
                first += perPage;
            } while (first < table.Count);
        }

        /// <summary>
        /// Opens a plain window with no ribbon and no print or export commands, and the
        /// look-and-feel argument is unused, unlike the DevExpress ribbon preview.
        /// </summary>
        public void ShowRibbonPreview(UserLookAndFeel lookAndFeel)
        {
            new PrintPreviewForm(this).Show();
        }

        internal void DrawPage(Graphics g, Page page)
        {
            Size size = PageSize;
            var area = new Rectangle(Margins.Left, Margins.Top, size.Width - Margins.Left - Margins.Right, size.Height - Margins.Top - Margins.Bottom);
            g.Clear(Color.White);
            string number = "Page " + (PrintingSystem.Pages.IndexOf(page) + 1) + " of " + PrintingSystem.Pages.Count;
            DrawBand(g, PageHeaderFooter.Header, new Rectangle(area.X, area.Y, area.Width, BandHeight(PageHeaderFooter.Header)), number);
            int footer = BandHeight(PageHeaderFooter.Footer);
            DrawBand(g, PageHeaderFooter.Footer, new Rectangle(area.X, area.Bottom - footer, area.Width, footer), number);
            // Any value other than 1 draws the columns at their screen width, converted from 96 to
            // 100 units per inch; DevExpress can also fit the columns to two or more pages wide.
            float scale = PrintingSystem.Document.AutoFitToPagesWidth == 1 ? area.Width / (float)Math.Max(1, widths.Sum()) : 100f / 96;
            int y = area.Y + BandHeight(PageHeaderFooter.Header);
            var grid = (GridControl)Component;
            using (var bold = new Font(grid.Font, FontStyle.Bold))
            {
                DrawRow(g, table[0], bold, area.X, y, scale);
                for (int i = page.FirstRow; i < page.FirstRow + page.RowCount; i++) DrawRow(g, table[i], grid.Font, area.X, y += rowHeight, scale);
            }
        }

        private void DrawRow(Graphics g, string[] values, Font font, int x, int y, float scale)
        {
            float left = x;
            for (int i = 0; i < values.Length; i++)
            {
                var cell = new RectangleF(left, y, widths[i] * scale, rowHeight);
                g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
                g.DrawString(values[i], font, Brushes.Black, new RectangleF(cell.X + 2, cell.Y + 3, cell.Width - 4, cell.Height - 3));
                left += cell.Width;
            }
        }

        private static void DrawBand(Graphics g, PageArea area, Rectangle bounds, string number)
        {
            var alignments = new[] { StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
            // Only the first three entries are drawn, and only the exact "[Page # of Pages #]"
            // token is replaced; other DevExpress page-info tokens stay as literal text.
            for (int i = 0; i < Math.Min(3, area.Content.Count); i++)
                using (var format = new StringFormat { Alignment = alignments[i], LineAlignment = StringAlignment.Center })
                    g.DrawString(area.Content[i].Replace("[Page # of Pages #]", number), area.Font, Brushes.Black, bounds, format);
        }
    }
}

namespace DevExpress.Printing
{
    /// <summary>Shows the pages of a link, one under the other.</summary>
    public class PrintPreviewForm : Form
    {
        internal PrintPreviewForm(XtraPrinting.PrintableComponentLink link)
        {
            Text = "Baskı Önizleme";
            Size = new Size(640, 800);
            var pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
            Size size = link.PageSize;
            foreach (XtraPrinting.Page page in link.PrintingSystem.Pages)
            {
                var image = new Bitmap(size.Width, size.Height);
                image.SetResolution(100, 100);
                using (Graphics g = Graphics.FromImage(image)) link.DrawPage(g, page);
                pages.Controls.Add(new PictureBox { Image = image, Size = new Size(size.Width * 2 / 3, size.Height * 2 / 3), SizeMode = PictureBoxSizeMode.Zoom, Margin = new Padding(12) });
            }
            Controls.Add(pages);
        }
    }
}
