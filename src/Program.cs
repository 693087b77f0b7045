/*
 * Starts the program on one CylaFen window with a new session and default settings.
 */
using System;
using System.Windows.Forms;

namespace Obsalin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmCylaFen(new AppSession("CylaFen", "CylaFen", new AppSettings())));
        }
    }
}
