using System;

using System.Windows.Forms;


using System.Drawing.Printing;

using System.IO;

using System.IO.Ports;




using System.Security.Cryptography;




using Microsoft.Win32;

using System.Media;



using App.Resources;





namespace QuaroRio

{
    public partial class QuaroRio : Form

    {

        /// <summary>
        /// Copies the device flags onto the job first; the StartSector cases below may overwrite
        /// some of them, and any other StartSector value keeps the copied flags unchanged.
        /// </summary>
        public void Device_Set_Update()

        {

            context.VerifyAfterWrite = deviceInfo.IsActive;

            context.EraseFirst = deviceInfo.IsHidden;

            context.ResetAfterUpdate = deviceInfo.IsBackup;

            context.ShowProgress = deviceInfo.IsReadOnly;

            context.AutoConnect = deviceInfo.IsSecure;

            switch (deviceInfo.StartSector)

            {

                case 0:

                    // In case 0 the erase step runs only when IsHidden set EraseFirst, and its
                    // result replaces that flag.
                    if (context.EraseFirst)

                    {

                        context.EraseFirst = UmberHolder.Invoke(this, context.ScriptPath, context.Password);

                    }

                    // LogPath must be updated before KeyData is built, because KeyData is derived
                    // from the new LogPath.
                    context.LogPath = InstanceHolder099.Invoke(this, context.LogPath);

                    context.KeyData = InstanceHolder051.Invoke(this, context.ImagePath, context.LogPath, deviceInfo.Id);

                    context.IvData = InstanceHolder051.Invoke(this, context.ScriptPath, context.Password, deviceInfo.Type);

                    break;

                case 1:

                    // Case 1 replaces the copied IsActive value with this call's result.
                    context.VerifyAfterWrite = InstanceHolder105.Invoke(this, context.ImagePath, context.LogPath);

                    context.LogPath = InstanceHolder099.Invoke(this, context.LogPath);

                    context.KeyData = InstanceHolder051.Invoke(this, context.ImagePath, context.LogPath, deviceInfo.Id);

                    context.IvData = InstanceHolder051.Invoke(this, context.ScriptPath, context.Password, deviceInfo.Type);

                    break;

                case 2:

                    // Case 2 sets only KeyData; IvData and LogPath keep their earlier values.
                    context.KeyData = InstanceHolder093.Invoke(this, context.LogPath, context.Comment, deviceInfo.Id);

                    break;

                case 3:

                    // Unlike case 0, case 3 runs the erase step whether or not EraseFirst was set.
                    context.EraseFirst = UmberHolder.Invoke(this, context.ScriptPath, context.Password);

                    context.IvData = InstanceHolder051.Invoke(this, context.ScriptPath, context.Password, deviceInfo.Type);

                    break;

            }





        }



        /// <summary>
        /// Builds the version string from a date part of UpdateVer and a numeric part of the device
        /// name.
        /// </summary>
        public string Chage_UpdateVer_ToDateCode(string UpdateVer)

        {

            char[] Char_UpdateVer_Array = CharArrayConverter.Call(UpdateVer);

            string string_Date = "";

            int function_B_UpdateMagicChar_Line = EmbeddedDataReader.ReadInt32(1340);

            // Takes the date part from the first UpdateVer character inside the configured range;
            // if none qualifies, string_Date stays empty.
            for (int UpdateVer_Index = function_B_UpdateMagicChar_Line; UpdateVer_Index < CharArrayLength.Length(Char_UpdateVer_Array); UpdateVer_Index += EmbeddedDataReader.ReadInt32(1360))

            {

                if (Char_UpdateVer_Array[UpdateVer_Index] >= EmbeddedDataReader.ReadInt32(1344))

                {

                    if (Char_UpdateVer_Array[UpdateVer_Index] <= EmbeddedDataReader.ReadInt32(1348))

                    {

                        string_Date = InstanceHolder058.Call(UpdateVer, EmbeddedDataReader.ReadInt32(1352), UpdateVer_Index);

                        string_Date = InstanceHolder132.Call(string_Date, EmbeddedDataReader.ReadInt32(1356));

                        break;

                    }

                }

            }



            // If no name character matches the range, this starting value is used as the cut
            // position.
            int Current_Num_end = EmbeddedDataReader.ReadInt32(1364);

            char[] Char_HW_Current_Ver_Array = CharArrayConverter.Call(deviceInfo.Name);

            for (int m_index = EmbeddedDataReader.ReadInt32(1368); m_index < CharArrayLength.Length(Char_HW_Current_Ver_Array); m_index += EmbeddedDataReader.ReadInt32(1380))

            {

                if (Char_HW_Current_Ver_Array[m_index] >= EmbeddedDataReader.ReadInt32(1372) && Char_HW_Current_Ver_Array[m_index] <= EmbeddedDataReader.ReadInt32(1376))

                {

                    Current_Num_end = m_index;

                    break;

                }

            }



            string Current_Num = InstanceHolder058.Call(deviceInfo.Name, EmbeddedDataReader.ReadInt32(1384), Current_Num_end);

            char[] Digit_Current_Num = CharArrayConverter.Call(Current_Num);

            for (int k_index = EmbeddedDataReader.ReadInt32(1388); k_index < CharArrayLength.Length(Digit_Current_Num); k_index += EmbeddedDataReader.ReadInt32(1400))

            {

                if (Digit_Current_Num[k_index] >= EmbeddedDataReader.ReadInt32(1392) && Digit_Current_Num[k_index] <= EmbeddedDataReader.ReadInt32(1396))

                {

                    Current_Num = InstanceHolder132.Call(Current_Num, k_index);

                    break;

                }

            }



            return InstanceHolder055.Invoke(Current_Num, string_Date, deviceLoader.Payload, LocalizedStrings.Get(1273));

        }

