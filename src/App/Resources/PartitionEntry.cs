/*
 * Plain data record for one table row: a name and region code, paired uint addresses and int
 * sizes, and five flags. PartitionTable builds rows through the long constructor and reads Name
 * and RegionCode when searching.
 */
using System;

namespace App.Resources
{
    internal sealed class PartitionEntry
    {
        /// <summary>
        /// Matched by exact, case-sensitive string equality in PartitionTable.FindPartition.
        /// </summary>
        public string Name;
        /// <summary>
        /// FindPartition skips a row whose RegionCode equals the given suffix when asked to.
        /// </summary>
        public string RegionCode;
        public int Layout;
        public int SectorCount;
        public uint BootHeaderAddress;
        public int MainPageSize;
        public uint BootLoaderAddress;
        public int SecondPageSize;
        public uint ChecksumAddress;
        public int ChecksumPageSize;
        public uint Length;
        public int Attributes;
        public uint ImageAddress;
        public int ImagePageSize;
        public bool MainNeedsUpdate;
        public bool SecondNeedsUpdate;
        public bool IsReadOnly;
        public bool IsBackup;
        public bool IsSecure;
        /// <summary>
        /// Neither constructor assigns Label, so it stays null unless a caller sets it.
        /// </summary>
        public string Label;

        /// <summary>
        /// Leaves every field at its default: strings null, numbers zero, flags false.
        /// </summary>
        public PartitionEntry()
        {
        }

        /// <summary>
        /// Parameter names do not match the fields they fill: for example lApType goes to
        /// Layout and lApFixLength to MainNeedsUpdate. Match arguments by position, not by name.
        /// </summary>
        public PartitionEntry(string lModelName, string lRegionCode, int lApType, int lCpType, uint lApStartAddr, int lApLength, bool lApFixLength, uint lApExecAddr, int lTpType, bool lTpFixLength, uint lOvCpStartAddr, int lOvCpLength, bool lOvCpFixLength, uint lCpMonAddr, int lCpType_Mon, bool lCpFixLength_Mon, uint lApMonAddr, int lApType_Mon, bool lApFixLength_Mon)
        {
            this.Name = lModelName;
            this.RegionCode = lRegionCode;
            this.Layout = lApType;
            this.SectorCount = lCpType;
            this.BootHeaderAddress = lApStartAddr;
            this.MainPageSize = lApLength;
            this.BootLoaderAddress = lApExecAddr;
            this.SecondPageSize = lTpType;
            this.ChecksumAddress = lOvCpStartAddr;
            this.ChecksumPageSize = lOvCpLength;
            this.Length = lCpMonAddr;
            this.Attributes = lCpType_Mon;
            this.ImageAddress = lApMonAddr;
            this.ImagePageSize = lApType_Mon;
            // The five flags come last and take the five bool parameters in the order they appear.
            this.MainNeedsUpdate = lApFixLength;
            this.SecondNeedsUpdate = lTpFixLength;
            this.IsReadOnly = lOvCpFixLength;
            this.IsBackup = lCpFixLength_Mon;
            this.IsSecure = lApFixLength_Mon;
        }
    }
}
