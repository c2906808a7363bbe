using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SanalTahta
{
    partial class Tahta
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pbTahta = new PictureBox();
            this.pnlAlt = new Panel();
            this.btnOnceki = new SimpleButton();
            this.lblNo = new Label();
            this.btnSonraki = new SimpleButton();
            this.chkSoru = new CheckBox();
            this.btnCevap = new SimpleButton();
            this.btnTemizle = new SimpleButton();
            this.pnlAlt.SuspendLayout();
            this.SuspendLayout();
            this.pbTahta.BackgroundImageLayout = ImageLayout.Stretch;
            this.pbTahta.Dock = DockStyle.Fill;
            this.pbTahta.Name = "pbTahta";
            this.pbTahta.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbTahta.Paint += new PaintEventHandler(this.pbTahta_Paint);
            this.pbTahta.MouseDown += new MouseEventHandler(this.pbTahta_MouseDown);
            this.pbTahta.MouseMove += new MouseEventHandler(this.pbTahta_MouseMove);
            this.pnlAlt.Controls.Add(this.btnOnceki);
            this.pnlAlt.Controls.Add(this.lblNo);
            this.pnlAlt.Controls.Add(this.btnSonraki);
            this.pnlAlt.Controls.Add(this.chkSoru);
            this.pnlAlt.Controls.Add(this.btnCevap);
            this.pnlAlt.Controls.Add(this.btnTemizle);
            this.pnlAlt.Dock = DockStyle.Bottom;
            this.pnlAlt.Name = "pnlAlt";
            this.pnlAlt.Size = new Size(1000, 56);
            this.btnOnceki.Location = new Point(10, 8);
            this.btnOnceki.Name = "btnOnceki";
            this.btnOnceki.Size = new Size(110, 40);
            this.btnOnceki.Text = "◀ Önceki";
            this.btnOnceki.Click += new System.EventHandler(this.btnOnceki_Click);
            this.lblNo.Font = new Font("Arial", 14F, FontStyle.Bold);
            this.lblNo.Location = new Point(125, 8);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new Size(60, 40);
            this.lblNo.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSonraki.Location = new Point(190, 8);
            this.btnSonraki.Name = "btnSonraki";
            this.btnSonraki.Size = new Size(110, 40);
            this.btnSonraki.Text = "Sonraki ▶";
            this.btnSonraki.Click += new System.EventHandler(this.btnSonraki_Click);
            this.chkSoru.Location = new Point(330, 16);
            this.chkSoru.Name = "chkSoru";
            this.chkSoru.Size = new Size(90, 24);
            this.chkSoru.Text = "Sorular";
            this.chkSoru.CheckedChanged += new System.EventHandler(this.chkSoru_CheckedChanged);
            this.btnCevap.Location = new Point(430, 8);
            this.btnCevap.Name = "btnCevap";
            this.btnCevap.Size = new Size(110, 40);
            this.btnCevap.Text = "Cevap";
            this.btnCevap.Visible = false;
            this.btnCevap.Click += new System.EventHandler(this.btnCevap_Click);
            this.btnTemizle.Location = new Point(550, 8);
            this.btnTemizle.Name = "btnTemizle";
            this.btnTemizle.Size = new Size(110, 40);
            this.btnTemizle.Text = "Temizle";
            this.btnTemizle.Click += new System.EventHandler(this.btnTemizle_Click);
            this.ClientSize = new Size(1000, 700);
            this.Controls.Add(this.pbTahta);
            this.Controls.Add(this.pnlAlt);
            this.Name = "Tahta";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Tahta";
            this.FormClosed += new FormClosedEventHandler(this.Tahta_FormClosed);
            this.pnlAlt.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private PictureBox pbTahta;
        private Panel pnlAlt;
        private SimpleButton btnOnceki;
        private Label lblNo;
        private SimpleButton btnSonraki;
        private CheckBox chkSoru;
        private SimpleButton btnCevap;
        private SimpleButton btnTemizle;
    }
}
