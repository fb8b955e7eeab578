// Stand-in for the serial-number scheme, which is not part of this project: it refuses every key,
// so only the trial and the free edition open the program.
namespace SoftwareProtection
{
    internal static class LicenseApp
    {
        /// <summary>
        /// Always false: no key is valid for any edition.
        /// </summary>
        public static bool ValidateSerialNumber(int edition, string licenseKey)
        {
            return false;
        }
    }
}
