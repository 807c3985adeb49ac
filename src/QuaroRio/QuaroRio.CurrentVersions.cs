using System;
using System.Windows.Forms;

namespace QuaroRio
{
    public partial class QuaroRio : System.Windows.Forms.Form
    {
        /// <summary>
        /// Check Current Version 
        /// </summary>
        public string CurrVer_Check(int LunType, int MagicCodeAddr, int PageSize)
        {
            IntPtr pBuffer = new IntPtr();
            byte[] pData;

            #region "Check Magic Code First"
            /***** Check Magic Code First ******/
            pBuffer = Read_Data_array((byte)0x06, LunType, MagicCodeAddr, PageSize); //0x06: PCMD_PARTIAL_READ
            pData = PAPI.IntPtr2ByteArray(PageSize);
            PAPI.CopyMemory(pBuffer, pData, 12, PageSize);

            String ReadMagicCode = PAPI.DQE2Ascii.byteToHexStr(pData);

            String CONFIG_MAGIC_CODE = new String(versionMarker);

            // The page is copied from byte 12 on, so its text must go on with the marker from the
            // marker's byte 12. Any mismatch, including a short or blank read, ends the check here
            // and returns error text 103 in place of a version string.
            if(!ReadMagicCode.StartsWith(CONFIG_MAGIC_CODE.Substring(12)))
            {
                return errMsg.errMsgTable(103);
            }

            #endregion

            /* Read Main Version */
            String FWVERSION = ReadMagicCode;

            String[] SplitData;

            // The page text must hold at least one '='; otherwise SplitData[1] throws, since
            // nothing here catches it.
            SplitData = FWVERSION.Split(new char[] { '=' });
            SplitData[1] = SplitData[1].ToUpper();

            char[] HexFWVersion = SplitData[0].ToCharArray();
            
            int FinalIndex = 0x7F;

            int FirstIndex = 0x31;
            // The search starts at index 0x31; if no digit follows, FirstIndex stays 0x31.
            for (int j = 0x31; j < HexFWVersion.Length; j++)
            {
                if (HexFWVersion[j] >= '0' && HexFWVersion[j] <= '9')
                {
                    FirstIndex = j;
                    break;
                }
            }

            for (int i = FirstIndex; i < HexFWVersion.Length; i++)
            {
                // A digit followed by '.' ends the scan, and FinalIndex = i + 3 keeps the dot and
                // two more characters. Reading i + 1 requires a character after every digit
                // tested.
                if ((HexFWVersion[i] >= '0' && HexFWVersion[i] <= '9') &&       //是0~9的數字
                    (HexFWVersion[i + 1] >= '.') && (HexFWVersion[i + 1] <= '.'))   //“.”
                {
                    FinalIndex = i + 3;
                    break;
                }

                // Together with the loop's i++, this moves forward three characters per pass, so
                // only every third position is tested.
                i = i+2;
            }

            String RealFWVersion = MidMethods.mid(SplitData[0], 0x33, FirstIndex);
            return LeftMethods.left(RealFWVersion, FinalIndex-FirstIndex);
        }        

        public void CurrVer_Check_Dongle(int LunType, int MagicCodeAddr, int PageSize)
        {
            IntPtr pBuffer = new IntPtr();
            byte[] pData;

            pBuffer = Read_Data_array((byte)0x85, LunType, MagicCodeAddr, PageSize); 
            pData = PAPI.IntPtr2ByteArray(PageSize);
            PAPI.CopyMemory(pBuffer, pData, 32, PageSize);  //指到第32 Byte開始

            /* Read Main Version */
            String FWVERSION = PAPI.DQE2Ascii.byteToHexStr(pData);

            try
            {
                // The text must contain at least two '=' characters; a missing field throws, and
                // the catch stores error texts 106 and 107 instead.
                context.CurrentMainVersion = FWVERSION.Split(new char[] { '=' })[1];
                context.CurrentDatabaseVersion = LeftMethods.left(FWVERSION.Split(new char[] { '=' })[2], 50);
            }
            catch
            {
                context.CurrentMainVersion = errMsg.errMsgTable(106);
                context.CurrentDatabaseVersion = errMsg.errMsgTable(107);
            }
        }


    }
}
