using System.Timers;

namespace SoftwareProtection
{
    /// <summary>
    /// Re-checks a running licence from a timer; LicenseInfo.ValidateLicense decides what happens.
    /// </summary>
    internal class LicenseCheck
    {
        private Timer _Timer;

        public void RunLicenseCheckTimer(LicenseInfo licenseInfo)
        {
            _Timer = new Timer(60 * 60 * 1000);
            _Timer.Elapsed += (sender, e) => licenseInfo.ValidateLicense();
            _Timer.Start();
        }

        public void StopTimer()
        {
            if (_Timer != null)
                _Timer.Stop();
        }
    }
}
