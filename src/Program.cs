/*
 * Entry point: it enables visual styles, then runs the main window's message loop on an STA thread
 * until that window closes.
 */
using System;
using System.Windows.Forms;

namespace GW_24x9M_Utility
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form_Main());
        }
    }
}
