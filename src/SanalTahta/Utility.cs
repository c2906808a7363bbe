using System;
using System.Net.NetworkInformation;

namespace SanalTahta
{
    static class Utility
    {
        /// <summary>The licence key stored by the LisansKey window; empty until then.</summary>
        public static string LisansKey { get { return Properties.Settings.Default.LisansKey; } }

        /// <summary>The encoded expiry of a time-limited licence; empty for none.</summary>
        public static string CreatedDate { get { return Properties.Settings.Default.CreatedDate; } }

        public static bool IsInternet()
        {
            return NetworkInterface.GetIsNetworkAvailable();
        }

        /// <summary>0 for null, DBNull and text that is no whole number.</summary>
        public static int ToInt32(object value)
        {
            int result;
            return int.TryParse(Convert.ToString(value), out result) ? result : 0;
        }

        /// <summary>DateTime.MinValue for what is no date, so an unreadable expiry has passed.</summary>
        public static DateTime ToDateTime(object value)
        {
            DateTime result;
            return DateTime.TryParse(Convert.ToString(value), out result) ? result : DateTime.MinValue;
        }
    }
}
