using System;
using System.Windows.Forms;
using Serilog;
using Serilog.Sinks.WinForms;

namespace Quesadilla
{
    static class Program
    {
        /// <summary>
        /// Sends the log to the main window's log controls and opens the main window. The settings
        /// and the star map are read from the working folder.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Log.Logger = new LoggerConfiguration().MinimumLevel.Debug().WriteTo.WinForms().CreateLogger();
            Application.EnableVisualStyles();
            Application.Run(new Quesadilla());
        }
    }
}
