using System;

namespace App.Resources
{
    internal sealed class PartitionEntry
    {
        public string Name;
        public string FileName;
        public int StartSector;
        public int SectorCount;
        public uint LoadAddress;
        public int Id;
        public uint ExecuteAddress;
        public int Type;
        public uint Crc;
        public int ReadOffset;
        public uint Length;
        public int Attributes;
        public uint Checksum;
        public int Group;
        public bool IsActive;
        public bool IsHidden;
        public bool IsReadOnly;
        public bool IsBackup;
        public bool IsSecure;
        public string Label;

        public PartitionEntry()
        {
        }

        /// <summary>
        /// Parameter names do not match the fields they fill: for example lApType goes to
        /// StartSector and lApFixLength to IsActive. Match arguments by position, not by name.
        /// </summary>
        public PartitionEntry(string lModelName, string lRegionCode, int lApType, int lCpType, uint lApStartAddr, int lApLength, bool lApFixLength, uint lApExecAddr, int lTpType, bool lTpFixLength, uint lOvCpStartAddr, int lOvCpLength, bool lOvCpFixLength, uint lCpMonAddr, int lCpType_Mon, bool lCpFixLength_Mon, uint lApMonAddr, int lApType_Mon, bool lApFixLength_Mon)
        {
            this.Name = lModelName;
            this.FileName = lRegionCode;
            this.StartSector = lApType;
            this.SectorCount = lCpType;
            this.LoadAddress = lApStartAddr;
            this.Id = lApLength;
            this.ExecuteAddress = lApExecAddr;
            this.Type = lTpType;
            this.Crc = lOvCpStartAddr;
            this.ReadOffset = lOvCpLength;
            this.Length = lCpMonAddr;
            this.Attributes = lCpType_Mon;
            this.Checksum = lApMonAddr;
            this.Group = lApType_Mon;
            this.IsActive = lApFixLength;
            this.IsHidden = lTpFixLength;
            this.IsReadOnly = lOvCpFixLength;
            this.IsBackup = lCpFixLength_Mon;
            // Label is never set here, so it stays null after either constructor.
            this.IsSecure = lApFixLength_Mon;
        }
    }
}
