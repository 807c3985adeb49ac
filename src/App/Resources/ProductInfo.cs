/*
 * Parses one delimited text line into product fields and records in IsLoaded whether parsing
 * reached its end. The numeric fields are not set by either constructor.
 */
using System;

namespace App.Resources
{
    internal sealed class ProductInfo
    {
        public string Model;
        public string Vendor;
        public string Serial;
        public string Platform;
        public string Product;
        public string Release;
        public double Voltage;
        public double Current;
        public double Temperature;
        public double Frequency;
        public double Delay;
        public double Timeout;
        public bool IsLoaded;

        public ProductInfo()
        {
        }

        public ProductInfo(string Line, int field_size)
        {
            string str = Line;
            // Separator characters come from embedded data; Split breaks Line at each of them and
            // keeps empty fields between adjacent separators.
            char[] separator = new char[EmbeddedDataReader.ReadInt32(0)];
            separator[EmbeddedDataReader.ReadInt32(4)] = (char)EmbeddedDataReader.ReadInt32(8);
            string[] strArray = str.Split(separator);
            try
            {
                // Fields fill in order, so a line with too few parts keeps the earlier ones set
                // before the index throws.
                this.Product = strArray[EmbeddedDataReader.ReadInt32(12)];
                this.Model = strArray[EmbeddedDataReader.ReadInt32(16)];
                this.Vendor = strArray[EmbeddedDataReader.ReadInt32(20)];
                this.Serial = strArray[EmbeddedDataReader.ReadInt32(24)];
                this.Platform = strArray[EmbeddedDataReader.ReadInt32(28)];
                this.Release = strArray[EmbeddedDataReader.ReadInt32(32)];
                this.IsLoaded = EmbeddedDataReader.ReadInt32(36) != 0;
            }
            catch
            {
                // Any exception, such as IndexOutOfRangeException from a short line, lands here
                // and sets the failure value of IsLoaded.
                this.IsLoaded = EmbeddedDataReader.ReadInt32(40) != 0;
            }
        }
    }
}
