/*
 * Maintains the lesson data behind the board. Lookups pick a grade and a topic, while text boxes
 * and dialogs supply names, a PDF path, pictures and answers, and each button hands them to
 * DataAccess. Every save or delete ends in Sonuc, which reports the outcome and, on success, calls
 * Listele to reload all lookups and both grids. Picking a topic in lkpKonu fills in its name,
 * grade and PDF and relists its pages and questions. Pictures are copied into the topic or
 * question folder under a new name, and only that name is saved, which Tahta later joins to the
 * same folder.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;

namespace SanalTahta
{
    /// <summary>
    /// Management of grades, topics, and the pages and questions of the topic picked (all topics'
    /// while none is picked).
    /// </summary>
    public partial class Yonetim : Form
    {
        public Yonetim()
        {
            InitializeComponent();
            MyControls.SetForm(this);
            MyControls.SetGridControl(gridSayfa);
            MyControls.SetGridControl(gridSoru);
            foreach (SimpleButton sb in new[] { btnSaveSinif, btnSaveKonu, btnClear, btnQuery, btnPrint })
                MyControls.SetSimpleButton(sb);
            foreach (LookUpEdit lookUpEdit in new[] { lkpSinif, lkpKonu, lkpKonuSinif })
                lookUpEdit.Popup += MyControls.lookUpEdit_Popup;
            Listele();
        }

        private static int SeciliID(LookUpEdit lookUpEdit)
        {
            // 0 stands for nothing picked. Callers test for it before deleting or adding pages and
            // questions, and SinifEkle and KonuEkle receive it as the ID when no existing row is
            // picked.
            return lookUpEdit.EditValue == null ? 0 : Convert.ToInt32(lookUpEdit.EditValue);
        }

        private GridControl AktifGrid
        {
            // Print and export act on the tab showing; any tab other than tabSoru counts as the
            // pages grid.
            get { return tabControl.SelectedTab == tabSoru ? gridSoru : gridSayfa; }
        }

        private void Listele()
        {
            // The lookups are reloaded before the grids, which read their topic from lkpKonu.
            DataAccess.FillLookUpSinif(lkpSinif);
            DataAccess.FillLookUpSinif(lkpKonuSinif);
            DataAccess.FillLookUpKonu(lkpKonu);
            SayfaSoruListele();
        }

        private void SayfaSoruListele()
        {
            gridSayfa.DataSource = DataAccess.GetKonuResim(SeciliID(lkpKonu));
            gridSoru.DataSource = DataAccess.GetSoru(SeciliID(lkpKonu));
        }

        /// <summary>
        /// Common end of every save and delete: an error box on false, otherwise a success box and
        /// a full reload so lookups and grids show the change.
        /// </summary>
        private void Sonuc(bool basarili)
        {
            if (!basarili)
            {
                Helper.MyMboxError();
                return;
            }
            Helper.MyMboxInformation();
            Listele();
        }

        private void Sil(int id, Func<int, bool> sil)
        {
            // An id of 0 means nothing selected, for lookups and focused grid rows alike, so it
            // warns instead of asking; the delete runs only after Yes.
            if (id == 0)
                Helper.MyMboxWarning("Silinecek kaydı seçiniz.");
            else if (Helper.MyMboxConfirm() == DialogResult.Yes)
                Sonuc(sil(id));
        }

        /// <summary>Copies a picture the user picks into the folder; its new file name, or null.</summary>
        private static string ResimKopyala(string klasor)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = "Resim|*.png;*.jpg;*.jpeg;*.bmp;*.gif" })
            {
                if (ofd.ShowDialog() != DialogResult.OK) return null;
                // Creates the folder when it is missing and does nothing when it exists, so the
                // first picture can be copied into a new folder.
                Directory.CreateDirectory(klasor);
                // A new GUID in "N" form (32 hex digits) keeps the user's extension but not the
                // name: two files both called 1.png get different names, so File.Copy, which
                // throws on an existing target, does not meet one.
                string ad = Guid.NewGuid().ToString("N") + Path.GetExtension(ofd.FileName);
                File.Copy(ofd.FileName, Path.Combine(klasor, ad));
                // Only the bare name is returned for saving; Tahta combines it with GetKonuPath or
                // GetSoruPath when showing it.
                return ad;
            }
        }

        private void lkpSinif_EditValueChanged(object sender, EventArgs e)
        {
            // Picking a grade copies its shown text into the name box for editing; with nothing
            // picked the box is emptied.
            txtSinifAd.Text = SeciliID(lkpSinif) == 0 ? "" : lkpSinif.Text;
        }

        private void lkpKonu_EditValueChanged(object sender, EventArgs e)
        {
            int konuID = SeciliID(lkpKonu);
            // The topic's name and grade are read from the lookup's own DataTable, through its
            // Konu and SinifID columns, instead of a new query. With nothing picked konuID is 0,
            // and when no row has that ID the fields are cleared.
            DataRow row = ((DataTable)lkpKonu.Properties.DataSource).Select("KonuID = " + konuID).FirstOrDefault();
            txtKonuAd.Text = row == null ? "" : row["Konu"].ToString();
            lkpKonuSinif.EditValue = row == null ? null : row["SinifID"];
            // Convert.ToString turns a null or DBNull result into "", which btnPdfAc_Click relies
            // on when it tests for a missing PDF.
            txtPdf.Text = Convert.ToString(DataAccess.GetKonuPDF(konuID));
            SayfaSoruListele();
        }

        private void btnSaveSinif_Click(object sender, EventArgs e)
        {
            // Checks only for a blank name; the trimmed name is saved under the picked grade's ID,
            // or 0 when none is picked.
            if (String.IsNullOrWhiteSpace(txtSinifAd.Text))
                Helper.MyMboxWarning("Sınıf adını giriniz.");
            else
                Sonuc(DataAccess.SinifEkle(SeciliID(lkpSinif), txtSinifAd.Text.Trim()));
        }

        private void btnSinifSil_Click(object sender, EventArgs e)
        {
            Sil(SeciliID(lkpSinif), DataAccess.SinifSil);
        }

        private void btnSaveKonu_Click(object sender, EventArgs e)
        {
            // Checks the name first, then the grade. The topic's own ID, or 0, goes first to
            // KonuEkle, and the PDF path is saved exactly as the box shows it.
            if (String.IsNullOrWhiteSpace(txtKonuAd.Text))
                Helper.MyMboxWarning("Konu adını giriniz.");
            else if (SeciliID(lkpKonuSinif) == 0)
                Helper.MyMboxWarning("Konunun sınıfını seçiniz.");
            else
                Sonuc(DataAccess.KonuEkle(SeciliID(lkpKonu), SeciliID(lkpKonuSinif), txtKonuAd.Text.Trim(), txtPdf.Text));
        }

        private void btnKonuSil_Click(object sender, EventArgs e)
        {
            Sil(SeciliID(lkpKonu), DataAccess.KonuSil);
        }

        private void btnPdfSec_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog { Filter = "PDF|*.pdf" })
                if (ofd.ShowDialog() == DialogResult.OK)
                    txtPdf.Text = ofd.FileName;
        }

        private void btnPdfAc_Click(object sender, EventArgs e)
        {
            // The path is read again from the database rather than from the box, so a choice not
            // yet saved is not what opens.
            string pdf = Convert.ToString(DataAccess.GetKonuPDF(SeciliID(lkpKonu)));
            if (pdf == "")
            {
                Helper.MyMboxWarning("Bu konunun PDF dosyası yok.");
                return;
            }
            try
            {
                // Process.Start hands the file to the program the system uses for PDFs; a missing
                // file or no such program ends in the catch with an error box.
                Process.Start(pdf);
            }
            catch (Exception)
            {
                Helper.MyMboxError("PDF dosyası açılamadı.");
            }
        }

        private void btnSayfaEkle_Click(object sender, EventArgs e)
        {
            int konuID = SeciliID(lkpKonu);
            // A page needs a topic to belong to; the picture dialog is not even shown without one.
            if (konuID == 0)
            {
                Helper.MyMboxWarning("Önce konu seçiniz.");
                return;
            }
            // The picture is copied before the row is added; cancelling the dialog returns null,
            // and then nothing is saved.
            string resim = ResimKopyala(Helper.GetKonuPath());
            if (resim != null)
                Sonuc(DataAccess.KonuResimEkle(konuID, (int)DataAccess.GetSayfaNo(konuID), resim));
        }

        private void btnSayfaSil_Click(object sender, EventArgs e)
        {
            DataRow row = gridViewSayfa.GetFocusedDataRow();
            // The focused grid row decides what is deleted; with no focused row the id is 0, and
            // Sil only warns.
            Sil(row == null ? 0 : Convert.ToInt32(row["KonuResimID"]), DataAccess.KonuResimSil);
        }

        private void btnSoruEkle_Click(object sender, EventArgs e)
        {
            int konuID = SeciliID(lkpKonu);
            if (konuID == 0)
                Helper.MyMboxWarning("Önce konu seçiniz.");
            else if (String.IsNullOrWhiteSpace(txtCevap.Text))
                Helper.MyMboxWarning("Sorunun cevabını giriniz.");
            else
            {
                string resim = ResimKopyala(Helper.GetSoruPath());
                if (resim != null)
                    Sonuc(DataAccess.SoruEkle(konuID, (int)DataAccess.GetSoruNo(konuID), resim, txtCevap.Text.Trim()));
            }
        }

        private void btnSoruSil_Click(object sender, EventArgs e)
        {
            DataRow row = gridViewSoru.GetFocusedDataRow();
            Sil(row == null ? 0 : Convert.ToInt32(row["SoruID"]), DataAccess.SoruSil);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            // The chained assignment clears all three lookups; the answer box is cleared on its
            // own line because it is not a lookup.
            lkpSinif.EditValue = lkpKonu.EditValue = lkpKonuSinif.EditValue = null;
            txtCevap.Text = "";
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            Listele();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // The caption of the selected tab becomes the print title.
            Helper.Print(AktifGrid, tabControl.SelectedTab.Text, false);
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            Helper.ExportExcel(AktifGrid);
        }

        private void Yonetim_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both grid layouts are saved as the form closes, whichever tab is showing.
            MyControls.SaveGridLayout(gridViewSayfa);
            MyControls.SaveGridLayout(gridViewSoru);
        }
    }
}
