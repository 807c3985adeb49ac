using System;

namespace QuaroRio
{
    public static class MidMethods
    {
        /// <summary>
        /// At most length characters of str from startIndex on; empty when startIndex is past the end.
        /// </summary>
        public static string mid(string str, int length, int startIndex)
        {
            if (startIndex >= str.Length)
            {
                return "";
            }
            return str.Substring(startIndex, Math.Min(length, str.Length - startIndex));
        }
    }
}
