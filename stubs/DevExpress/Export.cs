// Stand-in for the DevExpress grid's exports (see Utils.cs and README.md): the captions of the
// columns shown, then each row's values, in the grid's order; Excel through NPOI, PDF through
// PdfSharpCore, RTF, HTML and MHT written directly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace DevExpress.XtraGrid
{
    public partial class GridControl
    {
        /// <summary>
        /// Hidden columns are left out, so the exported table holds fewer cells than the grid's
        /// data.
        /// </summary>
        internal List<DataGridViewColumn> ShownColumns()
        {
            return Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToList();
        }

        /// <summary>The captions first, then one line of values a row.</summary>
        internal List<string[]> Table()
        {
            List<DataGridViewColumn> columns = ShownColumns();
            var table = new List<string[]> { columns.Select(c => c.HeaderText).ToArray() };
            foreach (DataGridViewRow row in Rows)
                if (!row.IsNewRow) table.Add(columns.Select(c => Convert.ToString(row.Cells[c.Index].FormattedValue)).ToArray());
            return table;
        }

        public void ExportToXls(string path) { ExportToWorkbook(new HSSFWorkbook(), path); }
        public void ExportToXlsx(string path) { ExportToWorkbook(new XSSFWorkbook(), path); }

        /// <summary>
        /// Every value is written as the row's formatted text, with no cell styles, whereas the
        /// data-aware export in DevExpress writes numbers and dates as typed cells.
        /// </summary>
        private void ExportToWorkbook(IWorkbook workbook, string path)
        {
            ISheet sheet = workbook.CreateSheet("Sheet1");
            List<string[]> table = Table();
            for (int i = 0; i < table.Count; i++)
            {
                IRow row = sheet.CreateRow(i);
                for (int j = 0; j < table[i].Length; j++) row.CreateCell(j).SetCellValue(table[i][j]);
            }
            using (FileStream file = File.Create(path)) workbook.Write(file);
        }

        /// <summary>
        /// Draws a plain bordered table on default-size pages and ignores OptionsPrint,
        /// AppearancePrint and any page header or footer, which the PDF export in DevExpress takes
        /// from the print settings.
        /// </summary>
        public void ExportToPdf(string path)
        {
            List<string[]> table = Table();
            int[] widths = ShownColumns().Select(c => c.Width).ToArray();
            var document = new PdfDocument();
            var font = new XFont(Font.FontFamily.Name, 9);
            var bold = new XFont(Font.FontFamily.Name, 9, XFontStyle.Bold);
            PdfPage page = null;
            XGraphics g = null;
            double y = 0, rowHeight = font.GetHeight() + 4;
            for (int i = 0; i < table.Count; i++)
            {
                if (g == null || y + rowHeight > page.Height - 40)
                {
                    page = document.AddPage();
                    g = XGraphics.FromPdfPage(page);
                    y = 40;
                    if (i > 0) y = PdfRow(g, table[0], widths, bold, page.Width - 80, y, rowHeight);
                }
                y = PdfRow(g, table[i], widths, i == 0 ? bold : font, page.Width - 80, y, rowHeight);
            }
            document.Save(path);
        }

        private static double PdfRow(XGraphics g, string[] values, int[] widths, XFont font, double width, double y, double height)
        {
            double x = 40, scale = width / Math.Max(1, widths.Sum());
            for (int i = 0; i < values.Length; i++)
            {
                var cell = new XRect(x, y, widths[i] * scale, height);
                g.DrawRectangle(XPens.Gray, cell);
                g.DrawString(values[i], font, XBrushes.Black, new XRect(cell.X + 2, cell.Y + 2, cell.Width - 4, cell.Height - 2), XStringFormats.TopLeft);
                x += cell.Width;
            }
            return y + height;
        }

        public void ExportToRtf(string path)
        {
            int[] widths = ShownColumns().Select(c => c.Width).ToArray();
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\fs18");
            foreach (string[] row in Table())
            {
                rtf.Append(@"\trowd\trgaph60");
                for (int i = 0, x = 0; i < widths.Length; i++) rtf.Append(@"\clbrdrt\brdrs\clbrdrl\brdrs\clbrdrb\brdrs\clbrdrr\brdrs\cellx").Append(x += widths[i] * 15);
                foreach (string value in row)
                {
                    rtf.Append(@"\pard\intbl ");
                    foreach (char c in value)
                        rtf.Append(c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? @"\u" + (int)c + "?" : c.ToString());
                    rtf.Append(@"\cell");
                }
                rtf.AppendLine(@"\row");
            }
            File.WriteAllText(path, rtf.Append("}").ToString(), Encoding.ASCII);
        }

        private string Html()
        {
            var html = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\" cellspacing=\"0\">");
            List<string[]> table = Table();
            for (int i = 0; i < table.Count; i++)
            {
                string cell = i == 0 ? "th" : "td";
                html.Append("<tr>").Append(string.Concat(table[i].Select(v => "<" + cell + ">" + WebUtility.HtmlEncode(v) + "</" + cell + ">"))).AppendLine("</tr>");
            }
            return html.Append("</table></body></html>").ToString();
        }

        public void ExportToHtml(string path) { File.WriteAllText(path, Html(), new UTF8Encoding(false)); }

        public void ExportToMht(string path)
        {
            File.WriteAllText(path, "MIME-Version: 1.0\r\nContent-Type: multipart/related; boundary=\"grid\"; type=\"text/html\"\r\n\r\n--grid\r\n" +
                "Content-Type: text/html; charset=\"utf-8\"\r\nContent-Transfer-Encoding: base64\r\n\r\n" +
                Convert.ToBase64String(Encoding.UTF8.GetBytes(Html()), Base64FormattingOptions.InsertLineBreaks) + "\r\n--grid--\r\n");
        }
    }
}
