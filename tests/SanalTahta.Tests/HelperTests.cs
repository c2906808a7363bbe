using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace SanalTahta.Tests
{
    public class HelperTests
    {
        private static string Encode(string text)
        {
            return Valriza.ValrizaEncryption(Valriza.AesEncryption(text), 8);
        }

        [Fact]
        public void ValrizaRoundTrips()
        {
            Assert.Equal("Sanal Tahta 2026", Valriza.ValrizaDecode(Valriza.ValrizaEncryption("Sanal Tahta 2026", 8), 8));
            Assert.Equal("Sanal Tahta 2026", Valriza.AesDecrypt(Valriza.AesEncryption("Sanal Tahta 2026")));
        }

        [Fact]
        public void LicenceIsRefusedWhenEmptyExpiredUnreadableOrRefusedByTheServer()
        {
            Assert.False(Helper.KeyHashAlgorithm("", ""));
            Assert.False(Helper.KeyHashAlgorithm("", Encode(DateTime.Now.AddDays(-1).ToString())));
            Assert.False(Helper.KeyHashAlgorithm("", Encode("no date")));
            Assert.False(Helper.KeyHashAlgorithm(Encode("ABCD-1234"), ""));
        }

        [Fact]
        public void TRMoneyFormatReadsTheUICultureAndWritesTurkishLira()
        {
            CultureInfo tr = CultureInfo.CreateSpecificCulture("tr-TR"), ui = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = tr;
            try
            {
                Assert.Equal(12.5m.ToString("C", tr), "12,50 TL".TRMoneyFormat());
                Assert.Equal(0m.ToString("C", tr), "on iki".TRMoneyFormat());
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }
    }
}
