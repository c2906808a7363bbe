using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SanalTahta
{
    partial class AnaSayfa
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
            this.flpSinif = new FlowLayoutPanel();
            this.flpKonu = new FlowLayoutPanel();
            this.btnYonetim = new SimpleButton();
            this.SuspendLayout();
            this.flpSinif.BackColor = Color.Transparent;
            this.flpSinif.Dock = DockStyle.Top;
            this.flpSinif.Name = "flpSinif";
            this.flpSinif.Padding = new Padding(10);
            this.flpSinif.Size = new Size(1000, 90);
            this.flpKonu.BackColor = Color.Transparent;
            this.flpKonu.Dock = DockStyle.Top;
            this.flpKonu.Name = "flpKonu";
            this.flpKonu.Padding = new Padding(10);
            this.flpKonu.Size = new Size(1000, 90);
            this.btnYonetim.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnYonetim.Location = new Point(870, 600);
            this.btnYonetim.Name = "btnYonetim";
            this.btnYonetim.Size = new Size(110, 40);
            this.btnYonetim.Text = "Yönetim";
            this.btnYonetim.Click += new System.EventHandler(this.btnYonetim_Click);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(1000, 660);
            this.Controls.Add(this.flpKonu);
            this.Controls.Add(this.flpSinif);
            this.Controls.Add(this.btnYonetim);
            this.Name = "AnaSayfa";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private FlowLayoutPanel flpSinif;
        private FlowLayoutPanel flpKonu;
        private SimpleButton btnYonetim;
    }
}
