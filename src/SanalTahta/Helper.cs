/*
 * Provides shared application helpers: paths under the startup folder for the database, question
 * and topic folders, images and reports; settings lookups; grid printing and file export through
 * DevExpress; a Turkish currency formatter; message box wrappers; and a license check. The static
 * title field ties several of them together. GetAppName reads AppName from settings and stores it
 * there, and every message box wrapper uses title as its caption, so the caption stays null until
 * GetAppName has run.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraPrinting;
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using System.Drawing;

namespace SanalTahta
{
   public static class Helper
    {
        /// <summary>
        /// The SQLite database file name, joined with the startup folder by GetDatabase.
        /// </summary>
        public static string dbName = "HAS.db";
        public static string title;
        #region Applications
        public static string GetAppName()
        {
            return title= Properties.Settings.Default["AppName"].ToString();
        }
        /// <summary>
        /// Builds the connection string from the startup folder, giving Data Source =&lt;startup
        /// folder&gt;\HAS.db on Windows.
        /// </summary>
        internal static string GetDatabase()
        {
            return "Data Source =" + Path.Combine(Application.StartupPath, dbName);
        }

        /// <summary>
        /// Ends with a directory separator so callers can append a file name directly; GetKonuPath
        /// does the same for Konular.
        /// </summary>
        internal static string GetSoruPath()
        {
            return Path.Combine(Application.StartupPath, "Sorular") + Path.DirectorySeparatorChar;
        }
        internal static string GetKonuPath()
        {
            return Path.Combine(Application.StartupPath, "Konular") + Path.DirectorySeparatorChar;
        }

        internal static string GetSplashLocation()
        {
            return Path.Combine(Application.StartupPath, "images", "bg-splash.png");
        }

        internal static string GetStartImgLocation()
        {
            return Path.Combine(Application.StartupPath, "images", "bg-start.jpg");
        }
        internal static string GetSoruBgLocation()
        {
            return Path.Combine(Application.StartupPath, "images", "bg-soru.jpg");
        }
        /// <summary>
        /// imageName is given without an extension, and .png is appended.
        /// </summary>
        internal static string GetButtonBgLocation(string imageName)
        {
            return Path.Combine(Application.StartupPath, "images", imageName + ".png");
        }

        internal static string GetPassword()
        {
            return Properties.Settings.Default["Password"].ToString();
        }
        #endregion
        #region Raporlar
        /// <summary>
        /// Builds a print preview for a grid. The link renders the grid on Legal paper with margins
        /// of 20 left and right, 40 top and 50 bottom in hundredths of an inch, then opens the
        /// ribbon preview in the grid's look and feel.
        /// </summary>
        public static void Print(GridControl gridControl, string title, bool isLandscape)
        {
            PrintableComponentLink link = new PrintableComponentLink();
            PrintingSystem system = new PrintingSystem();
            system.Links.AddRange(new object[] { link });
           
            link.Component = gridControl;
            link.Landscape = isLandscape;
            link.PaperKind = PaperKind.Legal;            
            link.Margins= new Margins(20, 20, 40, 50);           

            DevExpress.XtraPrinting.PageHeaderFooter phf = link.PageHeaderFooter as DevExpress.XtraPrinting.PageHeaderFooter;
            phf.Header.Font = new Font("Arial", 14, FontStyle.Bold);   
            // The three strings fill the left, center and right header areas, so the title sits in
            // the center.
            phf.Header.Content.AddRange(new string[] { "", title + " ", "" });
            // Captured once, so every page footer shows the time the preview was built, formatted
            // in the current culture.
            string dt = DateTime.Now.ToString();
            // The placeholder is filled on each page with its own number and the final page total.
            phf.Footer.Content.AddRange(new string[] {dt, " | www.board-vendor.example", "[Page # of Pages #]" });
           
            // Built after the header and footer are added, so they appear in the preview.
            link.CreateDocument();
            // Scales the printout so the grid fits one page wide.
            system.Document.AutoFitToPagesWidth = 1;
            link.ShowRibbonPreview(gridControl.LookAndFeel);
        }     
      
        /// <summary>
        /// Asks for a target file, exports the grid in the format chosen by the file's extension,
        /// then opens the result with the program associated with that type.
        /// </summary>
        public static void ExportExcel(GridControl gridControl)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.Filter = "Excel (2003)(.xls)|*.xls|Excel (2010) (.xlsx)|*.xlsx |RichText File (.rtf)|*.rtf |Pdf File (.pdf)|*.pdf |Html File (.html)|*.html";

                // Cancel leaves without exporting or showing a message.
                if (sfd.ShowDialog() == DialogResult.Cancel) return;

                string path = sfd.FileName;
                FileInfo fileInfo = new FileInfo(path);
                bool exported = true;
                // The extension match ignores case. An extension that matches no case writes
                // nothing and is reported as not saved.
                switch (fileInfo.Extension.ToLowerInvariant())
                {
                    case ".xls":
                        {
                            gridControl.ExportToXls(path);
                            break;
                        }
                    case ".xlsx":
                        {
                            gridControl.ExportToXlsx(path);
                            break;
                        }
                    case ".rtf":
                        {
                            gridControl.ExportToRtf(path);
                            break;
                        }
                    case ".pdf":
                        {
                            gridControl.ExportToPdf(path);
                            break;
                        }
                    case ".html":
                        {
                            gridControl.ExportToHtml(path);
                            break;
                        }
                    case ".mht":
                        {
                            gridControl.ExportToMht(path);
                            break;
                        }
                    default:
                        {
                            exported = false;
                            break;
                        }
                }
                // Opening is tried only after a recognised extension and when the file exists. A
                // failure to open is reported separately from a failure to save.
                if (exported && File.Exists(path))
                    try
                    {
                        Process.Start(path);
                    }
                    catch
                    {
                        string msg = "The file could not be opened." + Environment.NewLine + Environment.NewLine + "Path: " + path;
                        MessageBox.Show(msg, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                else
                {
                    string msg = "The file could not be saved." + Environment.NewLine + Environment.NewLine + "Path: " + path;
                    MessageBox.Show(msg, "Hata!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// reportName is given without an extension. Report layouts are looked up in AllReports as
        /// .repx files.
        /// </summary>
        public static string GetReportPath(string reportName)
        {
            return Path.Combine(Application.StartupPath, "AllReports", reportName + ".repx");
        }

        #endregion

        /// <summary>
        /// An extension method on any object. It strips TL and ₺, parses the rest as currency in
        /// the current UI culture, and formats the result with the tr-TR currency format. If
        /// parsing fails, sonuc stays 0 and a zero amount is returned; a null argument throws at
        /// ToString.
        /// </summary>
        public static string TRMoneyFormat(this object a)
        {
            decimal sonuc;
            decimal.TryParse(a.ToString().Replace("TL", "").Replace("₺", ""), NumberStyles.Currency, CultureInfo.CurrentUICulture.NumberFormat, out sonuc);
            return String.Format(CultureInfo.CreateSpecificCulture("tr-TR"), "{0:C}", sonuc);
        }
        /// <summary>
        /// Shows a Yes/No question box; compare the result with DialogResult.Yes.
        /// </summary>
        public static DialogResult MyMboxConfirm(string message = "İşlemi Onaylıyor Musunuz?")
        {
            return MyMboxQuestions(message);
        }


        /// <summary>
        /// The information, warning and error boxes below share the caption held in title and
        /// differ only in icon.
        /// </summary>
        public static DialogResult MyMboxInformation(string message = "İşlem Başarılı")
        {
            return XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult MyMboxWarning(string message)
        {
            return XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult MyMboxError(string message = "Hata Oluştu")
        {
            return XtraMessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static DialogResult MyMboxQuestions(string message)
        {
            return XtraMessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
           
        }

        /// <summary>
        /// Checks a license in one of two ways. A non-empty s1 is decoded, decrypted and read as a
        /// date, and is accepted while that date is still ahead of now; a date one day ahead gives
        /// TotalDays of about 1 and returns true, and s is not consulted. Otherwise an empty s
        /// returns false, and a non-empty s is decoded the same way and sent to ControlLicense,
        /// whose answer is returned.
        /// </summary>
        public static bool KeyHashAlgorithm(string s, string s1)
        {
            if (!string.IsNullOrEmpty(s1))
            {
                //Demo versiyon tarih kontrolü
                return (Utility.ToDateTime(Valriza.AesDecrypt(Valriza.ValrizaDecode(s1, 8))) - DateTime.Now).TotalDays > 0;
            }
            else
            {
                if (string.IsNullOrEmpty(s)) return false;
                var client = new LicenseServices.LicenseSoapClient();
                return client.ControlLicense(Valriza.AesDecrypt(Valriza.ValrizaDecode(s, 8)));
            }
        }
       
    }


}
