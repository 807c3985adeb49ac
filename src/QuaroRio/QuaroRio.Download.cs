using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using App.Resources;


namespace QuaroRio
{
	public partial class QuaroRio : Form
 	{
        /// <summary>
        /// Runs the whole download for one device; the branch taken depends only on
        /// deviceInfo.Layout, and any other value returns without reporting a result.
        /// </summary>
        public void USB_Download_Thread()
        {
			// Every numeric argument below is read from embedded data by offset, so reordering or
			// editing an offset changes what is sent to the device.
			Func<int, int> constant = EmbeddedDataReader.ReadInt32;

			Change_ProgressBar_Text(Color.Black, LocalizedStrings.GetString(1348), constant(1776) != 0);
			catch_decc();

			// When the firmware is not valid, nothing is written and control falls through to the
			// error captions and message at the end.
			if( firmware.IsValid )
			{
				Device_Set_Update();

				switch( deviceInfo.Layout )
				{
					case 0:
						Change_VerLabel(Color.Black, context.UpdateMainVersion, "",
							deviceInfo.Name.Substring(constant(1780), constant(1784)));
						ResetProgress(constant(1788), constant(1792), constant(1796), constant(1800), constant(1804), constant(1808) != 0);
						Download_Process_Fast(firmware.BootHeader, deviceInfo.BootHeaderAddress, deviceInfo.MainPageSize,
							constant(1812), constant(1816), constant(1820), constant(1824), constant(1828));
						Download_Process_Fast(firmware.ImageData, deviceInfo.ImageAddress, deviceInfo.ImagePageSize,
							constant(1832), constant(1836), constant(1840), firmware.ImageData.Length, constant(1844));
						Download_Process_McuDB_Index(firmware.ImageData, (uint)constant(1848), deviceInfo.ImagePageSize,
							constant(1852), constant(1856), constant(1860), constant(1864), constant(1868));
						// The version page is written only if the steps before it left error_check at
						// zero, so a failed header or image write skips it.
						if( error_check == 0 )
						{
							Write_Data_array(context.MainVersionPage, constant(1872), (uint)constant(1876), deviceInfo.MainPageSize);
						}
						// The second part waits first and resets progress, so its boot loader write
						// is shown as a separate stage.
						if( context.SecondNeedsUpdate )
						{
							WaitAndGetTime(constant(1880));
							ResetProgress(constant(1884), constant(1888), constant(1892), constant(1896), constant(1900), constant(1904) != 0);
							Change_VerLabel(Color.Black, context.UpdateMainVersion, context.UpdateSecondVersion,
								deviceInfo.Name.Substring(constant(1908), constant(1912)));
							Download_Process(firmware.BootLoader, deviceInfo.BootLoaderAddress, deviceInfo.SecondPageSize,
								constant(1916), constant(1920), constant(1924), constant(1928));
							if( error_check == 0 )
							{
								Write_Data_array(context.SecondVersionPage, constant(1932), (uint)constant(1936), deviceInfo.SecondPageSize);
							}
						}
						// Each branch reports error_check exactly once before returning; the final
						// status therefore reflects the first failure in that branch.
						End_Process(error_check);
						return;

					case 1:
						// The boot header and version page are written before the image and checksum,
						// and only when the main part needs an update.
						if( context.MainNeedsUpdate )
						{
							Change_VerLabel(Color.Black, context.UpdateMainVersion, "",
								deviceInfo.Name.Substring(constant(1940), constant(1944)));
							ResetProgress(constant(1948), constant(1952), constant(1956), constant(1960), constant(1964), constant(1968) != 0);
							Download_Process_Fast(firmware.BootHeader, deviceInfo.BootHeaderAddress, deviceInfo.MainPageSize,
								constant(1972), constant(1976), constant(1980), constant(1984), constant(1988));
							if( error_check == 0 )
							{
								// The version page write is bracketed by waits, giving the device time
								// before and after it.
								WaitAndGetTime(constant(1992));
								Write_Data_array(context.MainVersionPage, constant(1996), (uint)constant(2000), deviceInfo.MainPageSize);
								WaitAndGetTime(constant(2004));
							}
						}
						ResetProgress(constant(2008), constant(2012), constant(2016), constant(2020), constant(2024), constant(2028) != 0);
						Download_Process(firmware.ImageData, deviceInfo.ImageAddress, deviceInfo.ImagePageSize,
							constant(2032), constant(2036), constant(2040), firmware.ImageData.Length);
						ResetProgress(constant(2044), constant(2048), constant(2052), constant(2056), constant(2060), constant(2064) != 0);
						// Checksum data goes after the image; its length comes from the checksum
						// array itself, not from the image.
						Download_Process(firmware.ChecksumData, deviceInfo.ChecksumAddress, deviceInfo.ChecksumPageSize,
							constant(2068), constant(2072), constant(2076), firmware.ChecksumData.Length);
						End_Process(error_check);
						return;

					case 2:
						// This layout shows its versions with Change_VerLabel_Dongle instead of
						// Change_VerLabel.
						Change_VerLabel_Dongle(Color.Black, context.UpdateMainVersion, "",
							deviceInfo.Name.Substring(constant(2080), constant(2084)));
						ResetProgress(constant(2088), constant(2092), constant(2096), constant(2100), constant(2104), constant(2108) != 0);
						Download_Process_Fast(firmware.BootHeader, deviceInfo.BootHeaderAddress, deviceInfo.MainPageSize,
							constant(2112), constant(2116), constant(2120), firmware.BootHeader.Length, constant(2124));
						// A status message is shown between the boot header and image writes, and
						// the second label update carries context.UpdateDatabaseVersion.
						Change_ProgressBar_Text(Color.Black, LocalizedStrings.GetString(1439), constant(2128) != 0);
						Change_VerLabel_Dongle(Color.Black, context.UpdateMainVersion, context.UpdateDatabaseVersion,
							deviceInfo.Name.Substring(constant(2132), constant(2136)));
						ResetProgress(constant(2140), constant(2144), constant(2148), constant(2152), constant(2156), constant(2160) != 0);
						Download_Process_Dongle(firmware.ImageData, deviceInfo.ImageAddress, deviceInfo.ImagePageSize,
							constant(2164), constant(2168), constant(2172), firmware.ImageData.Length);
						if( error_check == 0 )
						{
							WaitAndGetTime(constant(2176));
							Write_Data_array(context.MainVersionPage, constant(2180), (uint)constant(2184), deviceInfo.MainPageSize);
							WaitAndGetTime(constant(2188));
						}
						End_Process(error_check);
						return;

					case 3:
						// Only an older second part is written here; without it, End_Process still
						// reports the unchanged error_check.
						if( context.SecondNeedsUpdate )
						{
							Change_VerLabel(Color.Black, "", context.UpdateSecondVersion,
								deviceInfo.Name.Substring(constant(2192), constant(2196)));
							ResetProgress(constant(2200), constant(2204), constant(2208), constant(2212), constant(2216), constant(2220) != 0);
							Download_Process_Fast(firmware.BootLoader, deviceInfo.BootLoaderAddress, deviceInfo.SecondPageSize,
								constant(2224), constant(2228), constant(2232), constant(2236), constant(2240));
							if( error_check == 0 )
							{
								Write_Data_array(context.SecondVersionPage, constant(2244), (uint)constant(2248), deviceInfo.SecondPageSize);
							}
						}
						End_Process(error_check);
						return;

					// Unknown layouts return silently, without the error captions shown for an
					// invalid image.
					default:
						return;
				}
			}

			// Reached only for invalid firmware; every valid layout returns inside the
			// switch.
			gpsCaptionLabel.Text = LocalizedStrings.GetString(318);
			rdCaptionLabel.Text = LocalizedStrings.GetString(378);
			Change_ProgressBar_Text(Color.Red, LocalizedStrings.GetString(1484), constant(2252) != 0);
		}
    }
}
