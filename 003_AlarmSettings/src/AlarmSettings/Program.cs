/*
 * Entry point of the settings tool: it enables visual styles, then runs ConfigFormHost as the main
 * form until that form closes.
 */
using System;
using System.Windows.Forms;

namespace AlarmSettings
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ConfigFormHost());
        }
    }
}