        /// <summary>
        /// Returns a Page_Size buffer holding the encoded version string, with every byte past the
        /// string set to the fill value.
        /// </summary>
        public byte[] Device_Create_NewMagicCode(string CurrVer, string UpdateVer, int Page_Size)

        {

            string newString = InstanceHolder131.Invoke(charBuffer);

            newString = IvoryHolder.Invoke(newString, LocalizedStrings.Get(1282), UpdateVer);



            byte[] b1 = LanternHolder.Call(InstanceHolder086.Invoke(), newString);

            // The buffer is filled first, so the encoded bytes written next overwrite the fill
            // only where the string reaches.
            byte[] WriteMagicCodeFF = BufferFactory.Create(Page_Size);



            for (int i = EmbeddedDataReader.ReadInt32(1404); i < ByteArrayLength.Length(WriteMagicCodeFF); i += EmbeddedDataReader.ReadInt32(1412))

            {

                WriteMagicCodeFF[i] = (byte)EmbeddedDataReader.ReadInt32(1408);

            }



            // The encoded string must not be longer than Page_Size, or this index goes past the
            // end of the buffer.
            for (int i = EmbeddedDataReader.ReadInt32(1416); i < ByteArrayLength.Length(b1); i += EmbeddedDataReader.ReadInt32(1420))

            {

                WriteMagicCodeFF[i] = b1[i];

            }

            return WriteMagicCodeFF;

        }

        /// <summary>

        /// GPS FW 結合

        /// </summary>

        public byte[] Device_Create_NewMagicCode_Dongle(string _GPS_FW,string _DB, int Page_Size)

        {

            string newString = QuartzHolder.Invoke(_GPS_FW, _DB);

            // Same layout as Device_Create_NewMagicCode: the fill value first, then the encoded
            // bytes over the start of the page.
            byte[] b1 = LanternHolder.Call(InstanceHolder086.Invoke(), newString);

            byte[] WriteMagicCodeFF = BufferFactory.Create(Page_Size);



            for (int i = EmbeddedDataReader.ReadInt32(1424); i < ByteArrayLength.Length(WriteMagicCodeFF); i += EmbeddedDataReader.ReadInt32(1432))

            {

                WriteMagicCodeFF[i] = (byte)EmbeddedDataReader.ReadInt32(1428);

            }



            for (int i = EmbeddedDataReader.ReadInt32(1436); i < ByteArrayLength.Length(b1); i += EmbeddedDataReader.ReadInt32(1440))

            {

                WriteMagicCodeFF[i] = b1[i];

            }

            return WriteMagicCodeFF;

        }



        public bool Device_Compare_Vesrion(string CurrVer, string UpdateVer)

        {

            // When this check on CurrVer succeeds, an update is always reported as needed, without
            // comparing versions.
            if (InstanceHolder046.Invoke(CurrVer, LocalizedStrings.Get(1287)))

            {

                return true;

            }

            else

            {

                // An update is needed whenever the two strings differ at all, including when
                // UpdateVer is the older one.
                if (String.Compare(CurrVer, UpdateVer) == 0) //CurrVer == UpdateVer (值不變)

                {

                    return false;



                }



                else

                {

                    return true;

                }

            }





        }

        public bool Device_Compare_Vesrion2(string CurrVer, string UpdateVer)

        {

            if (InstanceHolder046.Invoke(CurrVer, LocalizedStrings.Get(1287)))

            {

                return true;

            }

            else

            {

                // Compares only the seven characters starting at index 1, so both strings need at
                // least 8 characters or Substring throws.
                if (String.Compare(CurrVer.Substring(1, 7), UpdateVer.Substring(1, 7)) == 0) //CurrVer == UpdateVer (值不變)

                {

                    return false;



                }



                else

                {

                    return true;

                }

            }





        }



        /// <summary>
        /// Finds the marker in the image at or after Check_startAdd and returns the version text
        /// that follows it.
        /// </summary>
        public string UpdateVer_Check(byte[] Read_Bin_File, int Check_startAdd)

