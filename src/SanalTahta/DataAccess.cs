/*
 * Reads and writes the SQLite tables Sinif, Konu, KonuResim and Soru, and binds class and topic
 * lists to DevExpress lookup editors. Every query method opens its own HASLibraryLite inside a
 * using block, adds named SQLiteParameter values to its DataCommand, then passes the SQL text to
 * RunCommand, GetDataTable or GetExecuteScalar, so no command state carries over between calls.
 * Deletes work from the child rows upward: questions before topics, and topics before classes. The
 * next-number helpers read max(...) and add one, so new pages and questions continue a topic's
 * sequence.
 */
using DevExpress.XtraEditors;
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.Printing;
using DevExpress.XtraPrinting;

namespace SanalTahta
{
    public class DataAccess
    {
        #region LookUpEditFill

        /// <summary>
        /// Resets a lookup editor before it is rebound. It blanks the placeholder text and assigns
        /// an empty close-up shortcut, and the final Clear leaves the column collection empty, so
        /// the Fill methods below add their columns onto nothing left from an earlier binding.
        /// </summary>
        private static void ClearLookUpEditsColumns(LookUpEdit lookUpEdit)
        {
            lookUpEdit.Properties.NullText = "";
            lookUpEdit.Properties.CloseUpKey = KeyShortcut.Empty;
            for (int i = 0; i < lookUpEdit.Properties.Columns.Count; i++)
            {
                lookUpEdit.Properties.Columns.RemoveAt(i);
            }
            lookUpEdit.Properties.Columns.Clear();
        }

        /// <summary>
        /// Binds the editor to the joined topic table from GetKonu(). The popup lists class and
        /// topic name, the edit box shows the Konu column and EditValue holds KonuID. These names
        /// must match the aliases in that query.
        /// </summary>
        public static LookUpEdit FillLookUpKonu(LookUpEdit lookUpEdit)
        {
            ClearLookUpEditsColumns(lookUpEdit);
            lookUpEdit.Properties.DataSource = GetKonu();
            lookUpEdit.Properties.DisplayMember = "Konu";
            lookUpEdit.Properties.ValueMember = "KonuID";
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Sinif"));
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Konu"));
            // Set last because ClearLookUpEditsColumns blanked it. It is shown while nothing is
            // selected.
            lookUpEdit.Properties.NullText = "Konu ara...";
            return lookUpEdit;
        }
        /// <summary>
        /// Uses the same pattern for classes. It relies on the Sinif table having Ad and SinifID
        /// columns, because GetSinif selects every column.
        /// </summary>
        public static LookUpEdit FillLookUpSinif(LookUpEdit lookUpEdit)
        {
            ClearLookUpEditsColumns(lookUpEdit);
            lookUpEdit.Properties.DataSource = GetSinif();
            lookUpEdit.Properties.DisplayMember = "Ad";
            lookUpEdit.Properties.ValueMember = "SinifID";
            lookUpEdit.Properties.Columns.Add(new LookUpColumnInfo("Ad"));
            lookUpEdit.Properties.NullText = "Sınıf ara...";          
            return lookUpEdit;
        }
        #endregion
        /// <summary>
        /// Deletes a class and everything under it. The order matters: the question delete finds
        /// its rows through a subquery on Konu, so the topics must still exist when it runs;
        /// deleting topics first would leave their questions behind. The returned value reflects
        /// only the final delete of the Sinif row.
        /// </summary>
        internal static bool SinifSil(int sinifID)
        {
            SinifaAitSorulariSil(sinifID);
            SinifaAitKonulariSil(sinifID);

            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "delete from Sinif where SinifID=@SinifID";
                SQLiteParameter[] parameters = { new SQLiteParameter("SinifID", sinifID) };
                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.RunCommand(query);
            }
        }

