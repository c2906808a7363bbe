using System;
using System.Windows.Forms;

namespace SanalTahta
{
    /// <summary>
    /// Asks for the licence key when none is stored or the stored one has expired. A key that
    /// Helper.KeyHashAlgorithm accepts is stored and the program goes on to Splash.
    /// </summary>
    public partial class LisansKey : Form
    {
        public LisansKey()
        {
            InitializeComponent();
            MyControls.SetForm(this);
            MyControls.SetSimpleButton(btnSave);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string key = txtLisansKey.Text.Trim();
            if (String.IsNullOrEmpty(key))
            {
                Helper.MyMboxWarning("Lütfen lisans anahtarınızı giriniz.");
                return;
            }
            bool gecerli;
            try
            {
                gecerli = Helper.KeyHashAlgorithm(key, "");
            }
            catch (Exception)
            {
                gecerli = false;
            }
            if (!gecerli)
            {
                Helper.MyMboxError("Lisans anahtarı geçersiz.");
                return;
            }
            Properties.Settings.Default.LisansKey = key;
            Properties.Settings.Default.Save();
            Hide();
            using (Splash splash = new Splash())
                splash.ShowDialog();
            Close();
        }
    }
}
