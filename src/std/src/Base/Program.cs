/*
 * Runs MainWindow as the main form on a single-threaded apartment thread.
 */
using System;
using System.Windows.Forms;

namespace Mobadi
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainWindow());
        }
    }
}
