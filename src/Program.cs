using System;
using System.Windows.Forms;

namespace A
{
    internal static class Program
    {
        // The program's start: the main window drives start-up from its Shown event.
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainWindow());
        }
    }
}
