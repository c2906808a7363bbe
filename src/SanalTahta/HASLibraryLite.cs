using System;
using System.Data;
using System.Data.SQLite;

namespace SanalTahta
{
    /// <summary>
    /// One connection to HAS.db (Helper.GetDatabase) for one call. Callers fill DataCommand's
    /// Parameters, then run their query. A database with no tables yet gets the schema first.
    /// </summary>
    class HASLibraryLite : IDisposable
    {
        private const string Schema = @"
create table Sinif(SinifID integer primary key autoincrement, Ad text);
create table Konu(KonuID integer primary key autoincrement, SinifID integer, Ad text, Pdf text);
create table KonuResim(KonuResimID integer primary key autoincrement, KonuID integer, SayfaNo integer, Resim text);
create table Soru(SoruID integer primary key autoincrement, KonuID integer, SoruNo integer, Soru text, Cevap text);";

        private readonly SQLiteConnection connection;

        public HASLibraryLite()
        {
            connection = new SQLiteConnection(Helper.GetDatabase());
            connection.Open();
            DataCommand = connection.CreateCommand();
            DataCommand.CommandText = "select count(*) from sqlite_master where type='table'";
            if (Convert.ToInt32(DataCommand.ExecuteScalar()) == 0)
            {
                DataCommand.CommandText = Schema;
                DataCommand.ExecuteNonQuery();
            }
        }

        public SQLiteCommand DataCommand { get; }

        /// <summary>True when the statement changed a row; false when it changed none or failed.</summary>
        public bool RunCommand(string query)
        {
            DataCommand.CommandText = query;
            try
            {
                return DataCommand.ExecuteNonQuery() > 0;
            }
            catch (SQLiteException)
            {
                return false;
            }
        }

        /// <summary>The rows of the query, or null when it fails.</summary>
        public DataTable GetDataTable(string query)
        {
            DataCommand.CommandText = query;
            try
            {
                var table = new DataTable();
                using (SQLiteDataReader reader = DataCommand.ExecuteReader()) table.Load(reader);
                return table;
            }
            catch (SQLiteException)
            {
                return null;
            }
        }

        public object GetExecuteScalar(string query)
        {
            DataCommand.CommandText = query;
            return DataCommand.ExecuteScalar();
        }

        public void Dispose()
        {
            DataCommand.Dispose();
            connection.Dispose();
        }
    }
}
