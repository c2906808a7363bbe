/*
 * Builds the start window from the database. SiniflariGoster puts one button per grade row in the
 * top panel, each carrying its SinifID in Tag. Clicking a grade refills the lower panel with that
 * grade's topics, each carrying its KonuID. Clicking a topic opens Tahta modally for that ID. The
 * management dialog is modal too, and the grade list is rebuilt after it closes, since it may have
 * added or removed rows.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SanalTahta
{
    /// <summary>
    /// The main window: a button for each grade, a button for each topic of the grade picked, and
    /// a topic's button opens the board on its first page.
    /// </summary>
    public partial class AnaSayfa : Form
    {
        public AnaSayfa()
        {
            InitializeComponent();
            BackgroundImage = Image.FromFile(Helper.GetStartImgLocation());
            Text = Helper.title;
            SiniflariGoster();
        }

        private void SiniflariGoster()
        {
            flpSinif.Controls.Clear();
            // The topic panel is emptied as well, because its buttons belong to a grade whose
            // button is being rebuilt.
            flpKonu.Controls.Clear();
            foreach (DataRow row in DataAccess.GetSinif().Rows)
                flpSinif.Controls.Add(Dugme(row["Ad"], row["SinifID"], btnSinif_Click));
        }

        private static SimpleButton Dugme(object ad, object id, EventHandler click)
        {
            // Tag holds the ID as a boxed int, which both click handlers unbox with a direct (int)
            // cast, so anything else stored there would throw on click.
            SimpleButton sb = new SimpleButton { Text = ad.ToString(), Tag = Convert.ToInt32(id) };
            sb.Click += click;
            return MyControls.SetDynamicSimpleButton(sb);
        }

        private void btnSinif_Click(object sender, EventArgs e)
        {
            flpKonu.Controls.Clear();
            foreach (DataRow row in DataAccess.GetKonu((int)((Control)sender).Tag).Rows)
                flpKonu.Controls.Add(Dugme(row["Ad"], row["KonuID"], btnKonu_Click));
        }

        private void btnKonu_Click(object sender, EventArgs e)
        {
            using (Tahta tahta = new Tahta((int)((Control)sender).Tag))
                tahta.ShowDialog();
        }

        private void btnYonetim_Click(object sender, EventArgs e)
        {
            using (Yonetim yonetim = new Yonetim())
                yonetim.ShowDialog();
            SiniflariGoster();
        }
    }
}
