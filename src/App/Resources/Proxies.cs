using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace App.Resources
{
    // One small static class per call that the form and Startup route through.

    internal static class BootstrapHolder
    {
        public static void Initialize()
        {
            using (Stream data = typeof(BootstrapHolder).Assembly.GetManifestResourceStream("App.Resources.EmbeddedData.txt"))
            {
                EmbeddedDataReader.Load(new StreamReader(data));
            }
        }
    }

    internal static class AnchorHolder
    {
        public static void Invoke() { Application.EnableVisualStyles(); }
    }

    internal static class FlagHolder
    {
        public static void Invoke(bool value) { Application.SetCompatibleTextRenderingDefault(value); }
    }

    internal static class InstanceHolder144
    {
        public static QuaroRio.QuaroRio Invoke() { return new QuaroRio.QuaroRio(); }
    }

    internal static class InstanceHolder034
    {
        public static void Invoke(Form form) { Application.Run(form); }
    }

    internal static class InstanceHolder085
    {
        public static Color Invoke() { return Color.White; }
    }

    internal static class InstanceHolder026
    {
        public static Color Invoke() { return Color.Navy; }
    }

    internal static class InstanceHolder135
    {
        public static Color Invoke() { return Color.Black; }
    }

    internal static class ApplicationInfo
    {
        public static Color Invoke() { return Color.Red; }
    }

    internal static class InstanceHolder116
    {
        public static void Invoke(QuaroRio.QuaroRio form, Color color, string text, bool picture) { form.Change_ProgressBar_Text(color, text, picture); }
    }

    internal static class InstanceHolder054
    {
        public static void Invoke(QuaroRio.QuaroRio form, Color color, string gpsVer, string rdVer, string deviceName) { form.Change_VerLabel(color, gpsVer, rdVer, deviceName); }
    }

    internal static class InstanceHolder059
    {
        public static void Invoke(QuaroRio.QuaroRio form, Color color, string gpsVer, string rdVer, string deviceName) { form.Change_VerLabel_Dongle(color, gpsVer, rdVer, deviceName); }
    }

    internal static class InstanceHolder077
    {
        public static void Invoke(QuaroRio.QuaroRio form) { form.catch_decc(); }
    }

    internal static class ElmHolder
    {
        public static void Invoke(QuaroRio.QuaroRio form) { form.Device_Set_Update(); }
    }

    internal static class InstanceHolder029
    {
        public static void Invoke(QuaroRio.QuaroRio form, byte[] data, uint address, int pageSize, int lun, int memoryType, int start, int end, int progressGap) { form.Download_Process_Fast(data, address, pageSize, lun, memoryType, start, end, progressGap); }
    }

    internal static class UintFieldWriter
    {
        public static void Invoke(QuaroRio.QuaroRio form, byte[] data, uint address, int pageSize, int lun, int memoryType, int start, int end, int progressGap) { form.Download_Process_McuDB_Index(data, address, pageSize, lun, memoryType, start, end, progressGap); }
    }

    internal static class InstanceHolder028
    {
        public static void Invoke(QuaroRio.QuaroRio form, byte[] data, uint address, int pageSize, int lun, int memoryType, int start, int end) { form.Download_Process(data, address, pageSize, lun, memoryType, start, end); }
    }

    internal static class InstanceHolder117
    {
        public static void Invoke(QuaroRio.QuaroRio form, byte[] data, uint address, int pageSize, int lun, int memoryType, int start, int end) { form.Download_Process_Dongle(data, address, pageSize, lun, memoryType, start, end); }
    }

    internal static class KelpHolder
    {
        public static void Invoke(QuaroRio.QuaroRio form, int errorCheck) { form.End_Process(errorCheck); }
    }

    internal static class InstanceHolder060
    {
        public static void Invoke(QuaroRio.QuaroRio form, int errorCheck) { form.End_Process(errorCheck); }
    }

    internal static class InstanceHolder051
    {
        public static byte[] Invoke(QuaroRio.QuaroRio form, string currVer, string updateVer, int pageSize) { return form.Device_Create_NewMagicCode(currVer, updateVer, pageSize); }
    }

    internal static class InstanceHolder093
    {
        public static byte[] Invoke(QuaroRio.QuaroRio form, string gpsFw, string db, int pageSize) { return form.Device_Create_NewMagicCode_Dongle(gpsFw, db, pageSize); }
    }

    internal static class InstanceHolder099
    {
        public static string Invoke(QuaroRio.QuaroRio form, string updateVer) { return form.Chage_UpdateVer_ToDateCode(updateVer); }
    }

    internal static class InstanceHolder105
    {
        public static bool Invoke(QuaroRio.QuaroRio form, string currVer, string updateVer) { return form.Device_Compare_Vesrion(currVer, updateVer); }
    }

    internal static class UmberHolder
    {
        public static bool Invoke(QuaroRio.QuaroRio form, string currVer, string updateVer) { return form.Device_Compare_Vesrion2(currVer, updateVer); }
    }

    internal static class InstanceHolder009
    {
        public static int Invoke(byte[] data, int lun, uint address, int size) { return QuaroRio.QuaroRio.Write_Data_array(data, lun, address, size); }
    }

    internal static class InstanceHolder058
    {
        public static string Call(string s, int start, int length) { return s.Substring(start, length); }
    }

    internal static class InstanceHolder132
    {
        public static string Call(string s, int start) { return s.Substring(start); }
    }

    internal static class InstanceHolder055
    {
        public static string Invoke(string a, string b, string c, string d) { return string.Concat(a, b, c, d); }
    }

    internal static class IvoryHolder
    {
        public static string Invoke(string a, string b, string c) { return string.Concat(a, b, c); }
    }

    internal static class QuartzHolder
    {
        public static string Invoke(string a, string b) { return string.Concat(a, b); }
    }

    internal static class InstanceHolder046
    {
        public static bool Invoke(string a, string b) { return string.Equals(a, b); }
    }

    internal static class InstanceHolder044
    {
        public static string[] Call(string s, char[] separator) { return s.Split(separator); }
    }

    internal static class InstanceHolder103
    {
        public static string Call(string s) { return s.ToUpper(); }
    }

    internal static class InstanceHolder086
    {
        public static Encoding Invoke() { return Encoding.ASCII; }
    }

    internal static class SignatureKeyProvider
    {
        public static Encoding Invoke() { return Encoding.ASCII; }
    }

    internal static class LanternHolder
    {
        public static byte[] Call(Encoding encoding, string s) { return encoding.GetBytes(s); }
    }

    internal static class StringDecoder
    {
        public static string Call(Encoding encoding, byte[] bytes) { return encoding.GetString(bytes); }
    }

    internal static class InstanceHolder131
    {
        public static string Invoke(char[] chars) { return new string(chars); }
    }

    internal static class CharArrayConverter
    {
        public static char[] Call(string s) { return s.ToCharArray(); }
    }

    internal static class CharArrayLength
    {
        public static int Length(char[] array) { return array.Length; }
    }

    internal static class ByteArrayLength
    {
        public static int Length(byte[] array) { return array.Length; }

        public static int Get(byte[] array) { return array.Length; }
    }

    internal static class BufferFactory
    {
        public static byte[] Create(int size) { return new byte[size]; }
    }

    internal static class CharArrayFactory
    {
        public static char[] Create(int size) { return new char[size]; }
    }

    internal static class ControlText
    {
        public static void Call(Control control, string text) { control.Text = text; }
    }
}