        {



            // Check_startAdd must not be greater than the file length, or the buffer size here is
            // negative.
            byte[] M0tor_OTA_Data = BufferFactory.Create((int)ByteArrayLength.Length(Read_Bin_File) - Check_startAdd);



            {

                int temp_index = EmbeddedDataReader.ReadInt32(1484);

                // Copies the image tail so that later offsets are counted from Check_startAdd.
                for (int i = Check_startAdd; i < ByteArrayLength.Length(Read_Bin_File); i += EmbeddedDataReader.ReadInt32(1492))

                {

                    M0tor_OTA_Data[temp_index] = Read_Bin_File[i];

                    temp_index += EmbeddedDataReader.ReadInt32(1488);

                }

            }



            byte[] M0tor_OTA_MagicChar = LanternHolder.Call(SignatureKeyProvider.Invoke(), InstanceHolder131.Invoke(charBuffer));



            bool m0tor_ota_detect = EmbeddedDataReader.ReadInt32(1496) != 0;

            int m0tor_detect_ii = EmbeddedDataReader.ReadInt32(1500);

            for (int i = EmbeddedDataReader.ReadInt32(1504); i <= ByteArrayLength.Length(M0tor_OTA_Data) - CharArrayLength.Length(charBuffer); i += EmbeddedDataReader.ReadInt32(1556))

            {

                // A quick match on four bytes comes first; only then is the full charBuffer
                // compared byte by byte. Only positions where the whole marker fits are searched.
                if (M0tor_OTA_Data[i] == M0tor_OTA_MagicChar[EmbeddedDataReader.ReadInt32(1508)] && M0tor_OTA_Data[i + EmbeddedDataReader.ReadInt32(1512)] == M0tor_OTA_MagicChar[EmbeddedDataReader.ReadInt32(1516)] && M0tor_OTA_Data[i + EmbeddedDataReader.ReadInt32(1520)] == M0tor_OTA_MagicChar[EmbeddedDataReader.ReadInt32(1524)] && M0tor_OTA_Data[i + EmbeddedDataReader.ReadInt32(1528)] == M0tor_OTA_MagicChar[EmbeddedDataReader.ReadInt32(1532)])

                {

                    //Check Flag

                    m0tor_ota_detect = EmbeddedDataReader.ReadInt32(1536) != 0;

                    for (int c = EmbeddedDataReader.ReadInt32(1540); c < CharArrayLength.Length(charBuffer); c += EmbeddedDataReader.ReadInt32(1548))

                    {

                        if (M0tor_OTA_Data[i + c] != charBuffer[c])

                        {

                            m0tor_ota_detect = EmbeddedDataReader.ReadInt32(1544) != 0;

                        }

                    }    //end for c

                    // Records the position of the first full match; if nothing matches,
                    // m0tor_detect_ii keeps its initial value.
                    if (m0tor_ota_detect == true)

                    {

                        m0tor_detect_ii = i;

                        m0tor_ota_detect = EmbeddedDataReader.ReadInt32(1552) != 0;

                        break;

                    }

                }

            }



            byte[] M0tor_Dcode = BufferFactory.Create(EmbeddedDataReader.ReadInt32(1560));

            for (int dd = EmbeddedDataReader.ReadInt32(1564); dd < EmbeddedDataReader.ReadInt32(1572); dd += EmbeddedDataReader.ReadInt32(1568))

            {

                // Stops copying at the end of the image data, so any bytes after that point in
                // M0tor_Dcode keep their initial value.
                if (m0tor_detect_ii + dd >= ByteArrayLength.Length(M0tor_OTA_Data))

                {

                    break;

                }

                M0tor_Dcode[dd] = M0tor_OTA_Data[m0tor_detect_ii + dd];

            }

            string M0tor_D_Code = StringDecoder.Call(InstanceHolder086.Invoke(), M0tor_Dcode);



            string mm = M0tor_D_Code;

            // Builds a one-element delimiter array for splitting the decoded text.
            char[] delimiterChars = CharArrayFactory.Create(EmbeddedDataReader.ReadInt32(1576));

            delimiterChars[EmbeddedDataReader.ReadInt32(1580)] = (char)EmbeddedDataReader.ReadInt32(1584);

            string[] words = InstanceHolder044.Call(mm, delimiterChars);



            int dd1 = EmbeddedDataReader.ReadInt32(1588);

            char[] dd1_array = CharArrayConverter.Call(InstanceHolder103.Call(words[EmbeddedDataReader.ReadInt32(1592)]));

            for (int i = EmbeddedDataReader.ReadInt32(1596); i < CharArrayLength.Length(dd1_array); i += EmbeddedDataReader.ReadInt32(1628))

            {

                // Looks for the first position where the character at i and the character after it
                // both fall in their configured ranges; dd1 is then derived from i.
                if (dd1_array[i] >= EmbeddedDataReader.ReadInt32(1600) && dd1_array[i] <= EmbeddedDataReader.ReadInt32(1604) && dd1_array[i + EmbeddedDataReader.ReadInt32(1608)] >= EmbeddedDataReader.ReadInt32(1612) && dd1_array[i + EmbeddedDataReader.ReadInt32(1616)] <= EmbeddedDataReader.ReadInt32(1620))

                {



                    dd1 = i + EmbeddedDataReader.ReadInt32(1624);



                    break;



                }

            }



            // The chosen word is cut at dd1; if no position matched, the initial dd1 value is
            // used.
            return InstanceHolder132.Call(words[EmbeddedDataReader.ReadInt32(1632)], dd1);

        }



    }





}
