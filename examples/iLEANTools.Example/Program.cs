using System;
using System.Windows.Forms;

namespace QUADANIX.iLEANTools.Example
{
    /// <summary>
    /// Plays the SCADA program's part: one form that holds the driver and the components.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
