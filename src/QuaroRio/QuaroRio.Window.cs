/*
 * Writes a range of a firmware image to a device page by page, verifying each page by reading it
 * back, and drives the window controls around that download. The download click clears
 * error_check, switches the buttons and starts a thread that marshals USB_Download_Thread back
 * onto the window thread. The page loop reports progress through UpdateProgressLabel and adds byte
 * mismatches to error_check, which cancel also sets to stop the loop. End_Process then reads the
 * error_check field to show a failure or success message. WaitAndGetTime pumps messages during
 * each delay, so clicks are still handled while a download runs.
 */
namespace QuaroRio
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    public partial class QuaroRio : Form
    {
        /// <summary>
        /// Copies Download_BinaryData[bin_StartAdd, bin_EndAdd) into a staging buffer and pads it
        /// to whole pages. It then writes each page at i + _Device_StartAdd, reads it back after
        /// 100 ms and compares the two. Mismatches do not stop the current page; the loop returns
        /// only at the next page's check.
        /// </summary>
        public void Download_Process_Dongle(byte[] Download_BinaryData, uint _Device_StartAdd, int _Device_PageSize, int lun, int Memory_Type, int bin_StartAdd, int bin_EndAdd)
        {
            // A nonzero error_check from an earlier step or a cancel skips the whole download.
            if (error_check > 0) { return; }

            int i;
            int binaryLength;
            int pageIndex;
            int buffIndex = 0;

            byte[] downloadPacket;
            byte[] pagePacket;

            binaryLength = 0;
            pageIndex = 0;

            // The staging buffer is fixed at 0x400000 bytes, so the range plus its padding must
            // fit, or indexing throws IndexOutOfRangeException.
            downloadPacket = new byte[0x400000];
            pagePacket = new byte[_Device_PageSize];

            binaryLength = bin_EndAdd - bin_StartAdd;

            for (i = bin_StartAdd; i < bin_EndAdd; i++)
            {
                downloadPacket[buffIndex++] = Download_BinaryData[i];
            }

            // Example: 1000 bytes with 256-byte pages grows to 1024, adding 24 bytes of 0xff,
            // which gives four pages.
            if (binaryLength % _Device_PageSize != 0)
            {
                while (binaryLength % _Device_PageSize != 0)
                {
                    downloadPacket[binaryLength++] = 0xff;
                }
            }

            // For Memory_Type 1, the freshly allocated, still unfilled page buffer is written to
            // lun 0 at 0x100000 before any data page is written.
            if (Memory_Type == 1)
            {
                Write_Data_array(pagePacket, 0, 0x100000, _Device_PageSize);
                WaitAndGetTime(100);
            }

            for (i = 0; i < binaryLength; i += _Device_PageSize)
            {
                if (error_check > 0) { return; }

                // i steps by whole pages, so this holds on every page and progress updates once
                // per page.
                if (i % _Device_PageSize == 0)
                {
                    if (Continue_Prog)
                    {
                        // When resuming (Continue_Prog), the divisor is one page fewer (at least
                        // one) and one is added, so the label reaches Percent_Prog-scaled values
                        // slightly sooner.
                        UpdateProgressLabel(Progress_Count++ * Percent_Prog / Math.Max(1, binaryLength / _Device_PageSize - 1) + 1);
                    }
                    else
                    {
                        // Integer division: with 4 pages and Percent_Prog 100, counts 0 to 3 give
                        // 0, 25, 50 and 75. Progress_Count is a field, so it carries on from
                        // whatever ResetProgress last set.
                        UpdateProgressLabel(Progress_Count++ * Percent_Prog / (binaryLength / _Device_PageSize));
                    }
                }

                for (int j = i; j < (i + _Device_PageSize); j++)
                {
                    pagePacket[pageIndex++] = downloadPacket[j];
                }

                pageIndex = 0;

                Write_Data_array(pagePacket, lun, (uint)(i + _Device_StartAdd), _Device_PageSize);

                WaitAndGetTime(100);
                // Read_Data_array returns an unmanaged pointer, whose first _Device_PageSize bytes
                // are copied into read_Data for the comparison.
                IntPtr readBuffer = Read_Data_array(0, lun, (int)(i + _Device_StartAdd), _Device_PageSize);
                WaitAndGetTime(100);

                byte[] read_Data = new byte[_Device_PageSize];

                Marshal.Copy(readBuffer, read_Data, 0, _Device_PageSize);

                // Each differing byte adds one, so error_check counts bytes rather than pages.
                for (int j = 0; j < _Device_PageSize; j++)
                {
                    if (pagePacket[j] != read_Data[j])
                    {
                        error_check = error_check + 1;
                    }
                }
            }
        }

        private void OnDownloadClicked(object sender, EventArgs e)
        {
            if (context.SecondNeedsUpdate)
            {
                // The compare's result replaces the flag, so a later click writes the second part
                // again only if Device_Compare_Vesrion2 returned true.
                context.SecondNeedsUpdate = Device_Compare_Vesrion2(context.CurrentSecondVersion, context.UpdateSecondVersion);
            }

            // The download runs on the window's thread; its waits pump the message loop meanwhile.
            // A window closed during it loses its quit message there, so the thread then ends the program.
            downloadThread = new Thread(() => { Invoke(new ThreadStart(USB_Download_Thread)); if (IsDisposed) Application.Exit(); });
            // Download is disabled and cancel enabled until End_Process or cancel restores them;
            // the percent label is cleared and the logo shown.
            this.Change_ButtonState(false, true);
            this.Change_ProgressBar_Text(Color.Black, "", true);
            // Cleared before the thread starts, so the checks in Download_Process_Dongle let the
            // pages run.
            this.error_check = 0;
            downloadThread.Start();
        }

        private void OnCancelClicked(object sender, EventArgs e)
        {
            // A running download stops at its next page, and ends as a failed update.
            this.error_check = 1;

            // The title comes from deviceInfo.Name used as a format string with two zero
            // arguments, and both version texts are cleared.
            this.Change_VerLabel(Color.Black, "", "", string.Format(deviceInfo.Name, 0, 0));
            this.Change_ButtonState(true, false);
        }

        private void ResetProgress(int minimum, int maximum, int count, int percent, int value, bool continueProgress)
        {
            this.progressBar.Maximum = maximum;
            this.progressBar.Minimum = minimum;
            this.Progress_Count = count;
            this.Percent_Prog = percent;
            this.Continue_Prog = continueProgress;
            // Value is assigned after Minimum and Maximum, so it is checked against the new range.
            this.progressBar.Value = value;
        }

        private void UpdateProgressLabel(int percent)
        {
            // Only the bar is clamped at 100; both texts still show the raw number.
            if (percent >= 100)
            {
                this.progressBar.Value = 100;
            }
            else
            {
                this.progressBar.Value = percent;
            }

            this.progressBar.Text = string.Format(CultureInfo.CurrentCulture, "{0}{1}", percent, "%");
            this.percentLabel.Text = string.Format(CultureInfo.CurrentCulture, "{0}{1}", percent, "%");
        }

        /// <summary>
        /// Busy-waits until the clock passes the target time and calls Application.DoEvents on each
        /// pass. Other handlers, such as cancel, can therefore run inside this call.
        /// </summary>
        private static DateTime WaitAndGetTime(int millisecconds)
        {
            DateTime init = DateTime.Now;
            TimeSpan offset = new TimeSpan(0, 0, 0, 0, millisecconds);
            DateTime desiredTime = init.Add(offset);
            while (DateTime.Compare(desiredTime, init) > 0)
            {
                Application.DoEvents();
                init = DateTime.Now;
            }
            return DateTime.Now;
        }
        public void Change_VerLabel(Color _color, string _txt_GpsVer, string _txt_RdVer, string _DeviceName)
        {
            // "Receiver" and "GPS" become "CSR ", which also decides the version formatting below.
            if (string.Equals(_DeviceName, "Receiver") || string.Equals(_DeviceName, "GPS"))
            {
                _DeviceName = "CSR ";
            }
            this.gpsCaptionLabel.Text = "GPS";
            this.rdCaptionLabel.Text = "RD";
            this.gpsVersionLabel.ForeColor = _color;
            this.rdVersionLabel.ForeColor = _color;
            if (string.Equals(_txt_GpsVer, "Not Found") || string.Equals(_DeviceName, "CSR "))
            {
                // Here the version text is itself a format string, filled with two zeros and
                // prefixed with "Ver. ".
                gpsVersionLabel.Text = "Ver. " + string.Format(_txt_GpsVer, 0, 0);
            }
            else
            {
                this.gpsVersionLabel.Text = _txt_GpsVer;
            }
            this.rdVersionLabel.Text = _txt_RdVer;

            this.Text = "Updater - " + _DeviceName;
        }
        /// <summary>
        /// Unlike Change_VerLabel, the versions go into the caption labels and the version labels
        /// are blanked. Only "Receiver" is renamed.
        /// </summary>
        public void Change_VerLabel_Dongle(Color _color, string _txt_GpsVer, string _txt_RdVer, string _DeviceName)
        {
            if (string.Equals(_DeviceName, "Receiver"))
            {
                _DeviceName = "CSR ";
            }
            this.gpsCaptionLabel.Text = _txt_GpsVer;
            this.rdCaptionLabel.Text = _txt_RdVer;
            this.gpsCaptionLabel.ForeColor = _color;
            this.rdCaptionLabel.ForeColor = _color;
            this.gpsVersionLabel.Text = "";
            this.rdVersionLabel.Text = "";
            this.Text = "Updater - " + _DeviceName;
        }

        public void Change_ButtonState(bool Bt_Down_state, bool Bt_Cancel_state)
        {
            downloadButton.Enabled = Bt_Down_state;
            cancelButton.Enabled = Bt_Cancel_state;
        }

        public void Change_ProgressBar_Text(Color _color, string _txt_Progressbar, bool _picturebox)
        {
            percentLabel.ForeColor = _color;
            percentLabel.Text = _txt_Progressbar;
            logoPictureBox.Enabled = _picturebox;
            logoPictureBox.Visible = _picturebox;
        }

        public void End_Process(int _error_Check)
        {
            // Decided by the error_check field; the _error_Check argument is not read.
            if (error_check > 0)
            {
                // Resets the bar to 0..100 at zero and restores the "GPS" and "RD" captions that
                // Change_VerLabel_Dongle may have replaced.
                this.ResetProgress(0, 100, 0, 0, 0, false);
                gpsCaptionLabel.Text = "GPS";
                rdCaptionLabel.Text = "RD";

                // Invalid firmware is reported as an unsuitable product rather than a
                // failed update.
                if (!(this.firmware.IsValid))
                {
                    Change_ProgressBar_Text(Color.Red, "Not a suitable product", false);
                }
                else
                {
                    Change_ProgressBar_Text(Color.Red, "Software update failed", false);
                }
                Change_ButtonState(true, false);
                // Returns before the reset below, so error_check stays nonzero until the next
                // download click clears it.
                return;
            }
            else
            {
                Change_ButtonState(true, false);
                catch_decc();
                // On success the labels show the context's current main and second versions in
                // blue.
                this.Change_VerLabel(Color.Blue, this.context.CurrentMainVersion, this.context.CurrentSecondVersion, string.Format(this.deviceInfo.Name, 0, 0));
                Change_ProgressBar_Text(Color.Blue, "Update successful", false);
            }
            // Reached only on the success path, where error_check is already zero.
            error_check = 0;
        }
    }
}
