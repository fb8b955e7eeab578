/*
 * Declares two license enumerations: full or trial copy, and free or pro version.
 */
namespace VellaTro
{
    public class clsLicenseInfo
    {

        #region "Enumeration"

        public enum eVersionType
        {
            Full,
            Trial
        }

        public enum eVersionMode
        {
            FreeVersion,
            ProVersion
        }

        #endregion
    }
}
