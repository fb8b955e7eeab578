/*
 * Shows the current licence key, the trial days left and the support details. On Register, the
 * trimmed key is tested against Standard and then Professional through
 * LicenseApp.ValidateSerialNumber. The first match stores the key and its edition and closes the
 * dialog. A failed check leaves the dialog open. The Trial and Free buttons close it through their
 * designer DialogResult values.
 */
using System;
using System.Windows.Forms;

namespace SoftwareProtection
{
    /// <summary>
    /// The registration dialog: OK for a valid key, Retry for the trial, Ignore for the free
    /// edition and Cancel when closed.
    /// </summary>
    public partial class frmRegDialog : Form
    {
        #region Constructors
        public frmRegDialog(string licenseKey, int daysLeft, SupportInfo supportInfo)
        {
            InitializeComponent();
            txtLicenseKey.Text = licenseKey;
            lblDaysLeft.Text = daysLeft > 0 ? string.Format("{0} days of the trial are left.", daysLeft) : "The trial period has ended.";
            // At zero or fewer days (for example daysLeft 0), the Trial button is hidden, so Retry
            // can no longer be chosen.
            btnTrial.Visible = daysLeft > 0;
            lblSupport.Text = string.Format("{0}\r\n{1}\r\n{2}\r\n{3}", supportInfo.CompanyName, supportInfo.ContactNumber, supportInfo.EmailAddress, supportInfo.WebAddress);
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// This stays null until a key passes validation in btnRegister_Click.
        /// </summary>
        public string LicenseKey { get; private set; }

        /// <summary>
        /// The LicenseType number of the edition the key was registered for.
        /// </summary>
        public int Edition { get; private set; }

        public bool IsRegisterProduct { get; private set; }
        #endregion

        #region Public Methods
        public void SetTrialRunBtnInvisible()
        {
            btnTrial.Visible = false;
        }
        #endregion

        #region Events
        private void btnRegister_Click(object sender, EventArgs e)
        {
            string key = txtLicenseKey.Text.Trim();
            // The order matters: a key valid for both editions registers as Standard.
            foreach (LicenseType edition in new[] { LicenseType.Standard, LicenseType.Professional })
            {
                if (LicenseApp.ValidateSerialNumber((int)edition, key))
                {
                    LicenseKey = key;
                    Edition = (int)edition;
                    IsRegisterProduct = true;
                    // Setting DialogResult on a modal form closes it with OK.
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            MessageBox.Show("The license key is not valid.", "Register", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        #endregion
    }
}
