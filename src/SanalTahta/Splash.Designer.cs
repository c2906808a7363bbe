using System.Drawing;
using System.Windows.Forms;

namespace SanalTahta
{
    partial class Splash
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
            this.components = new System.ComponentModel.Container();
            this.lblAppName = new Label();
            this.timer = new Timer(this.components);
            this.SuspendLayout();
            this.lblAppName.BackColor = Color.Transparent;
            this.lblAppName.Dock = DockStyle.Bottom;
            this.lblAppName.Font = new Font("Arial", 24F, FontStyle.Bold);
            this.lblAppName.Name = "lblAppName";
            this.lblAppName.Size = new Size(600, 60);
            this.lblAppName.TextAlign = ContentAlignment.MiddleCenter;
            this.timer.Enabled = true;
            this.timer.Interval = 2000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(600, 350);
            this.Controls.Add(this.lblAppName);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Splash";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }

        private Label lblAppName;
        private Timer timer;
    }
}
