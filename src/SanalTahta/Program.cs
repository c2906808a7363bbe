/*
 * Starts the Windows Forms application and picks the first form from the stored license key: the
 * key entry form when none is stored or validation fails, otherwise the splash form.
 */
using System;
using System.Windows.Forms;

namespace SanalTahta
{
    static class Program
    {
        /// <summary>
        /// Uygulamanın ana girdi noktası.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string Lisanskey = Utility.LisansKey;
            string date = Utility.CreatedDate;
            // Helper.KeyHashAlgorithm checks the key against the created date only when
            // Utility.IsInternet is true; when there is no connection, Splash opens without any
            // check.
            if (String.IsNullOrEmpty(Lisanskey))
            {
                Application.Run(new LisansKey());
            }
             else if (Utility.IsInternet())
            {
                if (Helper.KeyHashAlgorithm(Lisanskey,date))
                    Application.Run(new Splash());
                else
                {
                    Helper.MyMboxWarning("Lisans Süresi Dolmuştur.\n Lütfen Lisansınızı yenileyiniz");
                    Application.Run(new LisansKey());
                }
                    
            }
            else
                Application.Run(new Splash());
        }
    }
}
