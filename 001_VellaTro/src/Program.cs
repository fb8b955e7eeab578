using System;
using System.IO;
using System.Windows.Forms;
using SoftwareProtection;

namespace VellaTro
{
    static class Program
    {
        /// <summary>
        /// The program's folder in the user's application data.
        /// </summary>
        internal static readonly string ApplicationDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "VellaTro");

        /// <summary>
        /// The key the licence, free-edition and trial files are encrypted with.
        /// </summary>
        private static readonly byte[] _LicenseFileKey = { 0x56, 0x65, 0x6C, 0x6C, 0x61, 0x54, 0x72, 0x6F, 0x42, 0x61, 0x63, 0x6B, 0x45, 0x6E, 0x64, 0x4C, 0x69, 0x63, 0x65, 0x6E, 0x73, 0x65, 0x30, 0x31 };

        /// <summary>
        /// The support contact and the free and trial edition markers.
        /// </summary>
        internal static readonly SupportInfo SupportInfo = new SupportInfo
        {
            CompanyName = "VellaTro",
            ContactNumber = string.Empty,
            EmailAddress = "support@vellatro.com",
            WebAddress = "www.vellatro.com",
            FreeEditionKey = "VellaTro Back End Free Edition",
            TrialEditionKey = "VellaTro Back End Trial Edition"
        };

        /// <summary>
        /// Visual styles, then the licence gate, then the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            LicenseInfo licenseInfo = CreateLicenseInfo(ApplicationDataPath);
            licenseInfo.ShowRegistrationDialog();
            if (licenseInfo.LicenseType == LicenseType.Expired || licenseInfo.LicenseType == LicenseType.UnKnown)
                return;

            Application.Run(new frmMain { Text = "VellaTro Back End - " + licenseInfo.LicenseType + " Edition" });
        }

        /// <summary>
        /// The licence object with its files in the given folder.
        /// </summary>
        internal static LicenseInfo CreateLicenseInfo(string folder)
        {
            Directory.CreateDirectory(folder);
            LicenseInfo licenseInfo = new LicenseInfo("VellaTro Back End", Path.Combine(folder, "license.lic"), Path.Combine(folder, "software.lic"), SoftwareProtection.Properties.Settings.Default.TrialInfo, SupportInfo);
            licenseInfo.TripleDESKey = _LicenseFileKey;
            return licenseInfo;
        }
    }
}
