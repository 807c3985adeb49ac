namespace App.Resources
{
    internal sealed class UpdateSettings
    {
        public string ImagePath;
        public string ScriptPath;
        public string OutputPath;
        public string LogPath;
        public string Password;
        public string Comment;
        public bool VerifyAfterWrite;
        public bool EraseFirst;
        public bool ResetAfterUpdate;
        public bool ShowProgress;
        public bool AutoConnect;
        public byte[] KeyData;
        public byte[] IvData;
        public bool UseCompression;

        /// <summary>
        /// Only five switches get defaults, each from embedded data; paths stay null and the other
        /// flags stay false.
        /// </summary>
        public UpdateSettings()
        {
            this.VerifyAfterWrite = EmbeddedDataReader.ReadInt32(356) != 0;
            this.EraseFirst = EmbeddedDataReader.ReadInt32(360) != 0;
            this.ResetAfterUpdate = EmbeddedDataReader.ReadInt32(364) != 0;
            this.ShowProgress = EmbeddedDataReader.ReadInt32(368) != 0;
            this.AutoConnect = EmbeddedDataReader.ReadInt32(372) != 0;
        }
    }
}
