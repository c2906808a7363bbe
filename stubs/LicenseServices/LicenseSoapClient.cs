// Stand-in for the client of the online licence service, which can't be had here (see README.md).
// It asks no server and refuses every key.
namespace SanalTahta.LicenseServices
{
    public class LicenseSoapClient
    {
        public bool ControlLicense(string key)
        {
            return false;
        }
    }
}
