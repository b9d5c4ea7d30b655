using System;
using System.Windows.Forms;

namespace TormeVex
{
    /// <summary>
    /// Starts TormeVex: FormMain does the logon, licence and initialisation checks when it loads.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
