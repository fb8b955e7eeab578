/*
 * Exercises the licensing layer through the program's own factory, giving each test a new
 * temporary folder for its licence files. One test checks that a stored free-edition key is picked
 * up when the registration dialog is requested. Another drives the private trial countdown through
 * reflection over hand-written records. The last checks that the file helper does not store plain
 * text.
 */
using System;
using System.IO;
using System.Reflection;
using SoftwareProtection;
using Xunit;

namespace BackEnd.Tests
{
    public class LicenseTests
    {
        private static string NewFolder()
        {
            // A GUID in "N" form is 32 hex digits with no dashes, so each call gets a distinct
            // folder name made only of file-name-safe characters.
            string folder = Path.Combine(Path.GetTempPath(), "lic" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void StoredFreeEditionMarkerOpensTheFreeEditionWithoutDialog()
        {
            string folder = NewFolder();
            LicenseInfo licenseInfo = VellaTro.Program.CreateLicenseInfo(folder);
            // The marker is written before the dialog is requested, so the test expects a Free
            // license type and a matching key without any user input.
            FileReadWrite.WriteFile(Path.Combine(folder, "freeEdition.lic"), VellaTro.Program.SupportInfo.FreeEditionKey);

            licenseInfo.ShowRegistrationDialog();

            Assert.Equal(LicenseType.Free, licenseInfo.LicenseType);
            Assert.Equal(VellaTro.Program.SupportInfo.FreeEditionKey, licenseInfo.LicenseKey);
        }

        private static int DaysLeft(string record)
        {
            string folder = NewFolder();
            LicenseInfo licenseInfo = VellaTro.Program.CreateLicenseInfo(folder);
            FileReadWrite.WriteFile(licenseInfo.SoftwareInfoFilePath, record);
            // DaysToEnd is private and takes no arguments, so it is found by name with the
            // non-public instance flags and its boxed int result is unboxed.
            return (int)typeof(LicenseInfo).GetMethod("DaysToEnd", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(licenseInfo, null);
        }

        [Fact]
        public void TrialRecordCountsDownByCalendarDaysEitherWayAndExpiresAtZero()
        {
            const string constant = ";JHGRTYUIHGFLKHJFDK";
            // Records are ticks, trial length and the constant, separated by semicolons; a 30-day
            // trial started five days ago leaves 30 - 5 = 25.
            Assert.Equal(25, DaysLeft(DateTime.Now.AddDays(-5).Ticks + ";30" + constant));
            // A clock set back counts as elapsed days too.
            Assert.Equal(26, DaysLeft(DateTime.Now.AddDays(4).Ticks + ";30" + constant));
            // A zero-day trial started now is expected to give exactly 0.
            Assert.Equal(0, DaysLeft(DateTime.Now.Ticks + ";0" + constant));
            // A record that does not carry the constant leaves the configured length.
            Assert.Equal(30, DaysLeft(DateTime.Now.AddDays(-5).Ticks + ";3;other"));
        }

        [Fact]
        public void LicenceFilesAreEncryptedAndMissingFilesReadEmpty()
        {
            string folder = NewFolder();
            VellaTro.Program.CreateLicenseInfo(folder);
            string path = Path.Combine(folder, "x.lic");
            // Reading a file that has not been written yet returns an empty string instead of
            // throwing.
            Assert.Equal(string.Empty, FileReadWrite.ReadFile(path));
            FileReadWrite.WriteFile(path, "secret");
            // Marking the file hidden before the second write checks that a hidden file can still
            // be rewritten.
            File.SetAttributes(path, FileAttributes.Hidden);
            FileReadWrite.WriteFile(path, "secret2");
            // The raw text must not contain "secret", while the helper's own reader returns the
            // last value written.
            Assert.DoesNotContain("secret", File.ReadAllText(path));
            Assert.Equal("secret2", FileReadWrite.ReadFile(path));
            FileReadWrite.DeleteFile(path);
            // The second delete targets a file that is already gone and must not throw.
            FileReadWrite.DeleteFile(path);
            Assert.False(File.Exists(path));
        }
    }
}
