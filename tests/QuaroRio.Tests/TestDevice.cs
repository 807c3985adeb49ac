using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using App.Resources;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaroRio.Tests
{
    /// <summary>
    /// A stand-in device (its lun 0 flash file) and an update package, laid out as the data file
    /// places them, and the form started the way Startup.Main starts it.
    /// </summary>
    internal static class TestDevice
    {
        public const string Marker = "[QuaroRio firmware version record: the version follows.]";
        public const string Main = "261214#1273", Second = "26121401", OldMain = "251101#1273", OldSecond = "25110100";
        public const string DongleFirmware = "QuaroRio dongle GPS firmware ver=4.1.2=", DongleDatabase = "261214";

        public static readonly string FlashFile = Path.Combine(Path.GetTempPath(), "quarorio-tests-flash") + ".0";
        private static readonly string PackageFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "package");

        static TestDevice()
        {
            Environment.SetEnvironmentVariable("UMSPT_FLASH", FlashFile.Substring(0, FlashFile.Length - 2));
            EmbeddedDataReader.Initialize();
        }

        /// <summary>
        /// A flash of size bytes with a product line naming model (none when null) and older
        /// version pages, and a package with newer versions for that model's layout.
        /// </summary>
        public static void Make(string model, int size = 0x10000)
        {
            byte[] flash = new byte[size];
            if (model != null)
            {
                Put(flash, 0, Encoding.ASCII.GetBytes("QuaroRio," + model + ",Quaro,0001,STM32,1.0"));
            }
            Directory.CreateDirectory(PackageFolder);
            foreach (string file in Directory.GetFiles(PackageFolder))
            {
                File.Delete(file);
            }
            if (model == "#117")
            {
                Put(flash, 0x100, Page("QuaroRio dongle GPS firmware ver=4.1.1=251101"));
                WriteImage("BootHeader", 1024, DongleFirmware);
                WriteImage("ImageData", 2048, DongleDatabase);
            }
            else
            {
                Put(flash, 0x100, Page(Marker + "#1282" + OldMain));
                Put(flash, 0x200, Page(Marker + "#1282" + OldSecond));
                WriteImage("BootHeader", 1024, Main);
                WriteImage("BootLoader", 1024, Second);
                WriteImage("ImageData", 4096, "image");
                WriteImage("ChecksumData", 512, "checksum");
            }
            File.WriteAllBytes(FlashFile, flash);
        }

        public static uint Address(string image)
        {
            switch (image)
            {
                case "BootHeader": return 0x400;
                case "BootLoader": return 0x800;
                case "ChecksumData": return 0x1000;
                default: return 0x4000;
            }
        }

        public static byte[] Image(string name)
        {
            return File.ReadAllBytes(Path.Combine(PackageFolder, name + ".bin"));
        }

        /// <summary>
        /// count bytes of the flash file from address on.
        /// </summary>
        public static byte[] Flash(uint address, int count)
        {
            byte[] part = new byte[count];
            Array.Copy(File.ReadAllBytes(FlashFile), address, part, 0, count);
            return part;
        }

        /// <summary>
        /// An image of 0xFF bytes that holds the marker, the version text and a NUL.
        /// </summary>
        public static byte[] MakeImage(int size, int at, string version)
        {
            byte[] image = new byte[size];
            for (int i = 0; i < size; i++) image[i] = 0xFF;
            Put(image, at, Encoding.ASCII.GetBytes(Marker + version + "\0"));
            return image;
        }

        public static QuaroRio Start()
        {
            Application.EnableVisualStyles();
            return new QuaroRio();
        }

        public static void Click(QuaroRio form, string handler)
        {
            typeof(QuaroRio).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Clicks Download and pumps the window's messages until the update, run there, ends.
        /// </summary>
        public static void Download(QuaroRio form)
        {
            _ = form.Handle;
            Click(form, "OnDownloadClicked");
            Thread download = Get<Thread>(form, "downloadThread");
            while (download.IsAlive)
            {
                Application.DoEvents();
            }
        }

        public static T Get<T>(QuaroRio form, string field)
        {
            return (T)typeof(QuaroRio).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static void Set(QuaroRio form, string field, object value)
        {
            typeof(QuaroRio).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        public static string Text(QuaroRio form, string control)
        {
            return Get<Control>(form, control).Text;
        }

        /// <summary>
        /// A 256-byte version page: the text, then '=' fill.
        /// </summary>
        public static byte[] Page(string text)
        {
            return Encoding.ASCII.GetBytes(text.PadRight(256, '='));
        }

        private static void WriteImage(string name, int size, string version)
        {
            File.WriteAllBytes(Path.Combine(PackageFolder, name + ".bin"), MakeImage(size, 16, version));
        }

        private static void Put(byte[] target, int at, byte[] bytes)
        {
            Array.Copy(bytes, 0, target, at, bytes.Length);
        }
    }
}
