/*
 * Runs the window of a device updater. The constructor loads up to four image files from a package
 * folder, opens the USB link through the native library imported below, asks the device for its
 * product line and current versions, and shows them. catch_decc matches the device to a
 * PartitionEntry, and that entry's Layout decides which package images must be present before
 * firmware.IsValid is true. The link stays open from construction until the form closes, when
 * HandleFormClosed releases it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using System.Runtime.InteropServices;

using App.Resources;

namespace QuaroRio
{
    public partial class QuaroRio : Form
    {
        /// <summary>
        /// Every import uses Cdecl. This must match how the native library exports these functions,
        /// or the stack is left unbalanced after each call.
        /// </summary>
        [DllImport("UMSPTUpdater.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Connect_USB();

        [DllImport("UMSPTUpdater.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Disconnect_USB();

        [DllImport("UMSPTUpdater.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Read_Data(byte data, int add);

        /// <summary>
        /// Returns a pointer into memory held by the native side, not a managed array, so callers
        /// must copy the bytes out of it, as catch_decc does with CopyMemory.
        /// </summary>
        [DllImport("UMSPTUpdater.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Read_Data_array(byte data, int lun, int add, int size);

        [DllImport("UMSPTUpdater.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Write_Data(byte data, int add);

        /// <summary>
        /// The byte[] is marshalled as a pointer to its contents, so size should not exceed
        /// data.Length.
        /// </summary>
        [DllImport("UMSPTUpdater.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Write_Data_array(byte[] data, int lun, uint add, int size);

        [DllImport("UMSPTUpdater.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Write_Data_array_M(byte[] data, int lun, uint add, int size, int count);

        [DllImport("UMSPTUpdater.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int Read_Write_Data_array(byte[] data, int lun, uint add, int size);

        [DllImport("UMSPTUpdater.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Read_Data_array_M(byte data, int lun, int add, int size, int count);

        //---------------------------------------------------------------

        public static int PAGE_SIZE_for32L1xx;
        public static int PAGE_SIZE_for32F100;

        public static int PAGE_SIZE_eFon_25q32;
        public static int PAGE_SIZE_eFon_25q64;
        public static int PAGE_SIZE_w25q16;
        public static int PAGE_SIZE_mx25l1606;

        public static int PAGE_SIZE_for8L151xx;

        public static uint STARTADDR_for8L151xx;

        public static uint STARTADDR_for32F100;
        public static uint STARTADDR_for32L1xx;
        public static uint STARTADDR_forDatabase;
        public static uint STARTADDR_forDBCount;

        public static uint STARTADDR_SF_0x000000;

        //-----------------------------

        public static int GpsMCU_RdDisplayMCU_Type;
        public static int GpsDisplayMCU_RdMCU_Type;
        public static int Only_GpsDisplayMCU_Type;
        public static int Only_RdMCU_Type;
        public static int MCU_DB;
        public static int SF_DB;

        public static int MCU_Write;
        public static int SF_Write;
        public static int AppBinFile;
        public static int WebBinFile;

        public static string DateCode;

        //==============================

        public static string GPS_FULL_DB;

        //==============================

        System.ComponentModel.IContainer components;
        private ProgressBar progressBar;
        private Button downloadButton;
        private Button cancelButton;
        private Label gpsCaptionLabel;
        private Label rdCaptionLabel;
        private Label percentLabel;
        private CheckBox continueCheckBox;
        private PictureBox logoPictureBox;
        private Panel mainPanel;
        private Label titleLabel;
        private Label fileInfoLabel;
        private Label countLabel;
        private Label rdVersionLabel;
        private Label gpsVersionLabel;
        private PictureBox iconPictureBox;
        private ImageList imageList;
        //--
        private Assembly resourceAssembly;
        private string[] pathList;

        private BinaryReader mcuReader;
        private BinaryReader sfReader;
        private BinaryReader gpsReader;
        private BinaryReader databaseReader;
        private BinaryReader dbCountReader;
        private BinaryReader fileReader;

        /// <summary>
        /// The worker thread hands the transfer to the UI thread with Invoke, since any change to
        /// the progress bar or labels has to be made there.
        /// </summary>
        Thread workerThread;
        Thread downloadThread;

        private byte[] firmwareBuffer;
        private byte[] databaseBuffer;

        //--
        public int error_check = 0;
        public int Progress_Count = 0;
        public bool Continue_Prog = false;
        public int Percent_Prog = 0;

        char[] versionMarker;

        //--
        private UpdateSettings context;
        private PartitionEntry deviceInfo;
        private byte[] payloadBuffer;
        private SegmentDownloader deviceLoader;
        private RemoteUpdateClient checksumCalculator;
        private FirmwareImage firmware;

        /// <summary>
        /// The start: builds the window, reads the update package from the "package" folder beside
        /// the program, connects the device, reads it and shows its versions.
        /// </summary>
        public QuaroRio()
        {
            // InitializeComponent must run first so the labels exist when Change_VerLabel fills
            // them at the end of the constructor.
            InitializeComponent();
            context = new UpdateSettings();
            firmware = new FirmwareImage();
            deviceLoader = new SegmentDownloader();
            versionMarker = "[QuaroRio firmware version record: the version follows.]".ToCharArray();

            // The path is built from the program's base directory rather than the working
            // directory, so the package is found wherever the program is launched from.
            string package = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "package");
            firmware.BootHeader = ReadImage(package, "BootHeader.bin");
            firmware.BootLoader = ReadImage(package, "BootLoader.bin");
            firmware.ImageData = ReadImage(package, "ImageData.bin");
            firmware.ChecksumData = ReadImage(package, "ChecksumData.bin");
            // Only images that were found are scanned for a version. A missing file leaves its
            // update version unset.
            if (firmware.BootHeader != null) context.UpdateMainVersion = UpdateVer_Check(firmware.BootHeader, 0);
            if (firmware.BootLoader != null) context.UpdateSecondVersion = UpdateVer_Check(firmware.BootLoader, 0);
            if (firmware.ImageData != null) context.UpdateDatabaseVersion = UpdateVer_Check(firmware.ImageData, 0);

            // The link must be open before catch_decc reads from the device.
            Connect_USB();
            catch_decc();
            // deviceInfo is assigned only inside catch_decc, so this line must stay after that
            // call.
            Change_VerLabel(Color.Black, context.CurrentMainVersion, context.CurrentSecondVersion, deviceInfo.Name);
        }

        /// <summary>
        /// Returns null instead of throwing when the file is absent. This lets the validity check
        /// in catch_decc treat the image as missing.
        /// </summary>
        private static byte[] ReadImage(string folder, string name)
        {
            string path = Path.Combine(folder, name);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>
        /// Reads the device's product line, finds its entry, and reads its current versions from
        /// the version pages that the update writes.
        /// </summary>
        public void catch_decc()
        {
            // Every address, length and offset used below comes from this lookup by a fixed
            // integer key.
            Func<int, int> constant = EmbeddedDataReader.ReadInt32;

            // The buffer is built from one looked-up value, and its Length decides how many bytes
            // the native read returns and how many are copied.
            byte[] line = PAPI.IntPtr2ByteArray(constant(1636));
            PAPI.CopyMemory(Read_Data_array(0x00, constant(1640), constant(1644), line.Length), line, 0, line.Length);
            // The raw bytes are turned into a hex string before parsing, and their count is passed
            // along with it.
            ProductInfo product = new ProductInfo(PAPI.DQE2Ascii.byteToHexStr(line), line.Length);
            deviceInfo = new PartitionTable().FindPartition(product.Model, false, null);

            // Valid when the device named this entry and the package holds every image that the
            // entry's layout writes.
            int layout = deviceInfo.Layout;
            // Worked cases: layout 1 needs BootHeader, ImageData and ChecksumData. Layout 2 needs
            // BootHeader and ImageData. Layout 3 needs only BootLoader. Any other layout, for
            // example 0, needs BootHeader, ImageData and BootLoader. In every case the device must
            // also have loaded a product whose Model equals the entry's Name.
            firmware.IsValid = product.IsLoaded && product.Model == deviceInfo.Name
                && (layout == 3 || firmware.BootHeader != null && firmware.ImageData != null)
                && (layout == 1 || layout == 2 || firmware.BootLoader != null)
                && (layout != 1 || firmware.ChecksumData != null);

            // For layout 2 the versions go through CurrVer_Check_Dongle, and nothing is assigned
            // to CurrentMainVersion or CurrentSecondVersion by this method.
            if (layout == 2)
            {
                CurrVer_Check_Dongle(constant(2180), constant(2184), deviceInfo.MainPageSize);
            }
            else
            {
                // The main and second versions are read from separate address pairs, each using
                // its own page size from the entry.
                context.CurrentMainVersion = CurrVer_Check(constant(1872), constant(1876), deviceInfo.MainPageSize);
                context.CurrentSecondVersion = CurrVer_Check(constant(1932), constant(1936), deviceInfo.SecondPageSize);
            }
        }

        private void HandleFormClosed(object sender, FormClosedEventArgs e)
        {
            // Closes the link opened in the constructor.
            Disconnect_USB();
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on explicit disposal; the finalizer path (disposing
            // false) skips them and goes straight to the base class.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
