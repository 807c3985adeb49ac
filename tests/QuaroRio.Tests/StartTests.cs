/*
 * Tests the updater window at start-up and close, and the parsing and comparing helpers it uses.
 * Each test calls TestDevice.Make first, which rewrites the shared flash file and package folder
 * for one model, so the window reads that model's product line and old version pages.
 */
using System;
using System.Windows.Forms;
using App.Resources;
using Xunit;

namespace QuaroRio.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartShowsTheWindowWithTheDevicesModelAndVersions()
        {
            TestDevice.Make("#92");
            // WinForms accepts this only before its first window exists, hence before Start; a
            // nonzero embedded entry 376 enables compatible text rendering.
            Application.SetCompatibleTextRenderingDefault(EmbeddedDataReader.ReadInt32(376) != 0);
            using (QuaroRio form = TestDevice.Start())
            {
                Assert.Equal(11, form.Controls.Count);
                Assert.Equal("#226", TestDevice.Text(form, "downloadButton"));
                Assert.True(TestDevice.Get<Button>(form, "downloadButton").Enabled);
                Assert.False(TestDevice.Get<Button>(form, "cancelButton").Enabled);
                Assert.Equal("Updater - #92", form.Text);
                // The labels show the older versions in the flash pages, not the package's.
                Assert.Equal(TestDevice.OldMain, TestDevice.Text(form, "gpsVersionLabel"));
                Assert.Equal(TestDevice.OldSecond, TestDevice.Text(form, "rdVersionLabel"));
            }
        }

        [Fact]
        public void ClosingTheWindowDisconnectsTheDevice()
        {
            TestDevice.Make("#72");
            QuaroRio form = TestDevice.Start();
            form.Show();
            // A one-byte write returns 0 while the form is open and nonzero after Close.
            Assert.Equal(0, QuaroRio.Write_Data_array(new byte[1], 0, 0x3000, 1));
            form.Close();
            Assert.NotEqual(0, QuaroRio.Write_Data_array(new byte[1], 0, 0x3000, 1));
        }

        [Fact]
        public void ProductInfoKeepsTheFieldsOfAShortLineButIsNotLoaded()
        {
            // Six fields make a loaded record; with two, Model is kept, later fields stay null and
            // IsLoaded is false.
            ProductInfo full = new ProductInfo("QuaroRio,#72,Quaro,0001,STM32,1.0", 256);
            Assert.True(full.IsLoaded);
            Assert.Equal("1.0", full.Release);

            ProductInfo shortLine = new ProductInfo("QuaroRio,#72", 256);
            Assert.False(shortLine.IsLoaded);
            Assert.Equal("#72", shortLine.Model);
            Assert.Null(shortLine.Vendor);
        }

        [Fact]
        public void FindPartitionGivesEachModelItsLayoutAndAMissTheFirstEntry()
        {
            PartitionTable table = new PartitionTable();
            string[] models = { "#72", "#92", "#117", "#142" };
            for (int layout = 0; layout < models.Length; layout++)
            {
                Assert.Equal(layout, table.FindPartition(models[layout], false, null).Layout);
            }
            // Assert.Same checks identity: an unknown or null model returns the first model's very
            // entry.
            Assert.Same(table.FindPartition("#72", false, null), table.FindPartition("#999", false, null));
            Assert.Same(table.FindPartition("#72", false, null), table.FindPartition(null, false, null));
        }

        [Fact]
        public void UpdateVerCheckReadsTheTextAfterTheMarker()
        {
            TestDevice.Make("#72");
            using (QuaroRio form = TestDevice.Start())
            {
                // Leading spaces are dropped; the next record fills its image exactly: 10 + 56
                // marker bytes + 6 + 1 NUL = 73.
                Assert.Equal("261214 build 7", form.UpdateVer_Check(TestDevice.MakeImage(1024, 100, "  261214 build 7"), 0));
                // The marker and version at the very end of the image.
                Assert.Equal("261214", form.UpdateVer_Check(TestDevice.MakeImage(73, 10, "261214"), 0));
                // Without the marker the text at the start of the image is read: none in an empty image.
                Assert.Equal("", form.UpdateVer_Check(new byte[1024], 0));
                // Nor in one that ends with the start of the marker.
                byte[] cut = new byte[1024];
                // Twenty marker bytes at 1004 end on the last byte, since 1004 + 20 = 1024.
                System.Text.Encoding.ASCII.GetBytes(TestDevice.Marker.Substring(0, 20)).CopyTo(cut, 1004);
                Assert.Equal("", form.UpdateVer_Check(cut, 0));
            }
        }

        [Fact]
        public void VersionComparesTellWhetherAPartNeedsUpdating()
        {
            TestDevice.Make("#72");
            using (QuaroRio form = TestDevice.Start())
            {
                // Equal strings mean no update, but the "#1287" pair needs one though both sides
                // match.
                Assert.False(form.Device_Compare_Vesrion("261214#1273", "261214#1273"));
                Assert.True(form.Device_Compare_Vesrion("251101#1273", "261214#1273"));
                Assert.True(form.Device_Compare_Vesrion("#1287", "#1287"));

                Assert.False(form.Device_Compare_Vesrion2("26121401", "26121401"));
                // A differing first character and an extra trailing one still count as equal; a
                // four-character string throws.
                Assert.False(form.Device_Compare_Vesrion2("X6121401", "Y6121401Z"));
                Assert.True(form.Device_Compare_Vesrion2("25110100", "26121401"));
                Assert.True(form.Device_Compare_Vesrion2("#1287", "26121401"));
                Assert.Throws<ArgumentOutOfRangeException>(() => form.Device_Compare_Vesrion2("2612", "26121401"));
            }
        }
    }
}
