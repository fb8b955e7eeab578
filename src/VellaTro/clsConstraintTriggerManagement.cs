/*
 * Switches all constraints or all triggers on or off for one database connection. Each method
 * picks the SQL Server or Oracle script for the requested direction. It then takes the connection
 * string of the entry at ConnectionIndex in the matching list on the connection initializer
 * reached through clsGlobal, and returns the result of clsExecution.ExecuteCmdBool for that
 * script.
 */
using System.Windows.Forms;
using VellaTro.ControlClass;


namespace VellaTro
{
    #region "Constraint and Trigger Manager"

    public class clsConstraintTriggerManagement
    {
        /// <summary>
        /// Enable or Disable All Constraints
        /// </summary>
        public bool EnableDisableAllConstraints(VellaTro.ControlClass.clsGlobal.eDBConnectionType ConnectionType, int ConnectionIndex, bool EnableAllConstraints)
        {
            string _cmd;
            string ConnString;
            // SQL Server is chosen here. Any other connection type is treated as Oracle.
            if (ConnectionType == VellaTro.ControlClass.clsGlobal.eDBConnectionType.SQL)
            {
                _cmd = EnableAllConstraints ? VellaTro.ControlClass.clsScript.SQLScript.ObjectOperations.EnableAllConstraints() : VellaTro.ControlClass.clsScript.SQLScript.ObjectOperations.DisableAllConstraints();
                // If ConnectionIndex is outside the SQL list, the List indexer throws
                // ArgumentOutOfRangeException before any command runs.
                ConnString = VellaTro.ControlClass.clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
            }
            else
            {
                _cmd = EnableAllConstraints ? VellaTro.ControlClass.clsScript.ORACLEScript.ObjectOperations.EnableAllConstraints() : VellaTro.ControlClass.clsScript.ORACLEScript.ObjectOperations.DisableAllConstraints();
                // ConnectionIndex is a position in the Oracle list here. The same number can refer
                // to a different server than it does in the SQL list.
                ConnString = VellaTro.ControlClass.clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
            }

            // The original ConnectionType goes to the executor unchanged, together with the script
            // and connection string chosen for it.
            return VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ConnectionType, ConnString, _cmd);
        }

        /// <summary>
        /// Enable or Disable All Triggers
        /// </summary>
        public bool EnableDisableAllTriggers(VellaTro.ControlClass.clsGlobal.eDBConnectionType ConnectionType, int ConnectionIndex, bool EnableAllTriggers)
        {
            string _cmd;
            string ConnString;

            // The same provider rule applies as for constraints: SQL Server here, and everything
            // else means Oracle.
            if (ConnectionType == VellaTro.ControlClass.clsGlobal.eDBConnectionType.SQL)
            {
                _cmd = EnableAllTriggers ? VellaTro.ControlClass.clsScript.SQLScript.ObjectOperations.EnableAllTriggers() : VellaTro.ControlClass.clsScript.SQLScript.ObjectOperations.DisableAllTriggers();
                ConnString = VellaTro.ControlClass.clsGlobal._clsConnectionInitializer.SQL_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
            }
            else
            {
                _cmd = EnableAllTriggers ? VellaTro.ControlClass.clsScript.ORACLEScript.ObjectOperations.EnableAllTriggers() : VellaTro.ControlClass.clsScript.ORACLEScript.ObjectOperations.DisableAllTriggers();
                // Index rules match the SQL branch: a position that does not exist in the Oracle
                // list throws before execution.
                ConnString = VellaTro.ControlClass.clsGlobal._clsConnectionInitializer.ORACLE_CONNECTIONSLIST[ConnectionIndex].GetConnectionString();
            }

            return VellaTro.ControlClass.clsExecution.ExecuteCmdBool(ConnectionType, ConnString, _cmd);
        }
    }

    #endregion
}
