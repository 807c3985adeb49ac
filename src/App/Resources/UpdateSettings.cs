/*
 * Holds current and target version strings, per-page byte buffers and switches for one update run.
 * The constructor seeds five switches from embedded data; everything else keeps its default until
 * assigned.
 */
namespace App.Resources
{
    internal sealed class UpdateSettings
    {
        public string CurrentMainVersion;
        public string CurrentSecondVersion;
        public string CurrentDatabaseVersion;
        public string UpdateMainVersion;
        public string UpdateSecondVersion;
        public string UpdateDatabaseVersion;
        public bool MainNeedsUpdate;
        public bool SecondNeedsUpdate;
        public bool ResetAfterUpdate;
        public bool ShowProgress;
        public bool AutoConnect;
        public byte[] MainVersionPage;
        public byte[] SecondVersionPage;
        /// <summary>
        /// UseCompression is not among the seeded switches and starts false.
        /// </summary>
        public bool UseCompression;

        /// <summary>
        /// Only five switches get defaults, each from embedded data; versions stay null and the other
        /// flags stay false.
        /// </summary>
        public UpdateSettings()
        {
            // Each switch is true when its embedded integer is nonzero.
            this.MainNeedsUpdate = EmbeddedDataReader.ReadInt32(356) != 0;
            this.SecondNeedsUpdate = EmbeddedDataReader.ReadInt32(360) != 0;
            this.ResetAfterUpdate = EmbeddedDataReader.ReadInt32(364) != 0;
            this.ShowProgress = EmbeddedDataReader.ReadInt32(368) != 0;
            this.AutoConnect = EmbeddedDataReader.ReadInt32(372) != 0;
        }
    }
}
