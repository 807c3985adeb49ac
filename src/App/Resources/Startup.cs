using System;
using System.Windows.Forms;

namespace App.Resources
{
    internal static class Startup
    {
        [STAThread]
        private static void Main()
        {
            // The data file is loaded before any of its numbers is read.
            EmbeddedDataReader.Initialize();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(EmbeddedDataReader.ReadInt32(376) != 0);
            Application.Run(new QuaroRio.QuaroRio());
        }
    }
}
