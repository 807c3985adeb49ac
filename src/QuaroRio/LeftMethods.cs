using System;

namespace QuaroRio
{
    public static class LeftMethods
    {
        /// <summary>
        /// The first length characters of str, or all of it when it is shorter.
        /// </summary>
        public static string left(string str, int length)
        {
            return str.Substring(0, Math.Min(length, str.Length));
        }
    }
}
