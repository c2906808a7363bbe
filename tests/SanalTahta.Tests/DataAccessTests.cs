/*
 * Tests DataAccess against a new database file for each test. The tests cover adding and renaming
 * Sinif and Konu rows, deleting them together with everything under them, and numbering the pages
 * and questions within one Konu. Each test builds its rows through the Sinif and Konu helpers,
 * which insert a row and then read its new ID back by name. The assembly attribute below turns
 * parallel runs off, because Helper.dbName is one shared setting that every test's constructor
 * overwrites.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SanalTahta.Tests
{
    public class DataAccessTests
    {
        public DataAccessTests()
        {
            // The test host, not the program, is the startup folder here; a rooted dbName stands as
            // it is in Path.Combine, so each test gets a new database of its own.
            Helper.dbName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        }

        /// <summary>
        /// An ID of 0 adds a new row, and the first test shows that an existing ID renames instead;
        /// the new SinifID is found by selecting on the name, so the names within one test must
        /// differ.
        /// </summary>
        private static int Sinif(string ad)
        {
            Assert.True(DataAccess.SinifEkle(0, ad));
            return Convert.ToInt32(DataAccess.GetSinif().Select("Ad = '" + ad + "'")[0]["SinifID"]);
        }

        private static int Konu(int sinifID, string ad)
        {
            Assert.True(DataAccess.KonuEkle(0, sinifID, ad, ad + ".pdf"));
            return Convert.ToInt32(DataAccess.GetKonu(sinifID).Select("Ad = '" + ad + "'")[0]["KonuID"]);
        }

        [Fact]
        public void SinifRenamesAndItsDeleteTakesItsTopicsAndQuestions()
        {
            int sinifID = Sinif("5. Sınıf"), digerID = Sinif("6. Sınıf");
            // Reuses the existing ID, so the row is renamed rather than a third one added.
            Assert.True(DataAccess.SinifEkle(sinifID, "7. Sınıf"));
            Assert.Equal("7. Sınıf", DataAccess.GetSinif().Select("SinifID = " + sinifID)[0]["Ad"]);
            int konuID = Konu(sinifID, "Kesirler"), digerKonuID = Konu(digerID, "Oranlar");
            DataAccess.SoruEkle(konuID, 1, "s1.png", "A");
            DataAccess.SoruEkle(digerKonuID, 1, "s2.png", "B");

            // The delete must remove this Sinif's Konu rows and their questions while leaving the
            // other Sinif's question in place; deleting the same ID a second time returns false.
            Assert.True(DataAccess.SinifSil(sinifID));

            Assert.Empty(DataAccess.GetSinif().Select("SinifID = " + sinifID));
            Assert.Equal(0, DataAccess.GetKonu(sinifID).Rows.Count);
            Assert.Null(DataAccess.GetSoru(konuID, 1));
            Assert.NotNull(DataAccess.GetSoru(digerKonuID, 1));
            Assert.False(DataAccess.SinifSil(sinifID));
        }

        [Fact]
        public void KonuKeepsItsPdfOnUpdateAndItsDeleteTakesItsQuestions()
        {
            int sinifID = Sinif("5. Sınıf"), yeniSinifID = Sinif("6. Sınıf");
            int konuID = Konu(sinifID, "Kesirler");
            // The update changes the name and the Sinif, but the pdf passed here is not stored:
            // GetKonuPDF below still returns Kesirler.pdf.
            Assert.True(DataAccess.KonuEkle(konuID, yeniSinifID, "Ondalık", "yok.pdf"));
            // With no argument, GetKonu returns every Konu, with the Sinif shown by name in a
            // Sinif column.
            DataRow konu = DataAccess.GetKonu().Select("KonuID = " + konuID)[0];
            Assert.Equal("Ondalık", konu["Konu"]);
            Assert.Equal("6. Sınıf", konu["Sinif"]);
            Assert.Equal("Kesirler.pdf", DataAccess.GetKonuPDF(konuID));
            DataAccess.SoruEkle(konuID, 1, "s1.png", "A");

            Assert.True(DataAccess.KonuSil(konuID));

            Assert.Empty(DataAccess.GetKonu().Select("KonuID = " + konuID));
            Assert.Null(DataAccess.GetSoru(konuID, 1));
        }

        [Fact]
        public void PagesAreNumberedAfterTheHighestAndLookedUpByNumber()
        {
            int konuID = Konu(Sinif("5. Sınıf"), "Kesirler"), digerKonuID = Konu(Sinif("6. Sınıf"), "Oranlar");
            // The next number is one past the highest page: 1 while the Konu has no pages, then 6
            // after pages 1, 2 and 5, not the count plus one, which would be 4.
            Assert.Equal(1, DataAccess.GetSayfaNo(konuID));
            foreach (int sayfaNo in new[] { 1, 2, 5 })
                Assert.True(DataAccess.KonuResimEkle(konuID, sayfaNo, "p" + sayfaNo + ".png"));
            // This page belongs to another Konu, so it must not affect konuID's numbering, but
            // GetKonuResim() with no argument counts it: 3 + 1 = 4 rows.
            DataAccess.KonuResimEkle(digerKonuID, 1, "d.png");

            Assert.Equal(6, DataAccess.GetSayfaNo(konuID));
            Assert.Equal("p5.png", DataAccess.GetKonuResim(konuID, 5)["Resim"]);
            // Page 3 was skipped, so looking it up gives null rather than a neighbouring page.
            Assert.Null(DataAccess.GetKonuResim(konuID, 3));
            // The numbers come back as long and in ascending order, so the expected values are
            // long as well.
            Assert.Equal(new long[] { 1, 2, 5 }, DataAccess.GetKonuResim(konuID).Rows.Cast<DataRow>().Select(r => (long)r["SayfaNo"]));
            Assert.Equal(4, DataAccess.GetKonuResim().Rows.Count);

            Assert.True(DataAccess.KonuResimSil(Convert.ToInt32(DataAccess.GetKonuResim(konuID, 2)["KonuResimID"])));
            Assert.Null(DataAccess.GetKonuResim(konuID, 2));
        }

        [Fact]
        public void QuestionsAreNumberedAfterTheHighestAndLookedUpByNumber()
        {
            int konuID = Konu(Sinif("5. Sınıf"), "Kesirler");
            // Questions are numbered the same way: 1 on an empty Konu, then 3 after questions 1
            // and 2.
            Assert.Equal(1, DataAccess.GetSoruNo(konuID));
            Assert.True(DataAccess.SoruEkle(konuID, 1, "s1.png", "A"));
            Assert.True(DataAccess.SoruEkle(konuID, 2, "s2.png", "C"));

            Assert.Equal(3, DataAccess.GetSoruNo(konuID));
            Assert.Equal("C", DataAccess.GetSoru(konuID, 2)["Cevap"]);
            Assert.Null(DataAccess.GetSoru(konuID, 9));
            // GetSoru with only a Konu ID returns an object that has to be cast to reach its rows.
            Assert.Equal(2, ((DataTable)DataAccess.GetSoru(konuID)).Rows.Count);

            Assert.True(DataAccess.SoruSil(Convert.ToInt32(DataAccess.GetSoru(konuID, 1)["SoruID"])));
            Assert.Null(DataAccess.GetSoru(konuID, 1));
        }
    }
}
