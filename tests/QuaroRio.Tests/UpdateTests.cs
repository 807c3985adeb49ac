/*
 * Drives whole downloads through the window and checks the flash afterwards, then calls the form's
 * update steps one by one. TestDevice.Download clicks Download and pumps messages with
 * Application.DoEvents until the download thread ends, so WinForms timers can fire mid-download
 * and act as a user's Cancel or close. Expected bytes come from the package images, compared with
 * the flash file at each image's address.
 */
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using App.Resources;
using Xunit;

namespace QuaroRio.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Per model: the images its layout writes and the versions shown after; #92 writes
        /// ChecksumData instead of BootLoader and keeps the old second version, #117 shows "4.1.2"
        /// and an empty second label, #142 writes only BootLoader.
        /// </summary>
        [Theory]
        [InlineData("#72", "BootHeader ImageData BootLoader", TestDevice.Main, TestDevice.Second)]
        [InlineData("#92", "BootHeader ImageData ChecksumData", TestDevice.Main, TestDevice.OldSecond)]
        [InlineData("#117", "BootHeader ImageData", "4.1.2", "")]
        [InlineData("#142", "BootLoader", TestDevice.OldMain, TestDevice.Second)]
        public void DownloadWritesTheLayoutsImagesAndShowsTheNewVersions(string model, string images, string main, string second)
        {
            TestDevice.Make(model);
            using (QuaroRio form = TestDevice.Start())
            {
                bool offTheWindowsThread = false;
                // The handler records whether any progress text change ran off the window's
                // thread; InvokeRequired is true only there.
                TestDevice.Get<Label>(form, "percentLabel").TextChanged += (sender, e) => offTheWindowsThread |= form.InvokeRequired;
                // A second run on the already updated device must succeed and write the same bytes
                // again.
                for (int run = 0; run < 2; run++)
                {
                    TestDevice.Download(form);
                    Assert.False(offTheWindowsThread);
                    Assert.Equal("Update successful", TestDevice.Text(form, "percentLabel"));
                    Assert.Equal(main, TestDevice.Text(form, "gpsVersionLabel"));
                    Assert.Equal(second, TestDevice.Text(form, "rdVersionLabel"));
                    foreach (string image in images.Split(' '))
                    {
                        byte[] expected = TestDevice.Image(image);
                        Assert.Equal(expected, TestDevice.Flash(TestDevice.Address(image), expected.Length));
                    }
                }
            }
        }

        [Fact]
        public void DownloadOntoAFlashTooSmallForTheImageFails()
        {
            // The flash ends at 0x4800 but ImageData, 4096 bytes at 0x4000, needs up to 0x5000, so
            // the download fails.
            TestDevice.Make("#92", 0x4800);
            using (QuaroRio form = TestDevice.Start())
            {
                TestDevice.Download(form);
                Assert.Equal("Software update failed", TestDevice.Text(form, "percentLabel"));
                Assert.Equal(Color.Red, TestDevice.Get<Label>(form, "percentLabel").ForeColor);
                Assert.True(TestDevice.Get<Button>(form, "downloadButton").Enabled);
            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("#999")]
        public void DownloadOnAnAbsentOrUnknownProductEndsInvalidAndCancelGivesTheButtonBack(string model)
        {
            // A null model leaves the flash without a product line; "#999" names a model with no
            // layout entry of its own.
            TestDevice.Make(model);
            byte[] before = TestDevice.Flash(0, 0x10000);
            using (QuaroRio form = TestDevice.Start())
            {
                TestDevice.Download(form);
                Assert.Equal("#1484", TestDevice.Text(form, "percentLabel"));
                Assert.Equal(Color.Red, TestDevice.Get<Label>(form, "percentLabel").ForeColor);
                // Download stays disabled and the flash is byte for byte unchanged; only Cancel
                // re-enables Download.
                Assert.False(TestDevice.Get<Button>(form, "downloadButton").Enabled);
                Assert.Equal(before, TestDevice.Flash(0, 0x10000));

                TestDevice.Click(form, "OnCancelClicked");
                Assert.True(TestDevice.Get<Button>(form, "downloadButton").Enabled);
                Assert.False(TestDevice.Get<Button>(form, "cancelButton").Enabled);
            }
        }

        [Fact]
        public void CancelDuringADownloadResetsTheLabelsAndButtons()
        {
            TestDevice.Make("#92");
            using (QuaroRio form = TestDevice.Start())
            using (Timer cancel = new Timer { Interval = 100 })
            {
                // seen is filled inside the tick, so if Cancel never fired during the download it
                // stays null and the comparison fails.
                object[] seen = null;
                cancel.Tick += (sender, e) =>
                {
                    // A click on Cancel, taken by the message loop that the download's waits pump.
                    cancel.Stop();
                    // An enabled Cancel button is how the test knows a download was running when
                    // the tick came.
                    bool downloading = TestDevice.Get<Button>(form, "cancelButton").Enabled;
                    TestDevice.Click(form, "OnCancelClicked");
                    seen = new object[] { downloading, TestDevice.Text(form, "gpsVersionLabel"), TestDevice.Text(form, "rdVersionLabel"), form.Text,
                        TestDevice.Get<Button>(form, "downloadButton").Enabled, TestDevice.Get<Button>(form, "cancelButton").Enabled };
                };
                cancel.Start();
                TestDevice.Download(form);
                // Cancel clears both labels and swaps the buttons back; ImageData's last page,
                // 0x4000 + 4096 - 256 = 0x4F00, stays zero as Make created it.
                Assert.Equal(new object[] { true, "", "", "Updater - #92", true, false }, seen);
                // The download stopped: the image's last page is not written.
                Assert.Equal(new byte[256], TestDevice.Flash(TestDevice.Address("ImageData") + 4096 - 256, 256));
            }
        }

        [Fact]
        public void ClosingTheWindowDuringADownloadEndsTheProgram()
        {
            TestDevice.Make("#92");
            QuaroRio form = TestDevice.Start();
            bool closedDuringTheDownload = false, endedByTheWatchdog = false;
            using (Timer close = new Timer { Interval = 100 })
            // Past 10 s the test ends Application.Run itself and fails.
            using (new System.Threading.Timer(_ => { endedByTheWatchdog = true; Application.Exit(); }, null, 10000, -1))
            {
                // The download starts from Shown, inside the real message loop that
                // Application.Run runs, not from TestDevice.Download.
                form.Shown += (sender, e) => TestDevice.Click(form, "OnDownloadClicked");
                close.Tick += (sender, e) =>
                {
                    // A close from the window manager, taken by the message loop that the download's waits pump.
                    close.Stop();
                    closedDuringTheDownload = TestDevice.Get<Button>(form, "cancelButton").Enabled;
                    // Close comes while the download thread still runs; the test passes only if
                    // Run returns before the ten-second watchdog.
                    form.Close();
                };
                close.Start();
                // As Startup.Main runs the window.
                Application.Run(form);
            }
            // Joining waits for the download thread to finish before the flags are checked, so the
            // test does not leave it running.
            TestDevice.Get<System.Threading.Thread>(form, "downloadThread").Join();
            Assert.True(closedDuringTheDownload);
            Assert.False(endedByTheWatchdog);
        }

        [Fact]
        public void DeviceSetUpdateDecidesWhatEachLayoutWrites()
        {
            TestDevice.Make("#72");
            using (QuaroRio form = TestDevice.Start())
            {
                // context is the form's own settings object, read by reflection, so values set
                // here are what Device_Set_Update sees and changes.
                UpdateSettings context = TestDevice.Get<UpdateSettings>(form, "context");
                PartitionTable table = new PartitionTable();

                // 0: the second part is compared only when the entry asks for the erase step.
                TestDevice.Set(form, "deviceInfo", table.FindPartition("#72", false, null));
                context.CurrentSecondVersion = TestDevice.Second;
                // The call replaces this preset: afterwards it equals Main, and both 256-byte
                // pages hold marker, "#1282" and a version padded with '='.
                context.UpdateMainVersion = "261214 build 7";
                form.Device_Set_Update();
                Assert.False(context.SecondNeedsUpdate);
                Assert.Equal(TestDevice.Main, context.UpdateMainVersion);
                Assert.Equal(TestDevice.Page(TestDevice.Marker + "#1282" + TestDevice.Main), context.MainVersionPage);
                Assert.Equal(TestDevice.Page(TestDevice.Marker + "#1282" + TestDevice.Second), context.SecondVersionPage);

                // 1: the main part is written when its version differs.
                TestDevice.Set(form, "deviceInfo", table.FindPartition("#92", false, null));
                context.CurrentMainVersion = TestDevice.OldMain;
                // The same layout sets MainNeedsUpdate from the current main version: old gives
                // true, equal gives false.
                form.Device_Set_Update();
                Assert.True(context.MainNeedsUpdate);
                context.CurrentMainVersion = TestDevice.Main;
                form.Device_Set_Update();
                Assert.False(context.MainNeedsUpdate);

                // 2: only the dongle's page, the firmware and database versions in one.
                TestDevice.Set(form, "deviceInfo", table.FindPartition("#117", false, null));
                // Cleared first so the later null shows this layout builds no second page.
                context.SecondVersionPage = null;
                context.UpdateMainVersion = TestDevice.DongleFirmware;
                context.UpdateDatabaseVersion = TestDevice.DongleDatabase;
                form.Device_Set_Update();
                // The dongle page is the firmware text followed directly by the database version,
                // with no marker and no "#1282".
                Assert.Equal(TestDevice.Page(TestDevice.DongleFirmware + TestDevice.DongleDatabase), context.MainVersionPage);
                Assert.Null(context.SecondVersionPage);
                Assert.Equal(TestDevice.DongleFirmware, context.UpdateMainVersion);

                // 3: the second part is compared whatever the entry says.
                TestDevice.Set(form, "deviceInfo", table.FindPartition("#142", false, null));
                context.CurrentSecondVersion = TestDevice.OldSecond;
                form.Device_Set_Update();
                Assert.True(context.SecondNeedsUpdate);
            }
        }

        [Fact]
        public void DownloadProcessesPadTheLastPageAndVerifyEachPage()
        {
            TestDevice.Make("#72", 0x2000);
            using (QuaroRio form = TestDevice.Start())
            {
                byte[] image = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
                // 300 bytes on 256-byte pages take two pages; the second holds 44 bytes and 256 -
                // 44 = 212 bytes of 0xFF padding, 512 in all.
                byte[] padded = image.Concat(Enumerable.Repeat((byte)0xFF, 212)).ToArray();

                // The argument given image.Length, or 100 further on, sets how many bytes are
                // written; error_check stays 0 when every page writes and verifies.
                form.Download_Process(image, 0x1000, 256, 0, 0, 0, image.Length);
                Assert.Equal(0, form.error_check);
                Assert.Equal(padded, TestDevice.Flash(0x1000, 512));

                form.Download_Process_Fast(image, 0x1400, 256, 0, 0, 0, image.Length, 0);
                Assert.Equal(0, form.error_check);
                Assert.Equal(padded, TestDevice.Flash(0x1400, 512));

                // The second page lies past the end of the flash: its write fails and its verify too.
                form.Download_Process(image, 0x1F00, 256, 0, 0, 0, image.Length);
                Assert.True(form.error_check > 0);
                // The test zeroes error_check itself before each later check, so a count from the
                // failed call cannot carry into the next assertion.
                form.error_check = 0;
                form.Download_Process_Fast(image, 0x1F00, 256, 0, 0, 0, image.Length, 0);
                Assert.True(form.error_check > 0);

                // A range of one page, also when continuing.
                form.error_check = 0;
                form.Download_Process(image, 0x1800, 256, 0, 0, 0, 100);
                form.Continue_Prog = true;
                form.Download_Process_Dongle(image, 0x1900, 256, 0, 0, 0, 100);
                Assert.Equal(0, form.error_check);
                // Only the dongle write is read back: 100 image bytes, then 256 - 100 = 156 bytes
                // of 0xFF.
                Assert.Equal(image.Take(100).Concat(Enumerable.Repeat((byte)0xFF, 156)).ToArray(), TestDevice.Flash(0x1900, 256));
            }
        }

        [Fact]
        public void TheVersionPageIsReadBackAsItsVersion()
        {
            TestDevice.Make("#72");
            using (QuaroRio form = TestDevice.Start())
            {
                // The new page is marker, "#1282" and Main, padded with '=' to the 256 bytes asked
                // for.
                byte[] page = form.Device_Create_NewMagicCode("", TestDevice.Main, 256);
                Assert.Equal(TestDevice.Page(TestDevice.Marker + "#1282" + TestDevice.Main), page);

                Assert.Equal(0, QuaroRio.Write_Data_array(page, 0, 0x100, 256));
                // Reading 256 bytes at 0x100 gives back Main alone: the marker, "#1282" and the
                // '=' fill are left out.
                Assert.Equal(TestDevice.Main, form.CurrVer_Check(0, 0x100, 256));

                byte[] unmarked = TestDevice.Page("[Another record]#1282" + TestDevice.Main);
                Assert.Equal(0, QuaroRio.Write_Data_array(unmarked, 0, 0x100, 256));
                // With another bracketed record in place of the marker the result is "Not Found",
                // the text errMsgTable gives for 103.
                Assert.Equal("Not Found", form.CurrVer_Check(0, 0x100, 256));
            }
        }
    }
}
