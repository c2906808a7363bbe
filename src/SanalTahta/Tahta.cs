/*
 * Shows a topic's pages, or its questions while chkSoru is ticked, one numbered item at a time,
 * with freehand drawing over it. Goster loads row n from DataAccess, records it in konu or soru,
 * sets no and the picture, and wipes the drawing; the arrow buttons call it with no minus or plus
 * one. Left-button mouse moves append Segment objects that pbTahta_Paint replays on every repaint,
 * so Invalidate is how each change becomes visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SanalTahta
{
    /// <summary>
    /// The board: a topic's pages, or with the switch its questions, one at a time by number, on
    /// which the mouse draws. The pen is the board's until it closes, as every Segment holds it.
    /// </summary>
    public partial class Tahta : Form
    {
        private readonly int konuID;
        private readonly List<Segment> cizgiler = new List<Segment>();
        private readonly Pen kalem = new Pen(Color.Red, 3);
        private Point sonNokta;
        /// <summary>
        /// Number of the item on screen. Goster sets it only after a row is found, so Önceki on
        /// item 1 calls Goster(0), returns early, and item 1 stays.
        /// </summary>
        private int no;
        private Konu konu;
        private Soru soru;

        public Tahta(int konuID)
        {
            InitializeComponent();
            this.konuID = konuID;
            pbTahta.BackgroundImage = Image.FromFile(Helper.GetSoruBgLocation());
            Goster(1);
        }

        /// <summary>Shows page (or question) number n; past either end there is none, and the one shown stays.</summary>
        private void Goster(int n)
        {
            string resim;
            if (chkSoru.Checked)
            {
                DataRow row = DataAccess.GetSoru(konuID, n);
                if (row == null) return;
                soru = new Soru { SoruID = Convert.ToInt32(row["SoruID"]), KonuID = konuID, SoruNo = n, Resim = row["Soru"].ToString(), Cevap = row["Cevap"].ToString() };
                resim = Path.Combine(Helper.GetSoruPath(), soru.Resim);
            }
            else
            {
                DataRow row = DataAccess.GetKonuResim(konuID, n);
                if (row == null) return;
                konu = new Konu { KonuID = konuID, SayfaNo = n, Resim = row["Resim"].ToString() };
                resim = Path.Combine(Helper.GetKonuPath(), konu.Resim);
            }
            no = n;
            lblNo.Text = n.ToString();
            // A picture file that is missing gives a blank board instead of an exception; the file
            // name comes from the row and the folder from Helper.
            pbTahta.Image = File.Exists(resim) ? Image.FromFile(resim) : null;
            // Drawings belong to one item, so every successful move to another item wipes them.
            cizgiler.Clear();
            pbTahta.Invalidate();
        }

        private void btnOnceki_Click(object sender, EventArgs e)
        {
            Goster(no - 1);
        }

        private void btnSonraki_Click(object sender, EventArgs e)
        {
            Goster(no + 1);
        }

        private void chkSoru_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing soru first means Cevap cannot show the other mode's answer; together with
            // the blank number and image, the board stays empty if the new mode has no item 1 and
            // Goster returns early.
            soru = null;
            lblNo.Text = "";
            pbTahta.Image = null;
            // Cevap is only shown in question mode, since only there is soru filled.
            btnCevap.Visible = chkSoru.Checked;
            btnTemizle_Click(sender, e);
            Goster(1);
        }

        private void btnCevap_Click(object sender, EventArgs e)
        {
            if (soru != null)
                Helper.MyMboxInformation(soru.Cevap);
        }

        private void btnTemizle_Click(object sender, EventArgs e)
        {
            cizgiler.Clear();
            pbTahta.Invalidate();
        }

        private void pbTahta_MouseDown(object sender, MouseEventArgs e)
        {
            // Only records where a stroke starts; the first segment is added on the next move.
            sonNokta = e.Location;
        }

        private void pbTahta_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves without the left button draw nothing, so hovering leaves no trace.
            if (e.Button != MouseButtons.Left) return;
            // Each move adds a short segment from the last point, so a stroke is a chain of
            // segments, and sonNokta moves on to start the next one.
            cizgiler.Add(new Segment(kalem, sonNokta, e.Location));
            sonNokta = e.Location;
            pbTahta.Invalidate();
        }

        private void pbTahta_Paint(object sender, PaintEventArgs e)
        {
            foreach (Segment cizgi in cizgiler)
                cizgi.Draw(e.Graphics);
        }

        private void Tahta_FormClosed(object sender, FormClosedEventArgs e)
        {
            kalem.Dispose();
        }
    }
}
