using System;
using System.Windows.Forms;

namespace Reviewer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // This must be called before the first window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            // Tool strips keep unthemed rendering while other controls use visual styles.
            ToolStripManager.VisualStylesEnabled = false;
            Application.Run(new FrmMain());
        }
    }
}
