/*
 * Works out which edition the application is licensed for and keeps that choice in hidden files
 * next to the license path. ShowRegistrationDialog checks the license file first, then a
 * free-edition file, and only then opens a registration dialog whose result sets LicenseType and
 * writes the matching file. A trial is tracked in a software info file that holds a start tick
 * count, a day allowance and a fixed marker; DaysToEnd and CheckSoftwareInfoFile turn it into
 * remaining days. For trials, a LicenseCheck timer is given this instance, and ValidateLicense
 * restarts the application once the trial or license has run out.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.VisualBasic;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace SoftwareProtection
{
    /// <summary>
    /// Standard and Professional are passed as their int values to LicenseApp.ValidateSerialNumber,
    /// and the dialog's Edition is cast straight to this enum, so the order of the members matters.
    /// </summary>
    public enum LicenseType { Standard, Professional, Trial, Free, Expired, UnKnown };

    public class LicenseInfo
    {
        /// <summary>
        /// Written as the third field of the software info file and compared on read; if the field
        /// differs, CheckSoftwareInfoFile skips the day count and returns _defDays as it stands.
        /// </summary>
        private const string _activationKey = "JHGRTYUIHGFLKHJFDK";
        
        private string _LicenseKey;
        private string _softName;
        private string _licenseFilePath;
        private string _softwareInfoFilePath;
        /// <summary>
        /// Holds the trial allowance from the constructor at first, then is overwritten with the
        /// remaining days, with 0 when the stored allowance is not positive, or with -1 when
        /// MakeSoftwareInfoFile finds the app already initiated and is not forced.
        /// </summary>
        private int _defDays;
        private SupportInfo _supportInfo;
        /// <summary>
        /// Set by SetFreeEditionLicPath from the directory of the license file.
        /// </summary>
        private string _freeEditionLicPath;

        /// <summary>
        /// Created at most once, on the trial path of ShowRegistrationDialog; _lastChecked is
        /// stamped at the same moment and ValidateLicense measures whole days from it.
        /// </summary>
        private LicenseCheck licenseCheck;
        private DateTime _lastChecked;

        #region Constructors
        /// <summary>
        /// Only stores the settings; no file is read or written until one of the dialog methods
        /// runs.
        /// </summary>
        public LicenseInfo(string softwareName, string licenseFilePath, string softwareInfoFilePath, int trialDays, SupportInfo supportInfo)
        {
            this._softName = softwareName;
            _defDays = trialDays;
            _licenseFilePath = licenseFilePath;
            _softwareInfoFilePath = softwareInfoFilePath;
            _supportInfo = supportInfo;
        }
        #endregion

        #region Public Methods & Properties

        #region Public Properties
        public string LicenseFilePath
        {
            get { return _licenseFilePath; }
            set { _licenseFilePath = value; }
        }

        public string SoftwareInfoFilePath
        {
            get { return _softwareInfoFilePath; }
            set { _softwareInfoFilePath = value; }
        }

        public LicenseType LicenseType { get; private set; }

        public string LicenseKey
        {
            get { return _LicenseKey; }
            private set { _LicenseKey = value; }
        }

        public int TrialPeriodDays
        {
            get { return _defDays; }
            private set { _defDays = value; }
        }

        internal bool SetTrialRunButtonInvisible { get; set; }

        /// <summary>
        /// Forwards to a shared key held by FileReadWrite, so a new value is seen by every
        /// LicenseInfo instance, not just this one.
        /// </summary>
        public byte[] TripleDESKey
        {
            get { return FileReadWrite.key; }
            set { FileReadWrite.key = value; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// For a license path of C:\App\app.lic this gives C:\App\freeEdition.lic.
        /// </summary>
        private void SetFreeEditionLicPath()
        {
            _freeEditionLicPath = Path.Combine(Path.GetDirectoryName(_licenseFilePath), "freeEdition.lic");
        }

        /// <summary>
        /// A valid license file wins; a matching free-edition file is accepted only while the trial
        /// button is not hidden; otherwise the dialog decides the edition.
        /// </summary>
        public void ShowRegistrationDialog()
        {
            LicenseType licType = LicenseType.Trial;
            if (CheckRegisteration(out licType))
            {
                this.LicenseType = licType;
            }
            else
            {
                if (CheckFreeEditionLicense() && !SetTrialRunButtonInvisible)
                {
                    LicenseType = LicenseType.Free;
                }
                else
                {
                    // DaysToEnd runs before the forced rewrite below and leaves the remaining days
                    // in _defDays, so the rewrite stores the current time with that remainder; for
                    // an allowance of 30 started ten days ago, the dialog shows 20 and the file
                    // then holds now;20;marker.
                    frmRegDialog frm = new frmRegDialog(_LicenseKey, DaysToEnd(), _supportInfo);
                    
                    if (SetTrialRunButtonInvisible)
                        frm.SetTrialRunBtnInvisible();

                    // The dialog already has the old key; each outcome below except the default
                    // sets a new one.
                    _LicenseKey = string.Empty;

                    MakeSoftwareInfoFile(true);
                    DialogResult dlg = frm.ShowDialog();

                    // OK means a key was entered, Retry chooses the trial, Ignore chooses the free
                    // edition, and any other result marks the license Expired.
                    switch (dlg)
                    {
                        case DialogResult.OK:
                            LicenseKey = frm.LicenseKey;
                            this.LicenseType = (LicenseType)frm.Edition;
                            // Writing the license file also deletes the free-edition file.
                            MakeLicenseFile();
                            if (frm.IsRegisterProduct)
                            {
                                MessageBox.Show("The application will now restart to activate the license key.", "Activate Software", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Application.Restart();
                                Application.Exit();
                            }
                            break;

                        case DialogResult.Retry: // Trial Version
                            this.LicenseType = LicenseType.Trial;
                            LicenseKey = _supportInfo.TrialEditionKey;
                            // The null check keeps a second trial choice from starting another
                            // timer.
                            if (licenseCheck == null)
                            {
                                _lastChecked = DateTime.Now;
                                licenseCheck = new LicenseCheck();
                                licenseCheck.RunLicenseCheckTimer(this);
                            }
                            break;

                        case DialogResult.Ignore: // Free Edition
                            this.LicenseType = LicenseType.Free;
                            LicenseKey = _supportInfo.FreeEditionKey;
                            MakeFreeEditionLicense();
                            break;

                        default:
                            this.LicenseType = LicenseType.Expired;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless a valid Standard or Professional key is already on disk; the dialog
        /// opens with an empty key, and any result other than OK sets Standard.
        /// </summary>
        public void UpgradeRegistrationDialog()
        {
            LicenseType licverType = LicenseType.Trial;
            if (CheckRegisteration(out licverType))
            {
                this.LicenseType = licverType;

                frmRegDialog frm = new frmRegDialog(string.Empty, DaysToEnd(), _supportInfo);
                frm.Text = "Upgrade from Standard License";

                if (SetTrialRunButtonInvisible)
                    frm.SetTrialRunBtnInvisible();

                MakeSoftwareInfoFile(true);
                DialogResult dlg = frm.ShowDialog();
                if (dlg == DialogResult.OK)
                {
                    LicenseKey = frm.LicenseKey;
                    this.LicenseType = (LicenseType)frm.Edition;
                    MakeLicenseFile();
                    if (frm.IsRegisterProduct)
                    {
                        MessageBox.Show("The application will now restart to activate the license key.", "Activate Software", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Application.Restart();
                        Application.Exit();
                    }
                }
                else
                    this.LicenseType = LicenseType.Standard;    // restore Standard License
            }
        }
        #endregion

        #endregion

        #region Private Methods & Property

		#region File Handling
        /// <summary>
        /// Stores the current key hidden, then removes any free-edition file so the two cannot both
        /// be found later.
        /// </summary>
        private void MakeLicenseFile()
        {
            FileReadWrite.WriteFile(_licenseFilePath, _LicenseKey);
            File.SetAttributes(_licenseFilePath, File.GetAttributes(_licenseFilePath) | FileAttributes.Hidden);
            RemoveFreeEditionLicense();
        }

        /// <summary>
        /// Loads the key from the license file into LicenseKey as a side effect; Standard is tried
        /// before Professional, and an empty or unmatched key leaves the out value UnKnown.
        /// </summary>
        private bool CheckRegisteration(out LicenseType licensetype)
        {
            LicenseKey = FileReadWrite.ReadFile(_licenseFilePath);
            licensetype = LicenseType.UnKnown;

            if (string.IsNullOrEmpty(LicenseKey))
                return false;

            if (LicenseApp.ValidateSerialNumber((int)LicenseType.Standard, LicenseKey))
            {
                licensetype = LicenseType.Standard;
                return true;
            }
            else if (LicenseApp.ValidateSerialNumber((int)LicenseType.Professional, LicenseKey))
            {
                licensetype = LicenseType.Professional;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Stores the free-edition key from SupportInfo as the file content that
        /// CheckFreeEditionLicense later compares against.
        /// </summary>
        private void MakeFreeEditionLicense()
        {
            FileReadWrite.WriteFile(_freeEditionLicPath, _supportInfo.FreeEditionKey);
            File.SetAttributes(_freeEditionLicPath, File.GetAttributes(_freeEditionLicPath) | FileAttributes.Hidden);
        }

        private void RemoveFreeEditionLicense()
        {
            FileReadWrite.DeleteFile(_freeEditionLicPath);
        }
        
        /// <summary>
        /// Succeeds only when the file content equals FreeEditionKey exactly, and then also sets
        /// LicenseKey to it.
        /// </summary>
        private bool CheckFreeEditionLicense()
        {
            SetFreeEditionLicPath();

            string text = FileReadWrite.ReadFile(_freeEditionLicPath);
            if (_supportInfo.FreeEditionKey == text)
            {
                LicenseKey = _supportInfo.FreeEditionKey;
                return true;
            }
            return false;
        }
        #endregion

		#region Software Info File Handling
        /// <summary>
        /// With no info file, one is created and the current _defDays is returned, which is the
        /// full allowance on a first run but -1 if the app-data marker already exists; otherwise
        /// the remaining days are read from the file.
        /// </summary>
        private int DaysToEnd()
        {
            if (!new FileInfo(_softwareInfoFilePath).Exists)
            {
                MakeSoftwareInfoFile();
                return _defDays;
            }
            return CheckSoftwareInfoFile();
        }

        /// <summary>
        /// The non-short-circuit | calls SoftwareLicenseInitiated even when forced; the file is
        /// written as ticks;days;marker.
        /// </summary>
        private void MakeSoftwareInfoFile(bool forceUpdate = false)
        {
            if (!SoftwareLicenseInitiated() | forceUpdate)
            {
                string writeSoftwareInfo = DateTime.Now.Ticks.ToString() + ";";
                writeSoftwareInfo += _defDays + ";" + _activationKey;
                
                FileReadWrite.WriteFile(_softwareInfoFilePath, writeSoftwareInfo);
                File.SetAttributes(_softwareInfoFilePath, File.GetAttributes(_softwareInfoFilePath) | FileAttributes.Hidden);
                InitializedSoftwareLicense();
            }
            else
                _defDays = -1;
        }

        /// <summary>
        /// Creates an empty hidden marker in the user's application data folder, which outlives
        /// deletion of the info file; any failure is ignored.
        /// </summary>
        private void InitializedSoftwareLicense()
        {
            string appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "appVellaTro25.bin");
            try
            {
                if (!File.Exists(appDataPath))
                {
                    FileReadWrite.WriteFile(appDataPath, string.Empty);
                    File.SetAttributes(appDataPath, File.GetAttributes(appDataPath) | FileAttributes.Hidden);
                }
            }
            catch { }
        }

        private bool SoftwareLicenseInitiated()
        {
            string appDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "appVellaTro25.bin");
            return File.Exists(appDataPath);
        }

        /// <summary>
        /// Field 0 is the start tick count, field 1 the allowance and field 2 the marker; an
        /// allowance of 30 written ten calendar days ago gives 20, and Math.Abs makes a clock set
        /// back count the same way.
        /// </summary>
        private int CheckSoftwareInfoFile()
        {
            string[] arrFileText = FileReadWrite.ReadFile(_softwareInfoFilePath).Split(';');

            if (arrFileText.Length == 0)
            {
                _defDays = 0;
                return _defDays;
            }
            
            if (_activationKey == arrFileText[2])
            {
                int defDays = Convert.ToInt32(arrFileText[1]);

                if (defDays <= 0)
                {
                    _defDays = 0;
                    return _defDays;
                }

                var prevdate = new DateTime(Convert.ToInt64(arrFileText[0]));
                long numdays = DateAndTime.DateDiff(DateInterval.Day, prevdate.Date, DateTime.Now.Date, FirstDayOfWeek.Saturday, FirstWeekOfYear.FirstFullWeek);
                numdays = Math.Abs(numdays);
                _defDays = defDays - Convert.ToInt32(numdays);
            }

            return _defDays;
        }
		#endregion

        /// <summary>
        /// Starts Outlook late-bound by its class id, opens a new mail addressed to url and shows
        /// it modally; an empty url does nothing and errors appear in a message box.
        /// </summary>
        public void DisplayOutlook(string url)
        {
            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    #region Using Outlook
                    Type outlookApp = null;
                    dynamic outApp = null;

                    outlookApp = Type.GetTypeFromCLSID(new Guid("0006F03A-0000-0000-C000-000000000046"));
                    outApp = Activator.CreateInstance(outlookApp); // Create new instance 

                    outApp.CreateItem(Microsoft.Office.Interop.Outlook.OlItemType.olMailItem);
                    Outlook._MailItem mItem = (Outlook._MailItem)outApp.CreateItem(Outlook.OlItemType.olMailItem);
                    mItem.To = url;
                    mItem.Display(true);

                    #endregion
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Outlook Email", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Hands url to the shell, which opens it with the associated program; failures are shown
        /// rather than thrown.
        /// </summary>
        public void OpenWebAddress(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Open Webpage", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        /// <summary>
        /// Acts only after more than one whole day since _lastChecked, so 47 hours gives Days of 1
        /// and no check; every exception is swallowed so the timer callback never throws.
        /// </summary>
        public void ValidateLicense()
        {
            try
            {
                if ((DateTime.Now - _lastChecked).Days > 1)
                {
                    switch (this.LicenseType)
                    {
                        case LicenseType.Trial:
                            // Recomputes the remaining days from the info file, which also updates
                            // _defDays.
                            TrialPeriodDays = CheckSoftwareInfoFile();
                            if (TrialPeriodDays <= 0)
                            {
                                // When forms are open the message is marshalled onto the first
                                // form's thread through Invoke.
                                if (Application.OpenForms.Count > 0)
                                {
                                    var ofm = Application.OpenForms[0];
                                    if (ofm.InvokeRequired)
                                    {
                                        ofm.Invoke(new MethodInvoker(delegate { MessageBox.Show(string.Format("The {0} days trial period has elapsed. The license has now expired.", Properties.Settings.Default.TrialInfo), "License Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }));
                                    }
                                }
                                else
                                    MessageBox.Show(string.Format("The {0} days trial period has elapsed. The license has now expired.", Properties.Settings.Default.TrialInfo), "License Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 
                                
                                licenseCheck.StopTimer();
                                Application.Restart();
                                Application.Exit();
                            }
                            break;

                        case LicenseType.Expired:
                            if (Application.OpenForms.Count > 0)
                            {
                                var ofm = Application.OpenForms[0];
                                if (ofm.InvokeRequired)
                                {
                                    ofm.Invoke(new MethodInvoker(delegate { MessageBox.Show("The License for the software has expired.", "License Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); }));
                                }
                            }
                            else
                                MessageBox.Show("The License for the software has expired.", "License Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk); 

                            licenseCheck.StopTimer();
                            Application.Restart();
                            Application.Exit();
                            break;
                    }
                }
            }
            catch { }
        }

		#endregion
    }
}
