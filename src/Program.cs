using System;
using System.Windows.Forms;

namespace MVs2
{
    static class Program
    {
        /// <summary>
        /// Startet die Anwendung mit dem Hauptfenster.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new MVMainForm());
        }
    }
}
