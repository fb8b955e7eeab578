using System.Windows.Forms;

namespace VellaTro
{
    /// <summary>
    /// The program's main window.
    /// </summary>
    public class frmMain : Form
    {
        public frmMain()
        {
            ClientSize = new System.Drawing.Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
