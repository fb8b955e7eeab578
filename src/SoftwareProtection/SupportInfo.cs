/*
 * Holds contact details and the free and trial edition keys; LicenseInfo passes it to the
 * registration dialog and compares FreeEditionKey with the free-edition file's content.
 */
namespace SoftwareProtection
{
    public class SupportInfo
    {
        public string CompanyName
        {
            get;
            set;
        }

        public string ContactNumber
        {
            get;
            set;
        }

        public string EmailAddress
        {
            get;
            set;
        }

        public string WebAddress
        {
            get;
            set;
        }

        public string FreeEditionKey
        {
            get;
            set;
        }

        public string TrialEditionKey
        {
            get;
            set;
        }
    }
}