        /// <summary>
        /// Removes the questions whose topic belongs to the class, matched through the Konu table.
        /// </summary>
        private static bool SinifaAitSorulariSil(int sinifID)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "delete from Soru where KonuID in(Select KonuID from Konu where SinifID=@SinifID)";
                SQLiteParameter[] parameters = { new SQLiteParameter("SinifID", sinifID) };
                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.RunCommand(query);
            }
        }
        private static bool SinifaAitKonulariSil(int sinifID)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "delete from Konu where SinifID=@SinifID";
                SQLiteParameter[] parameters = { new SQLiteParameter("SinifID", sinifID) };
                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.RunCommand(query);
            }
        }

        internal static bool SinifEkle(int sinifID, string text)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = @"insert into Sinif(Ad) values(@Ad)";
                if (sinifID > 0) query = @"update Sinif set Ad=@Ad where SinifID=@SinifID";

                SQLiteParameter[] parameters = {
                                  new SQLiteParameter("SinifID",sinifID),
                                  new SQLiteParameter("Ad",text)              
                              };

                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.RunCommand(query);
            }
        }
        /// <summary>
        /// Returns every class row unfiltered. FillLookUpSinif binds this table directly.
        /// </summary>
        internal static DataTable GetSinif()
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "Select * from Sinif";
                return hs.GetDataTable(query);
            }
        }

        #region Konu
        /// <summary>
        /// Removes the topic's questions first, then the topic row. The result reflects only the
        /// topic delete.
        /// </summary>
        internal static bool KonuSil(int konuID)
        {
            KonuyaAitSorulariSil(konuID);
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "delete from Konu where KonuID=@KonuID";
                SQLiteParameter[] parameters = { new SQLiteParameter("KonuID", konuID) };
                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.RunCommand(query);
            }
        }

        private static bool KonuyaAitSorulariSil(int konuID)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "delete from Soru where KonuID=@KonuID";
                SQLiteParameter[] parameters = { new SQLiteParameter("KonuID", konuID) };
                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.RunCommand(query);
            }
        }

        /// <summary>
        /// Returns the topic list with its class name, aliased to Konu, KonuID, Sinif and SinifID
        /// for FillLookUpKonu. The inner join drops any topic whose SinifID has no matching Sinif
        /// row.
        /// </summary>
        public static DataTable GetKonu()
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = @"Select k.Ad as Konu,k.KonuID, s.Ad as Sinif, s.SinifID from Konu as k inner join Sinif as s on k.SinifID=s.SinifID";
                return hs.GetDataTable(query);
            }
        }

        /// <summary>
        /// Returns the topics of one class with all Konu columns, unjoined.
        /// </summary>
        public static DataTable GetKonu(int sinifID)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "Select * from Konu WHERE SinifID=@SinifID";
                SQLiteParameter[] parameters = { new SQLiteParameter("SinifID", sinifID) };

                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.GetDataTable(query);
            }
        }

        /// <summary>
        /// Returns the PDF column of a single topic as an untyped object, taken straight from
        /// GetExecuteScalar.
        /// </summary>
        internal static object GetKonuPDF(int konuID)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "Select PDF from Konu WHERE KonuID=@KonuID";
                SQLiteParameter[] parameters = {
                                  new SQLiteParameter("KonuID",konuID)
                              };

                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.GetExecuteScalar(query);
            }
        }

        /// <summary>
        /// Inserts when konuID is 0 or below, otherwise updates. The update changes only Ad and
        /// SinifID, so pdfYolu is stored only when a topic is first created and is not used for an
        /// existing topic.
        /// </summary>
        internal static bool KonuEkle(int konuID, int sinifid, string text, string pdfYolu)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = @"insert into Konu(SinifID,Ad,Pdf) values(@SinifID,@Ad,@Pdf)";
                if (konuID > 0) query = @"update Konu set Ad=@Ad,SinifID=@SinifID where KonuID=@KonuID";


                SQLiteParameter[] parameters = {
                                  new SQLiteParameter("KonuID",konuID),
                                  new SQLiteParameter("SinifID",sinifid),
                                  new SQLiteParameter("Ad",text),
                                  new SQLiteParameter("Pdf",pdfYolu)
                              };

                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.RunCommand(query);
            }
        }
        #endregion
        #region KonuResim

        public static DataTable GetKonuResim(int konuID = 0)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = @"Select kr.*,k.Ad as Konu from KonuResim as kr inner join Konu as k on kr.KonuID=k.KonuID 
                                WHERE (@konuID=0 OR k.KonuID=@konuID) ORDER BY k.Ad, kr.SayfaNo asc";
                SQLiteParameter[] parameters = { new SQLiteParameter("konuID", konuID) };

                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.GetDataTable(query);
            }
        }

        /// <summary>
        /// Inserts the page exactly as given. Pair it with GetSayfaNo to continue a topic's
        /// numbering.
        /// </summary>
        internal static bool KonuResimEkle(int konuID, int sayfaNo, string resim)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = @"insert into KonuResim(KonuID,SayfaNo,Resim) values(@KonuID,@SayfaNo,@Resim)";
                SQLiteParameter[] parameters = {
                                  new SQLiteParameter("KonuID",konuID),
                                  new SQLiteParameter("SayfaNo",sayfaNo),
                                  new SQLiteParameter("Resim",resim)              
                              };

                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.RunCommand(query);
            }
        }

        /// <summary>
        /// Deletes a single page by its own id. The other pages keep their SayfaNo values, so the
        /// numbering can have gaps afterwards.
        /// </summary>
        internal static bool KonuResimSil(int konuResimID)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "delete from KonuResim where KonuResimID=@KonuResimID";
                SQLiteParameter[] parameters = { new SQLiteParameter("KonuResimID", konuResimID) };
                hs.DataCommand.Parameters.AddRange(parameters);

                return hs.RunCommand(query);
            }
        }

        /// <summary>
        /// Gives the next page number for a topic: the highest SayfaNo plus one, boxed as object.
        /// With pages 1, 2 and 3 stored, the max is 3 and 4 is returned. If GetDataTable returns
        /// null, 1 is returned.
        /// </summary>
        internal static object GetSayfaNo(int konuID)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "Select max(SayfaNo) from KonuResim WHERE KonuID=@KonuID";
                SQLiteParameter[] parameters = { new SQLiteParameter("KonuID", konuID) };

                hs.DataCommand.Parameters.AddRange(parameters);

                DataTable dt = hs.GetDataTable(query);

                if (dt != null)
                    return Utility.ToInt32(dt.Rows[0][0]) + 1;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Looks a page up by topic and page number.
        /// </summary>
        internal static DataRow GetKonuResim(int konuID, int sayfaNo)
        {
            // Any exception returns null, including the one Rows[0] throws on an empty result when
            // the topic has no such page, so callers must test for null. The page number is bound
            // to a parameter named SoruNo.
            try
            {
                using (HASLibraryLite hs = new HASLibraryLite())
                {
                    string query = "Select* from KonuResim WHERE KonuID=@KonuID AND SayfaNo=@SoruNo";
                    SQLiteParameter[] parameters = { new SQLiteParameter("KonuID", konuID), new SQLiteParameter("SoruNo", sayfaNo) };

                    hs.DataCommand.Parameters.AddRange(parameters);
                    return hs.GetDataTable(query).Rows[0];
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
        #endregion
        #region Soru
        /// <summary>
        /// Returns questions with their topic name. As in GetKonuResim, a konuID of 0 returns the
        /// questions of all topics. The value is the DataTable, returned as object.
        /// </summary>
        internal static object GetSoru(int konuID = 0)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = @"Select s.*, k.Ad Konu from Soru as s inner join Konu as k  on s.KonuID=k.KonuID
                               WHERE (@konuID=0 OR k.KonuID=@konuID)";
                SQLiteParameter[] parameters = { new SQLiteParameter("konuID", konuID) };

                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.GetDataTable(query);
            }
        }

        /// <summary>
        /// Works like the page lookup above: it returns the first row for the topic and question
        /// number, or null when none exists or the query fails.
        /// </summary>
        internal static DataRow GetSoru(int konuID, int soruNo)
        {
            try
            {
                using (HASLibraryLite hs = new HASLibraryLite())
                {
                    string query = "Select* from Soru WHERE KonuID=@KonuID AND SoruNo=@SoruNo";
                    SQLiteParameter[] parameters = { new SQLiteParameter("KonuID", konuID), new SQLiteParameter("SoruNo", soruNo) };

                    hs.DataCommand.Parameters.AddRange(parameters);
                    return hs.GetDataTable(query).Rows[0];
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gives the next question number within a topic, computed as in GetSayfaNo: questions
        /// numbered up to 7 give 8.
        /// </summary>
        internal static object GetSoruNo(int konuID)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "Select max(SoruNo) from Soru WHERE KonuID=@KonuID";
                SQLiteParameter[] parameters = { new SQLiteParameter("KonuID", konuID) };

                hs.DataCommand.Parameters.AddRange(parameters);

                DataTable dt = hs.GetDataTable(query);

                if (dt != null)
                    return Utility.ToInt32(dt.Rows[0][0]) + 1;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Inserts one question. soru fills the Soru column and cevap fills the Cevap column.
        /// </summary>
        internal static bool SoruEkle(int konuID, int soruNo, string soru, string cevap)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = @"insert into Soru(KonuID,SoruNo,Soru,Cevap) values(@KonuID,@SoruNo,@Soru,@Cevap)";

                SQLiteParameter[] parameters = {
                                  new SQLiteParameter("KonuID",konuID),
                                  new SQLiteParameter("SoruNo",soruNo),
                                  new SQLiteParameter("Soru",soru),
                                  new SQLiteParameter("Cevap",cevap)              
                              };

                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.RunCommand(query);
            }
        }
        #endregion       
        /// <summary>
        /// Deletes one question by SoruID. Its topic and the SoruNo values of other questions are
        /// left as they are.
        /// </summary>
        public static bool SoruSil(int soruID)
        {
            using (HASLibraryLite hs = new HASLibraryLite())
            {
                string query = "delete from Soru where SoruID=@SoruID";
                SQLiteParameter[] parameters = { new SQLiteParameter("SoruID", soruID) };

                hs.DataCommand.Parameters.AddRange(parameters);
                return hs.RunCommand(query);
            }
        }      
    }
}
