// Stands in for the Syncfusion.Licensing package, which is not served here.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        /// <summary>
        /// The stand-in controls check no licence, so a registered key is not kept or tested.
        /// </summary>
        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}
