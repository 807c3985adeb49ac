using System;

namespace App.Resources
{
    internal static class Startup
    {
        [STAThread]
        private static void Main()
        {
            // Initialization must run before the other holders are invoked.
            BootstrapHolder.Initialize();
            AnchorHolder.Invoke();
            FlagHolder.Invoke(EmbeddedDataReader.ReadInt32(376) != 0);
            // The result of InstanceHolder144 is passed straight into InstanceHolder034.
            InstanceHolder034.Invoke(InstanceHolder144.Invoke());
        }
    }
}
