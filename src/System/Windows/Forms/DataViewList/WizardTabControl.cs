using System;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace System.Windows.Forms.DataViewList
{
    public class WizardTabControl : TabControl
    {

        #region " Private Variables"
        /// <summary>
        /// Unused at run time; InitializeComponent is never called.
        /// </summary>
        private WizardTabControl tabControl1;
        #endregion

        // Hides tabs header on run-time.
        protected override void WndProc(ref Message m)
        {
            // TCM_ADJUSTRECT lets the tab control size its display area. Answering zero at run
            // time leaves no room for the header strip, so pages fill the whole control. In the
            // designer the message passes through and the tabs stay visible.
            if (m.Msg == 0x1328 && !DesignMode) //TCM_ADJUSTRECT
            {     // Hide the tabs if runtime
                m.Result = IntPtr.Zero;
            }
            else
            {     // Redisplay the tabs if design-time (or other messages)
                base.WndProc(ref m);
            }
        }

        #region "Private Methods"

        private void InitializeComponent()
        {
            tabControl1 = new WizardTabControl();
        }
        #endregion
    }
}
