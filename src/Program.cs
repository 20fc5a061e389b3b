/*
 * Starts the database-setup form with the first command-line argument, or "1" when there is none,
 * as its Tag.
 */
using System;
using System.Windows.Forms;

namespace DBConfig
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            fmDBdefine form = new fmDBdefine();
            form.Tag = args.Length > 0 ? args[0] : "1";
            Application.Run(form);
        }
    }
}
