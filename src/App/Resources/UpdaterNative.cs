/*
 * Declares entry points into a native updater library for connecting, disconnecting and exchanging
 * data with a device. Every call uses the cdecl convention, and each EntryPoint names the exported
 * function, so the C# method names can change but the EntryPoint strings must match the library's
 * exports.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace App.Resources
{
    internal sealed class UpdaterNative
    {
        [DllImport("UMSPTUpdater.dll", EntryPoint="Connect_USB", CallingConvention=CallingConvention.Cdecl)]
        public static extern int ConnectUsb();
        [DllImport("UMSPTUpdater.dll", EntryPoint="Disconnect_USB", CallingConvention=CallingConvention.Cdecl)]
        public static extern int DisconnectUsb();
        [DllImport("UMSPTUpdater.dll", EntryPoint="Read_Data", CallingConvention=CallingConvention.Cdecl)]
        public static extern int ReadData(byte command, int value);
        /// <summary>
        /// Returns a raw native pointer, so the caller must copy the bytes out with Marshal.Copy or
        /// similar, using the length passed in.
        /// </summary>
        [DllImport("UMSPTUpdater.dll", EntryPoint="Read_Data_array", CallingConvention=CallingConvention.Cdecl)]
        public static extern IntPtr ReadDataArray(byte command, int value, int address, int length);
        [DllImport("UMSPTUpdater.dll", EntryPoint="Read_Data_array_M", CallingConvention=CallingConvention.Cdecl)]
        public static extern IntPtr ReadDataArrayM(byte command, int value, int cmdmask, int address, int length);
        /// <summary>
        /// A byte[] argument is passed as a pointer to the array's first element for the duration
        /// of the call, so length must not exceed the array's size.
        /// </summary>
        [DllImport("UMSPTUpdater.dll", EntryPoint="Read_Write_Data_array", CallingConvention=CallingConvention.Cdecl)]
        public static extern int ReadWriteDataArray(byte[] data, int value, uint address, int length);
        [DllImport("UMSPTUpdater.dll", EntryPoint="Write_Data", CallingConvention=CallingConvention.Cdecl)]
        public static extern int WriteData(byte command, int value);
        [DllImport("UMSPTUpdater.dll", EntryPoint="Write_Data_array", CallingConvention=CallingConvention.Cdecl)]
        public static extern int WriteDataArray(byte[] bData, int value, uint address, int length);
        [DllImport("UMSPTUpdater.dll", EntryPoint="Write_Data_array_M", CallingConvention=CallingConvention.Cdecl)]
        public static extern int WriteDataArrayM(byte[] data, int value, uint address, int length, int cmdmask);
    }
}
