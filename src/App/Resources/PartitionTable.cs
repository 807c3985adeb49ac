/*
 * Builds a fixed table of rows from embedded integers and localized strings, then looks rows up by
 * model name. The constructor fills the private array once and FindPartition only reads it, so the
 * table does not change after construction. The public static fields are shared by every instance
 * and are not touched by the methods here.
 */
namespace App.Resources
{
    internal sealed class PartitionTable
    {
        public static int SystemOffset;
        public static int WriteTimeout;
        public static int ReadTimeout;
        public static int BootOffset;
        public static int MaxPartitions;
        public static int RecoveryOffset;
        public static int PageSize;
        public static int UserDataOffset;
        public static int BufferSize;
        public static int FactorySize;
        public static int SectorSize;
        public static uint ConfigSize;
        public static uint SystemSize;
        public static uint BootSize;
        public static uint ReservedSize;
        public static uint UserDataSize;
        public static int ReservedOffset;
        public static uint RecoverySize;
        public static int ConfigOffset;
        public static int FactoryOffset;
        public static int BlockSize;
        public static int DelayMs;
        public static int RetryCount;
        public static string ImageFolder;
        public static string OutputFolder;
        /// <summary>
        /// Slots are filled only by the constructor; a slot it never assigns stays null.
        /// </summary>
        private PartitionEntry[] partitions;

        public PartitionTable()
        {
            // The array length comes from embedded data, so a length above four leaves null slots,
            // and a row index at or beyond the length throws IndexOutOfRangeException.
            PartitionEntry[] entries = new PartitionEntry[EmbeddedDataReader.ReadInt32(64)];
            // Each row reads 17 integers at 4-byte steps after its own index word: this one takes
            // its index from 68 and its values from 72 through 136, and each later row starts 72
            // bytes further on. Addresses are cast from int to uint, so -1 becomes 4294967295;
            // flag integers become true when nonzero.
            entries[EmbeddedDataReader.ReadInt32(68)] = new PartitionEntry(LocalizedStrings.Get(72), LocalizedStrings.Get(89), EmbeddedDataReader.ReadInt32(72), EmbeddedDataReader.ReadInt32(76), (uint)EmbeddedDataReader.ReadInt32(80), EmbeddedDataReader.ReadInt32(84), EmbeddedDataReader.ReadInt32(88) != 0, (uint)EmbeddedDataReader.ReadInt32(92), EmbeddedDataReader.ReadInt32(96), EmbeddedDataReader.ReadInt32(100) != 0, (uint)EmbeddedDataReader.ReadInt32(104), EmbeddedDataReader.ReadInt32(108), EmbeddedDataReader.ReadInt32(112) != 0, (uint)EmbeddedDataReader.ReadInt32(116), EmbeddedDataReader.ReadInt32(120), EmbeddedDataReader.ReadInt32(124) != 0, (uint)EmbeddedDataReader.ReadInt32(128), EmbeddedDataReader.ReadInt32(132), EmbeddedDataReader.ReadInt32(136) != 0);
            // All four rows share the region string from Get(89), so a suffix equal to it excludes
            // every row.
            entries[EmbeddedDataReader.ReadInt32(140)] = new PartitionEntry(LocalizedStrings.Get(92), LocalizedStrings.Get(89), EmbeddedDataReader.ReadInt32(144), EmbeddedDataReader.ReadInt32(148), (uint)EmbeddedDataReader.ReadInt32(152), EmbeddedDataReader.ReadInt32(156), EmbeddedDataReader.ReadInt32(160) != 0, (uint)EmbeddedDataReader.ReadInt32(164), EmbeddedDataReader.ReadInt32(168), EmbeddedDataReader.ReadInt32(172) != 0, (uint)EmbeddedDataReader.ReadInt32(176), EmbeddedDataReader.ReadInt32(180), EmbeddedDataReader.ReadInt32(184) != 0, (uint)EmbeddedDataReader.ReadInt32(188), EmbeddedDataReader.ReadInt32(192), EmbeddedDataReader.ReadInt32(196) != 0, (uint)EmbeddedDataReader.ReadInt32(200), EmbeddedDataReader.ReadInt32(204), EmbeddedDataReader.ReadInt32(208) != 0);
            entries[EmbeddedDataReader.ReadInt32(212)] = new PartitionEntry(LocalizedStrings.Get(117), LocalizedStrings.Get(89), EmbeddedDataReader.ReadInt32(216), EmbeddedDataReader.ReadInt32(220), (uint)EmbeddedDataReader.ReadInt32(224), EmbeddedDataReader.ReadInt32(228), EmbeddedDataReader.ReadInt32(232) != 0, (uint)EmbeddedDataReader.ReadInt32(236), EmbeddedDataReader.ReadInt32(240), EmbeddedDataReader.ReadInt32(244) != 0, (uint)EmbeddedDataReader.ReadInt32(248), EmbeddedDataReader.ReadInt32(252), EmbeddedDataReader.ReadInt32(256) != 0, (uint)EmbeddedDataReader.ReadInt32(260), EmbeddedDataReader.ReadInt32(264), EmbeddedDataReader.ReadInt32(268) != 0, (uint)EmbeddedDataReader.ReadInt32(272), EmbeddedDataReader.ReadInt32(276), EmbeddedDataReader.ReadInt32(280) != 0);
            // If two rows read the same index, the later row overwrites the earlier one.
            entries[EmbeddedDataReader.ReadInt32(284)] = new PartitionEntry(LocalizedStrings.Get(142), LocalizedStrings.Get(89), EmbeddedDataReader.ReadInt32(288), EmbeddedDataReader.ReadInt32(292), (uint)EmbeddedDataReader.ReadInt32(296), EmbeddedDataReader.ReadInt32(300), EmbeddedDataReader.ReadInt32(304) != 0, (uint)EmbeddedDataReader.ReadInt32(308), EmbeddedDataReader.ReadInt32(312), EmbeddedDataReader.ReadInt32(316) != 0, (uint)EmbeddedDataReader.ReadInt32(320), EmbeddedDataReader.ReadInt32(324), EmbeddedDataReader.ReadInt32(328) != 0, (uint)EmbeddedDataReader.ReadInt32(332), EmbeddedDataReader.ReadInt32(336), EmbeddedDataReader.ReadInt32(340) != 0, (uint)EmbeddedDataReader.ReadInt32(344), EmbeddedDataReader.ReadInt32(348), EmbeddedDataReader.ReadInt32(352) != 0);
            this.partitions = entries;
        }

        /// <summary>
        /// Linear scan for the first entry whose Name equals ModelName. Only when RemoveSufix is
        /// true are entries whose RegionCode equals suffix skipped.
        /// </summary>
        public PartitionEntry FindPartition(string ModelName, bool RemoveSufix, string suffix)
        {
            // Start index and step are both embedded values, so the scan may begin past zero or
            // skip rows.
            int index = EmbeddedDataReader.ReadInt32(48);
            while (index < this.partitions.Length)
            {
                if (ModelName == this.partitions[index].Name)
                {
                    // With RemoveSufix false any name match returns; with it true, a match whose
                    // region equals suffix is passed over and the scan continues to later rows.
                    if (!RemoveSufix || !(this.partitions[index].RegionCode == suffix))
                    {
                        return this.partitions[index];
                    }
                }
                index += EmbeddedDataReader.ReadInt32(56);
            }
            // Reached when no row qualifies, for example RemoveSufix true with suffix equal to the
            // shared region code; the result is whatever row sits at this embedded index.
            return this.partitions[EmbeddedDataReader.ReadInt32(60)];
        }
    }
}
