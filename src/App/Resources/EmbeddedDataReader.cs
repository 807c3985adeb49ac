/*
 * Loads the embedded text resource into a map from integer key to text, then parses entries on
 * demand as int or float with the invariant culture; Initialize must run before any read.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace App.Resources
{
    /// <summary>
    /// The program's numbers, from the embedded data file EmbeddedData.txt: one "offset value"
    /// pair a line, loaded by Initialize.
    /// </summary>
    internal static class EmbeddedDataReader
    {
        private static readonly Dictionary<int, string> values = new Dictionary<int, string>();

        public static void Initialize()
        {
            using (TextReader reader = new StreamReader(typeof(EmbeddedDataReader).Assembly.GetManifestResourceStream("App.Resources.EmbeddedData.txt")))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Runs of spaces count as one separator; lines without exactly two tokens are
                    // skipped, and a repeated key keeps its last value.
                    string[] pair = line.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
                    if (pair.Length == 2)
                    {
                        values[int.Parse(pair[0], CultureInfo.InvariantCulture)] = pair[1];
                    }
                }
            }
        }

        public static int ReadInt32(int offset)
        {
            // An unloaded key throws KeyNotFoundException; non-numeric text throws
            // FormatException.
            return int.Parse(values[offset], CultureInfo.InvariantCulture);
        }

        public static float ReadSingle(int offset)
        {
            return float.Parse(values[offset], CultureInfo.InvariantCulture);
        }
    }
}
