/*
 * Turns on visual styles, then runs MainForm as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace NetProwler
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MainForm());
        }
    }
}
