/*
 * Runs a MainForm's message loop on an STA thread until that form closes.
 */
using System;
using System.Windows.Forms;

namespace App
{
    public static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new MainForm(true, true, null));
        }
    }
}
