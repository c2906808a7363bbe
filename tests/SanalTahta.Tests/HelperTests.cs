/*
 * Tests the Valriza cipher round trips, licence refusal in Helper.KeyHashAlgorithm, Turkish lira
 * formatting through TRMoneyFormat, and Helper.ExportExcel. The export test answers the save
 * dialog from a WinForms timer, and the file name it types is the one chosen for that pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using Xunit;

namespace SanalTahta.Tests
{
    public class HelperTests
    {
        private static string Encode(string text)
        {
            // Uses the same Valriza step with key 8 that ValrizaRoundTrips shows ValrizaDecode
            // reverses, so text passed through it should read back after decoding.
            return Valriza.ValrizaEncryption(Valriza.AesEncryption(text), 8);
        }

        [Fact]
        public void ValrizaRoundTrips()
        {
            Assert.Equal("Sanal Tahta 2026", Valriza.ValrizaDecode(Valriza.ValrizaEncryption("Sanal Tahta 2026", 8), 8));
            Assert.Equal("Sanal Tahta 2026", Valriza.AesDecrypt(Valriza.AesEncryption("Sanal Tahta 2026")));
        }

        [Fact]
        public void LicenceIsRefusedWhenEmptyExpiredUnreadableOrRefusedByTheServer()
        {
            // Each call here must return false: both arguments empty, a date one day in the past,
            // text that is not a date, and a key with no second argument.
            Assert.False(Helper.KeyHashAlgorithm("", ""));
            Assert.False(Helper.KeyHashAlgorithm("", Encode(DateTime.Now.AddDays(-1).ToString())));
            Assert.False(Helper.KeyHashAlgorithm("", Encode("no date")));
            Assert.False(Helper.KeyHashAlgorithm(Encode("ABCD-1234"), ""));
        }

        [Fact]
        public void TRMoneyFormatReadsTheUICultureAndWritesTurkishLira()
        {
            CultureInfo tr = CultureInfo.CreateSpecificCulture("tr-TR"), ui = Thread.CurrentThread.CurrentUICulture;
            // TRMoneyFormat reads the UI culture, so it is switched to tr-TR here and put back in
            // finally to leave other tests unaffected.
            Thread.CurrentThread.CurrentUICulture = tr;
            try
            {
                // "12,50 TL" parses as 12.5 under tr-TR, and "on iki" does not parse, so it
                // becomes 0; both are then written as tr-TR currency.
                Assert.Equal(12.5m.ToString("C", tr), "12,50 TL".TRMoneyFormat());
                Assert.Equal(0m.ToString("C", tr), "on iki".TRMoneyFormat());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }
    
        /// <summary>Types the file name into Mono's save dialog and closes the message boxes that follow.</summary>
        private static void Answer(string path)
        {
            // Copies OpenForms into a list first, because clicking Save or OK closes forms and
            // changes the collection during the loop.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                Button button = open.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save" || b.Text == "OK");
                if (button != null && button.Text == "Save")
                    open.Controls.OfType<ComboBox>().ElementAt(1).Text = path;
                button?.PerformClick();
            }
        }

        [Fact]
        public void ExportExcelWritesTheFormatOfTheExtensionPicked()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Ad");
            table.Rows.Add("Ali");
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName, path = null;
            using (Form form = new Form())
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                GridControl grid = new GridControl();
                form.Controls.Add(grid);
                grid.DataSource = table;
                form.Show();
                // ExportExcel opens a modal dialog whose message loop still raises this Tick every
                // 300 ms. The lambda reads path at each tick, so it types the path set for the
                // current pass.
                timer.Tick += (s, e) => Answer(path);
                timer.Start();
                var starts = new Dictionary<string, string> { { ".xls", "\xD0\xCF\x11\xE0" }, { ".xlsx", "PK" }, { ".rtf", @"{\rtf1" }, { ".pdf", "%PDF" }, { ".html", "<html>" } };
                foreach (var start in starts)
                {
                    path = Path.Combine(folder, "grid" + start.Key);
                    Helper.ExportExcel(grid);
                    // Code page 28591 maps each byte to one char, so the leading bytes of each
                    // file can be compared as a string.
                    Assert.StartsWith(start.Value, Encoding.GetEncoding(28591).GetString(File.ReadAllBytes(path)));
                }
                path = Path.Combine(folder, "grid.txt");
                Helper.ExportExcel(grid);
                // For the .txt extension, the test expects that no file is written.
                Assert.False(File.Exists(path));
            }
        }
    }
}
