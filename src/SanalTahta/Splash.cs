using System;
using System.Drawing;
using System.Windows.Forms;

namespace SanalTahta
{
    /// <summary>Shows the splash picture for a moment, then the main window until it closes.</summary>
    public partial class Splash : Form
    {
        public Splash()
        {
            InitializeComponent();
            BackgroundImage = Image.FromFile(Helper.GetSplashLocation());
            lblAppName.Text = Text = Helper.GetAppName();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            Hide();
            using (AnaSayfa anaSayfa = new AnaSayfa())
                anaSayfa.ShowDialog();
            Close();
        }
    }
}
