using System;
using System.Windows.Forms;

namespace Tsimul
{
    public class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Windows Forms needs the single-threaded apartment marked on Main; Run returns when
            // Form1 closes.
            Application.Run(new Form1());
        }
    }
}
