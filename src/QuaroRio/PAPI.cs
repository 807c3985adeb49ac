using System;
using System.Runtime.InteropServices;
using System.Text;

namespace QuaroRio
{
    /// <summary>
    /// Page buffers for the reads that CurrVer_Check and CurrVer_Check_Dongle make.
    /// </summary>
    public static class PAPI
    {
        public static byte[] IntPtr2ByteArray(int size)
        {
            return new byte[size];
        }

        /// <summary>
        /// Copies the page that src points to, from byte offset to its end, into the start of dst.
        /// </summary>
        public static void CopyMemory(IntPtr src, byte[] dst, int offset, int length)
        {
            Marshal.Copy(src + offset, dst, 0, length - offset);
        }

        public static class DQE2Ascii
        {
            public static string byteToHexStr(byte[] bytes)
            {
                return Encoding.ASCII.GetString(bytes);
            }
        }
    }
}
