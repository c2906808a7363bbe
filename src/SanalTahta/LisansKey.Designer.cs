using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace SanalTahta
{
    partial class LisansKey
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
            this.lblLisansKey = new Label();
            this.txtLisansKey = new TextEdit();
            this.btnSave = new SimpleButton();
            this.SuspendLayout();
            this.lblLisansKey.AutoSize = true;
            this.lblLisansKey.Location = new Point(20, 20);
            this.lblLisansKey.Name = "lblLisansKey";
            this.lblLisansKey.Text = "Lisans Anahtarı";
            this.txtLisansKey.Location = new Point(20, 45);
            this.txtLisansKey.Name = "txtLisansKey";
            this.txtLisansKey.Size = new Size(380, 24);
            this.txtLisansKey.TabIndex = 0;
            this.btnSave.Location = new Point(300, 85);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Kaydet";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.ClientSize = new Size(420, 140);
            this.Controls.Add(this.lblLisansKey);
            this.Controls.Add(this.txtLisansKey);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "LisansKey";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Lisans";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Label lblLisansKey;
        private TextEdit txtLisansKey;
        private SimpleButton btnSave;
    }
}
