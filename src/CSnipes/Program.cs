using System;
using System.Windows.Forms;

namespace CSnipes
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
            new Snipes().Run();
        }
    }
}
