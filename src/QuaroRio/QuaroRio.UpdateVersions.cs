/*
 * Works out firmware-update flags and builds page-sized byte buffers that are written as version
 * records, and reads a version string back out of a binary image. Device_Set_Update copies
 * deviceInfo flags into context, then, by deviceInfo.Layout, calls the two compare methods,
 * rewrites context.UpdateMainVersion with Chage_UpdateVer_ToDateCode, and builds the page buffers
 * with Device_Create_NewMagicCode or its Dongle variant. Both page builders fill the whole page
 * first and then copy ASCII text to the front. UpdateVer_Check searches an image for the shared
 * versionMarker characters and cuts the version text that follows them. Loop bounds, steps,
 * character ranges and fill bytes all come from EmbeddedDataReader.
 */
using System;

using System.Windows.Forms;


using System.Drawing.Printing;

using System.IO;

using System.Text;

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
        /// Copies the device flags onto the settings first; the Layout cases below may overwrite
        /// some of them, and any other Layout value keeps the copied flags unchanged.
        /// </summary>
        public void Device_Set_Update()

        {

            context.MainNeedsUpdate = deviceInfo.MainNeedsUpdate;

            context.SecondNeedsUpdate = deviceInfo.SecondNeedsUpdate;

            context.ResetAfterUpdate = deviceInfo.IsBackup;

            context.ShowProgress = deviceInfo.IsReadOnly;

            context.AutoConnect = deviceInfo.IsSecure;

            switch (deviceInfo.Layout)

            {

                case 0:

                    // In case 0 the second part is compared only when the entry set SecondNeedsUpdate,
                    // and the result replaces that flag.
                    if (context.SecondNeedsUpdate)

                    {

                        context.SecondNeedsUpdate = Device_Compare_Vesrion2(context.CurrentSecondVersion, context.UpdateSecondVersion);

                    }

                    // UpdateMainVersion must be updated before MainVersionPage is built, because
                    // MainVersionPage is derived from the new UpdateMainVersion.
                    context.UpdateMainVersion = Chage_UpdateVer_ToDateCode(context.UpdateMainVersion);

                    // The main page carries the new UpdateMainVersion. The second page in cases 0
                    // and 1 uses UpdateSecondVersion, which this method never changes.
                    context.MainVersionPage = Device_Create_NewMagicCode(context.CurrentMainVersion, context.UpdateMainVersion, deviceInfo.MainPageSize);

                    context.SecondVersionPage = Device_Create_NewMagicCode(context.CurrentSecondVersion, context.UpdateSecondVersion, deviceInfo.SecondPageSize);

                    break;

                case 1:

                    // Case 1 replaces the copied MainNeedsUpdate value with this call's result.
                    context.MainNeedsUpdate = Device_Compare_Vesrion(context.CurrentMainVersion, context.UpdateMainVersion);

                    context.UpdateMainVersion = Chage_UpdateVer_ToDateCode(context.UpdateMainVersion);

                    context.MainVersionPage = Device_Create_NewMagicCode(context.CurrentMainVersion, context.UpdateMainVersion, deviceInfo.MainPageSize);

                    context.SecondVersionPage = Device_Create_NewMagicCode(context.CurrentSecondVersion, context.UpdateSecondVersion, deviceInfo.SecondPageSize);

                    break;

                case 2:

                    // Case 2 sets only MainVersionPage; SecondVersionPage and UpdateMainVersion keep
                    // their earlier values.
                    context.MainVersionPage = Device_Create_NewMagicCode_Dongle(context.UpdateMainVersion, context.UpdateDatabaseVersion, deviceInfo.MainPageSize);

                    break;

                case 3:

                    // Unlike case 0, case 3 compares the second part whether or not SecondNeedsUpdate was set.
                    context.SecondNeedsUpdate = Device_Compare_Vesrion2(context.CurrentSecondVersion, context.UpdateSecondVersion);

                    context.SecondVersionPage = Device_Create_NewMagicCode(context.CurrentSecondVersion, context.UpdateSecondVersion, deviceInfo.SecondPageSize);

                    break;

            }





        }



        /// <summary>
        /// Builds a new version string from four parts: a cut of UpdateVer, a cut of
        /// deviceInfo.Name, deviceLoader.Payload and a localized suffix. For example, parts "12",
        /// "AB", "P" and "S" give "12ABPS".
        /// </summary>
        public string Chage_UpdateVer_ToDateCode(string UpdateVer)

        {

            char[] Char_UpdateVer_Array = UpdateVer.ToCharArray();

            string string_Date = "";

            int UpdateVer_StartIndex = EmbeddedDataReader.ReadInt32(1340);

            // Finds the first position in UpdateVer whose character falls in the configured range.
            // If none does, string_Date stays empty and adds nothing to the result.
            for (int UpdateVer_Index = UpdateVer_StartIndex; UpdateVer_Index < Char_UpdateVer_Array.Length; UpdateVer_Index += EmbeddedDataReader.ReadInt32(1360))

            {

                if (Char_UpdateVer_Array[UpdateVer_Index] >= EmbeddedDataReader.ReadInt32(1344))

                {

                    if (Char_UpdateVer_Array[UpdateVer_Index] <= EmbeddedDataReader.ReadInt32(1348))

                    {

                        // The second argument of Substring is a length, so the index where the
                        // match was found sets how many characters are taken from the configured
                        // start.
                        string_Date = UpdateVer.Substring(EmbeddedDataReader.ReadInt32(1352), UpdateVer_Index);

                        string_Date = string_Date.Substring(EmbeddedDataReader.ReadInt32(1356));

                        break;

                    }

                }

            }



            // This default end is used when no character of deviceInfo.Name falls in the range
            // below.
            int Current_Num_end = EmbeddedDataReader.ReadInt32(1364);

            char[] Char_HW_Current_Ver_Array = deviceInfo.Name.ToCharArray();

            for (int m_index = EmbeddedDataReader.ReadInt32(1368); m_index < Char_HW_Current_Ver_Array.Length; m_index += EmbeddedDataReader.ReadInt32(1380))

            {

                if (Char_HW_Current_Ver_Array[m_index] >= EmbeddedDataReader.ReadInt32(1372) && Char_HW_Current_Ver_Array[m_index] <= EmbeddedDataReader.ReadInt32(1376))

                {

                    Current_Num_end = m_index;

                    break;

                }

            }



            // As above, Current_Num_end is passed as a length, not as an end index.
            string Current_Num = deviceInfo.Name.Substring(EmbeddedDataReader.ReadInt32(1384), Current_Num_end);

            char[] Digit_Current_Num = Current_Num.ToCharArray();

            // Trims Current_Num so that it starts at its first character in the configured range.
            // If no character matches, Current_Num is left whole.
            for (int k_index = EmbeddedDataReader.ReadInt32(1388); k_index < Digit_Current_Num.Length; k_index += EmbeddedDataReader.ReadInt32(1400))

            {

                if (Digit_Current_Num[k_index] >= EmbeddedDataReader.ReadInt32(1392) && Digit_Current_Num[k_index] <= EmbeddedDataReader.ReadInt32(1396))

                {

                    Current_Num = Current_Num.Substring(k_index);

                    break;

                }

            }



            return Current_Num + string_Date + deviceLoader.Payload + LocalizedStrings.Get(1273);

        }

        /// <summary>
        /// The page is versionMarker, a localized separator and UpdateVer, encoded as ASCII.
        /// Encoding.ASCII writes any non-ASCII character as '?'. The encoded text must not be
        /// longer than Page_Size, because each byte goes to the same index in the buffer.
        /// </summary>
        public byte[] Device_Create_NewMagicCode(string CurrVer, string UpdateVer, int Page_Size)

        {

            string newString = new string(versionMarker);

            newString = newString + LocalizedStrings.Get(1282) + UpdateVer;



            byte[] MagicCode_Bytes = Encoding.ASCII.GetBytes(newString);

            byte[] WriteMagicCodeFF = new byte[Page_Size];



            // Every page byte first gets the configured fill value, so bytes after the text keep
            // that value rather than zero.
            for (int i = EmbeddedDataReader.ReadInt32(1404); i < WriteMagicCodeFF.Length; i += EmbeddedDataReader.ReadInt32(1412))

            {

                WriteMagicCodeFF[i] = (byte)EmbeddedDataReader.ReadInt32(1408);

            }



            // Bytes are copied at matching indexes, so the text starts at the same offset in the
            // page as in MagicCode_Bytes.
            for (int i = EmbeddedDataReader.ReadInt32(1416); i < MagicCode_Bytes.Length; i += EmbeddedDataReader.ReadInt32(1420))

            {

                WriteMagicCodeFF[i] = MagicCode_Bytes[i];

            }

            return WriteMagicCodeFF;

        }

        /// <summary>

        /// GPS FW 結合

        /// </summary>

        public byte[] Device_Create_NewMagicCode_Dongle(string _GPS_FW,string _DB, int Page_Size)

        {

            // The two strings are joined directly, with no marker or separator, unlike
            // Device_Create_NewMagicCode. The text must fit in Page_Size in the same way.
            string newString = _GPS_FW + _DB;

            byte[] MagicCode_Bytes = Encoding.ASCII.GetBytes(newString);

            byte[] WriteMagicCodeFF = new byte[Page_Size];



            for (int i = EmbeddedDataReader.ReadInt32(1424); i < WriteMagicCodeFF.Length; i += EmbeddedDataReader.ReadInt32(1432))

            {

                WriteMagicCodeFF[i] = (byte)EmbeddedDataReader.ReadInt32(1428);

            }



            for (int i = EmbeddedDataReader.ReadInt32(1436); i < MagicCode_Bytes.Length; i += EmbeddedDataReader.ReadInt32(1440))

            {

                WriteMagicCodeFF[i] = MagicCode_Bytes[i];

            }

            return WriteMagicCodeFF;

        }



        /// <summary>
        /// Returns true when CurrVer equals the localized value (ordinal string.Equals) or differs
        /// from UpdateVer. It returns false only when the two versions compare equal. For example,
        /// "A1" against "A1" gives false, and "A1" against "A2" gives true.
        /// </summary>
        public bool Device_Compare_Vesrion(string CurrVer, string UpdateVer)

        {

            if (string.Equals(CurrVer, LocalizedStrings.Get(1287)))

            {

                return true;

            }

            else

            {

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

        /// <summary>
        /// Same rule as Device_Compare_Vesrion, but only the seven characters starting at index 1
        /// are compared. For example, "X1234567Y" against "Z1234567W" gives false. Unless the
        /// localized value matches first, both strings need at least eight characters, or Substring
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public bool Device_Compare_Vesrion2(string CurrVer, string UpdateVer)

        {

            if (string.Equals(CurrVer, LocalizedStrings.Get(1287)))

            {

                return true;

            }

            else

            {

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
        /// Copies the image from Check_startAdd to the end, finds the first full versionMarker in
        /// that copy, and reads a fixed-size block from there. It then splits the block into words
        /// and returns one word, cut at a computed start.
        /// </summary>
        public string UpdateVer_Check(byte[] Read_Bin_File, int Check_startAdd)

        {



            // Check_startAdd must lie between 0 and Read_Bin_File.Length. A larger value gives a
            // negative array size.
            byte[] Image_Data = new byte[Read_Bin_File.Length - Check_startAdd];



            {

                int temp_index = EmbeddedDataReader.ReadInt32(1484);

                for (int i = Check_startAdd; i < Read_Bin_File.Length; i += EmbeddedDataReader.ReadInt32(1492))

                {

                    Image_Data[temp_index] = Read_Bin_File[i];

                    temp_index += EmbeddedDataReader.ReadInt32(1488);

                }

            }



            // The quick check below uses these encoded bytes, while the full check compares the
            // image bytes with the versionMarker characters by their numeric values.
            byte[] Marker_Bytes = Encoding.ASCII.GetBytes(new string(versionMarker));



            // marker_detect is reset for each candidate and set false on any mismatch, so only a
            // complete match is recorded.
            bool marker_detect = EmbeddedDataReader.ReadInt32(1496) != 0;

            int marker_index = EmbeddedDataReader.ReadInt32(1500);

            for (int i = EmbeddedDataReader.ReadInt32(1504); i <= Image_Data.Length - versionMarker.Length; i += EmbeddedDataReader.ReadInt32(1556))

            {

                // A quick match on four bytes comes first; only then is the full versionMarker
                // compared byte by byte. Only positions where the whole marker fits are searched.
                if (Image_Data[i] == Marker_Bytes[EmbeddedDataReader.ReadInt32(1508)] && Image_Data[i + EmbeddedDataReader.ReadInt32(1512)] == Marker_Bytes[EmbeddedDataReader.ReadInt32(1516)] && Image_Data[i + EmbeddedDataReader.ReadInt32(1520)] == Marker_Bytes[EmbeddedDataReader.ReadInt32(1524)] && Image_Data[i + EmbeddedDataReader.ReadInt32(1528)] == Marker_Bytes[EmbeddedDataReader.ReadInt32(1532)])

                {

                    //Check Flag

                    marker_detect = EmbeddedDataReader.ReadInt32(1536) != 0;

                    for (int c = EmbeddedDataReader.ReadInt32(1540); c < versionMarker.Length; c += EmbeddedDataReader.ReadInt32(1548))

                    {

                        if (Image_Data[i + c] != versionMarker[c])

                        {

                            marker_detect = EmbeddedDataReader.ReadInt32(1544) != 0;

                        }

                    }    //end for c

                    // Records the position of the first full match; if nothing matches,
                    // marker_index keeps its initial value.
                    if (marker_detect == true)

                    {

                        marker_index = i;

                        marker_detect = EmbeddedDataReader.ReadInt32(1552) != 0;

                        break;

                    }

                }

            }



            // Version_Bytes starts zeroed, so any byte that is not copied decodes to a '\0'
            // character in Version_Text.
            byte[] Version_Bytes = new byte[EmbeddedDataReader.ReadInt32(1560)];

            for (int dd = EmbeddedDataReader.ReadInt32(1564); dd < EmbeddedDataReader.ReadInt32(1572); dd += EmbeddedDataReader.ReadInt32(1568))

            {

                // Stops copying at the end of the image data, so any bytes after that point in
                // Version_Bytes keep their initial value.
                if (marker_index + dd >= Image_Data.Length)

                {

                    break;

                }

                Version_Bytes[dd] = Image_Data[marker_index + dd];

            }

            string Version_Text = Encoding.ASCII.GetString(Version_Bytes);



            // Any entry of delimiterChars that is not set below stays '\0', and Split treats it as
            // a delimiter as well.
            char[] delimiterChars = new char[EmbeddedDataReader.ReadInt32(1576)];

            delimiterChars[EmbeddedDataReader.ReadInt32(1580)] = (char)EmbeddedDataReader.ReadInt32(1584);

            string[] words = Version_Text.Split(delimiterChars);



            int version_start = EmbeddedDataReader.ReadInt32(1588);

            // The word is upper-cased first, so the range checks below see upper-case letters
            // only.
            char[] version_chars = words[EmbeddedDataReader.ReadInt32(1592)].ToUpper().ToCharArray();

            for (int i = EmbeddedDataReader.ReadInt32(1596); i < version_chars.Length; i += EmbeddedDataReader.ReadInt32(1628))

            {

                // Looks for the first position where the character at i and the character after it
                // both fall in their configured ranges; version_start is then derived from i.
                if (version_chars[i] >= EmbeddedDataReader.ReadInt32(1600) && version_chars[i] <= EmbeddedDataReader.ReadInt32(1604) && version_chars[i + EmbeddedDataReader.ReadInt32(1608)] >= EmbeddedDataReader.ReadInt32(1612) && version_chars[i + EmbeddedDataReader.ReadInt32(1616)] <= EmbeddedDataReader.ReadInt32(1620))

                {



                    version_start = i + EmbeddedDataReader.ReadInt32(1624);



                    break;



                }

            }



            // The chosen word is cut at version_start; if no position matched, its initial value
            // is used.
            return words[EmbeddedDataReader.ReadInt32(1632)].Substring(version_start);

        }



    }





}
