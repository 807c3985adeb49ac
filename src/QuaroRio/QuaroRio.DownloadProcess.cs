/*
 * Copies a range of a binary image into a buffer, pads it with 0xFF to a whole number of device
 * pages, then writes it to a device and reads it back to compare byte by byte. Three variants go
 * page by page, and the fast variant hands the whole padded buffer to one bulk write and one bulk
 * read. Each variant returns at once if the shared error_check field is already above zero, and
 * adds to it on a mismatch, so a failure in one call stops later calls. Per-page progress uses the
 * shared Progress_Count, Percent_Prog and Continue_Prog fields, while the other variants move
 * progressBar by a given step.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using App.Resources;

namespace QuaroRio
{
    public partial class QuaroRio : Form
    {
        /// <summary>
        /// Copies bytes bin_StartAdd up to but not including bin_EndAdd, pads them, then writes
        /// each page at _Device_StartAdd plus its offset and reads it back from the same address on
        /// lun.
        /// </summary>
        public void Download_Process(byte[] Download_BinaryData, UInt32 _Device_StartAdd, int _Device_PageSize, int lun,
                                     int Memory_Type, int bin_StartAdd, int bin_EndAdd)
        { /* Make default value */
            int result;
            int page_index = 0;
            int Cnt_DBData = 0;
            int i;

            // A failure already counted in error_check skips the whole download.
            if (error_check > 0) return;

            int last_address;

            // The buffer length comes from an embedded value, so the range length rounded up to a
            // page must fit in it or the copy or padding throws IndexOutOfRangeException.
            byte[] write_data = new byte[EmbeddedDataReader.ReadInt32(2280)];
            byte[] page_data = new byte[_Device_PageSize];

            last_address = bin_EndAdd - bin_StartAdd;

            for (i = bin_StartAdd; i < bin_EndAdd; i++)
                write_data[Cnt_DBData++] = Download_BinaryData[i];

            // With 1000 bytes and a 256-byte page, last_address rises from 1000 to 1024 and 24
            // bytes become 0xFF; afterwards last_address is the padded length, a multiple of the
            // page size.
            if ((last_address % _Device_PageSize) != 0)
            {
                while ((last_address % _Device_PageSize) != 0)
                {
                    write_data[last_address++] = 0xFF;
                }
            }

            int hex_addr = 0;
            for (i = 0; i < last_address; i += _Device_PageSize)
            {
                if (error_check > 0) return;
                // i steps by the page size from 0, so this test holds on every pass.
                if (i % _Device_PageSize == 0)
                {
                    if (Continue_Prog == true)
                    {
                        // The divisor is the page count minus one, and at least one for a single
                        // page. When continuing, the value is shifted by 256/5, which is 51 in
                        // integer math.
                        UpdateProgressLabel((Progress_Count++ * Percent_Prog) / Math.Max(1, (last_address / _Device_PageSize) - 1) + (256 / 5));
                    }
                    else
                    {
                        // Progress_Count is a shared field not reset here, so it keeps counting
                        // across calls; with 1024 bytes and 256-byte pages the divisor is 3.
                        UpdateProgressLabel((Progress_Count++ * Percent_Prog) / Math.Max(1, (last_address / _Device_PageSize) - 1));
                    }
                }

                for (hex_addr = i; hex_addr < i + _Device_PageSize; hex_addr++)
                {
                    page_data[page_index++] = write_data[hex_addr];
                }

                // The index is reset so the next page fills page_data from its start.
                page_index = 0;
                if (Memory_Type == 1)
                {
                    // With Memory_Type 1 each page is first written on unit 0 at an address raised
                    // by an embedded offset, then written again below on lun.
                    result = Write_Data_array(page_data, 0, (uint)EmbeddedDataReader.ReadInt32(2348) + (uint)(i + _Device_StartAdd), _Device_PageSize);
                    WaitAndGetTime(100);
                }
                result = Write_Data_array(page_data, lun, (uint)(i + _Device_StartAdd), _Device_PageSize);
                WaitAndGetTime(100);

                IntPtr read_buffer = Read_Data_array(0x00, lun, (int)(i + _Device_StartAdd), _Device_PageSize);
                WaitAndGetTime(100);
                byte[] recdata = new byte[_Device_PageSize];
                // The read returns a pointer; Marshal.Copy takes exactly one page from it into a
                // managed array for comparison.
                Marshal.Copy(read_buffer, recdata, 0, _Device_PageSize);
                for (int k = 0; k < _Device_PageSize; k++)
                {
                    if (page_data[k] != recdata[k])
                    {
                        // Every differing byte adds one, so error_check counts mismatched bytes
                        // and the check at the top of the loop ends the download before the next
                        // page.
                        error_check++;
                    }
                }
            }

        }


        /// <summary>
        /// Pads like Download_Process, then writes all last_address bytes in one Write_Data_array_M
        /// call and reads them back in one Read_Data_array_M call, moving the bar by progress_gap
        /// after each.
        /// </summary>
        public void Download_Process_Fast(byte[] Download_BinaryData, UInt32 _Device_StartAdd, int _Device_PageSize, int lun,
                                          int Memory_Type, int bin_StartAdd, int bin_EndAdd,int progress_gap)
        { /* Make default value */
            int Cnt_DBData = 0;
            int i;

            if (error_check > 0) return;

            int last_address;

            byte[] write_data = new byte[EmbeddedDataReader.ReadInt32(2396)];

            last_address = bin_EndAdd - bin_StartAdd;

            for (i = bin_StartAdd; i < bin_EndAdd; i++)
                write_data[Cnt_DBData++] = Download_BinaryData[i];

            if ((last_address % _Device_PageSize) != 0)
            {
                while ((last_address % _Device_PageSize) != 0)
                {
                    write_data[last_address++] = 0xFF;
                }
            }

            // error_check is replaced by the bulk write's return, so any earlier count is dropped
            // and a positive return acts as a failure for later calls.
            error_check = Write_Data_array_M(
                write_data, lun, _Device_StartAdd, _Device_PageSize, last_address);

            // ProgressBar throws ArgumentOutOfRangeException if Value passes Maximum, so the two
            // steps of progress_gap must fit in what remains.
            progressBar.Value = progressBar.Value + progress_gap;
            percentLabel.Text = (progressBar.Value.ToString() + "%");

            WaitAndGetTime(EmbeddedDataReader.ReadInt32(2416));

            IntPtr address = Read_Data_array_M((byte)7, lun, (int)_Device_StartAdd, _Device_PageSize, last_address);

            progressBar.Value = progressBar.Value + progress_gap;

            percentLabel.Text = (progressBar.Value.ToString() + "%");

            // The last_address bytes written are read back and compared.
            byte[] recdatall = new byte[last_address];
            Marshal.Copy(address, recdatall, 0, last_address);

            int iter = 0;
            while (iter < last_address)
            {
                if (recdatall[iter] != write_data[iter])
                {
                    // Unlike the per-byte count in Download_Process, the first mismatch adds 2
                    // once and returns.
                    error_check = error_check + 2;
                    return;
                }
                iter = iter + 1;
            }

       }

        /// <summary>
        /// Reads a fixed-length block from the file at an embedded position, pads it, writes the
        /// whole buffer once, then writes and verifies it page by page and, on success, writes a
        /// version marker.
        /// </summary>
        public void Download_Process_RD_8bit(BinaryReader Read_Bin_File, UInt32 _Device_StartAdd, int _Device_PageSize, int lun,
                                          int Memory_Type)
        { /* Make default value */
            int result;
            int page_index = 0;
            int i;

            if (error_check > 0) return;

            int last_address;

            Read_Bin_File.BaseStream.Position = EmbeddedDataReader.ReadInt32(2452);
            // BinaryReader.ReadBytes returns fewer bytes when the stream ends early, so
            // last_address is the count actually read, not the requested length.
            byte[] data_temp8 = Read_Bin_File.ReadBytes(EmbeddedDataReader.ReadInt32(2456));

            last_address = data_temp8.Length;

            byte[] write_data = new byte[EmbeddedDataReader.ReadInt32(2468)];
            byte[] page_data = new byte[_Device_PageSize];

            for (i = 0; i < last_address; i++)
                write_data[i] = data_temp8[i];

            if ((last_address % _Device_PageSize) != 0)
            {
                while ((last_address % _Device_PageSize) != 0)
                {
                    write_data[last_address++] = 0xFF;
                }
            }

            result = Write_Data_array(write_data, EmbeddedDataReader.ReadInt32(2488), (uint)EmbeddedDataReader.ReadInt32(2492), _Device_PageSize);
            WaitAndGetTime(EmbeddedDataReader.ReadInt32(2496));

            int hex_addr;
            for (i = 0; i < last_address; i += _Device_PageSize)
            {
                if (error_check > 0) return;
                if (i % _Device_PageSize == 0)
                {
                    if (Continue_Prog == true)
                    {
                        UpdateProgressLabel((Progress_Count++ * Percent_Prog) / Math.Max(1, (last_address / _Device_PageSize) - 1) + (256 / 5));
                    }
                    else
                    {
                        UpdateProgressLabel((Progress_Count++ * Percent_Prog) / Math.Max(1, (last_address / _Device_PageSize) - 1));
                    }
                }

                for (hex_addr = i; hex_addr < i + _Device_PageSize; hex_addr++)
                {
                    page_data[page_index++] = write_data[hex_addr];
                }

                page_index = 0;
                // error_check takes each page write's return, and one embedded return value is
                // mapped to another, so the write status replaces the count left by earlier pages.
                error_check = Write_Data_array(page_data, EmbeddedDataReader.ReadInt32(2540), (uint)(i + EmbeddedDataReader.ReadInt32(2544)), _Device_PageSize);
                if (error_check == EmbeddedDataReader.ReadInt32(2548))
                {
                    error_check = EmbeddedDataReader.ReadInt32(2552);
                }

                // The read-back uses lun with an embedded command and address offset, while the
                // write above uses an embedded unit.
                IntPtr read_buffer = Read_Data_array((byte)EmbeddedDataReader.ReadInt32(2556), lun, i + EmbeddedDataReader.ReadInt32(2560), _Device_PageSize);
                WaitAndGetTime(EmbeddedDataReader.ReadInt32(2564));
                byte[] recdata = new byte[_Device_PageSize];
                Marshal.Copy(read_buffer, recdata, 0, _Device_PageSize);
                for (int k = 0; k < _Device_PageSize; k++)
                {
                    if (page_data[k] != recdata[k])
                    {
                        // One differing byte adds an embedded amount and stops comparing that
                        // page; the next pass returns if the total is positive.
                        error_check += EmbeddedDataReader.ReadInt32(2576);
                        break;
                    }
                }
            }

            // The marker is written as ASCII bytes only when error_check is zero after every page.
            if (error_check == 0)
            {
                byte[] postcode = Encoding.ASCII.GetBytes(versionMarker);
                result = Write_Data_array(postcode, EmbeddedDataReader.ReadInt32(2584), (uint)EmbeddedDataReader.ReadInt32(2588), _Device_PageSize);
            }

        }

        /// <summary>
        /// Writes and verifies page by page like Download_Process, without per-page progress, after
        /// patching four bytes of the padded image.
        /// </summary>
        public void Download_Process_McuDB_Index(byte[] Download_BinaryData, UInt32 _Device_StartAdd, int _Device_PageSize, int lun,
                                          int Memory_Type, int bin_StartAdd, int bin_EndAdd, int progress_gap)
        { /* Make default value */
            int result;
            int page_index = 0;
            int Cnt_DBData = 0;
            int i;

            if (error_check > 0) return;

            int last_address;

            // One extra page of room means padding, at most one page minus a byte, always fits.
            byte[] write_data = new byte[bin_EndAdd - bin_StartAdd + _Device_PageSize];
            byte[] page_data = new byte[_Device_PageSize];

            last_address = bin_EndAdd - bin_StartAdd;

            for (i = bin_StartAdd; i < bin_EndAdd; i++)
                write_data[Cnt_DBData++] = Download_BinaryData[i];

            if ((last_address % _Device_PageSize) != 0)
            {
                while ((last_address % _Device_PageSize) != 0)
                {
                    write_data[last_address++] = 0xFF;
                }
            }

            // Bytes 0x801 and 0x802 are copied to 0x400 and 0x401 before 0x802 is overwritten,
            // then 0x802 and 0x803 become the complements of bytes 0x200 and 0x201, so 0x3C
            // becomes 0xC3; the buffer needs at least 0x804 bytes.
            write_data[0x400] = write_data[0x801];
            write_data[0x401] = write_data[0x802];
            write_data[0x802] = (byte)(write_data[0x200] ^ 0xFF);
            write_data[0x803] = (byte)(write_data[0x201] ^ 0xFF);

            for (int hex_addr = 0; hex_addr < last_address; hex_addr += _Device_PageSize)
            {
                if (error_check > 0) return;

                for (i = hex_addr; i < hex_addr + _Device_PageSize; i++)
                {
                    page_data[page_index++] = write_data[i];
                }

                page_index = 0;
                if (Memory_Type == 1)
                {
                    result = Write_Data_array(page_data, 0, (uint)EmbeddedDataReader.ReadInt32(2700) + (uint)(hex_addr + _Device_StartAdd), _Device_PageSize);
                    WaitAndGetTime(100);
                }
                // Unlike Download_Process, no wait follows this write before the read-back.
                result = Write_Data_array(page_data, lun, (uint)(hex_addr + _Device_StartAdd), _Device_PageSize);

                IntPtr read_buffer = Read_Data_array(0x00, lun, (int)(hex_addr + _Device_StartAdd), _Device_PageSize);
                WaitAndGetTime(100);
                byte[] recdata = new byte[_Device_PageSize];
                Marshal.Copy(read_buffer, recdata, 0, _Device_PageSize);
                for (int k = 0; k < _Device_PageSize; k++)
                {
                    if (page_data[k] != recdata[k])
                    {
                        error_check++;

                    }
                }
            }

            //progress bar
            progressBar.Value = progress_gap;
            // The bar is set to progress_gap, not advanced by it, once all pages are done.
            percentLabel.Text = (progressBar.Value.ToString() + "%");

        }

    }

}
