/*
 * Application-wide constants and static helpers. They cover registry value names and the user
 * settings key built through AppPub, device type values and model strings, response words and
 * codes, wait timings, a table-driven CRC-32, and the sending of AT commands to the simulated
 * devices through ATCmd. Callers turn two numeric ID strings into a device type with one of the
 * GetKikiType methods, then pass that type and the IDs to InitVirtualKiki. InitVirtualKiki selects
 * the 7590 variant or resets the device, then writes firmware IDs into S-registers through
 * SendToVirtual. m_sWaitFormMsg is shared state that FormWait reads when it loads, so it must be
 * set before that form is shown.
 */
using MediaToolkit;
using MediaToolkit.Model;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Set1660
{
    /// <summary>
    /// Every member is static or const, so an instance carries no state.
    /// </summary>
    public class AppOrg
    {
        #region 定数
        //レジストリ用定数
        public const string ST_REGVAL_LAST_OPN_FILE = "LastOpenFile";   //直前に開いたファイル
        public const string ST_REGVAL_LAST_OPN_WAV = "LastOpenWav";     //直前に選択したファイル(変換訂正も含む)
        public const string ST_REGVAL_LAST_OPN_FIRM = "LastOpenFirm";   //直前に開いたファイル(変換訂正も含む)
        public const string ST_REGVAL_LAST_OPN_TERM = "LastOpenTerm";   //直前に開いたファイル(変換訂正も含む)
        public const string ST_REGVAL_HIS_OPN_WAV1 = "HisOpenWav1";     //選択したファイル(変換訂正も含む)
        public const string ST_REGVAL_HIS_OPN_WAV2 = "HisOpenWav2";     //選択したファイル(変換訂正も含む)
        public const string ST_REGVAL_HIS_OPN_WAV3 = "HisOpenWav3";     //選択したファイル(変換訂正も含む)
        public const string ST_REGVAL_HIS_OPN_WAV4 = "HisOpenWav4";     //選択したファイル(変換訂正も含む)
        public const string ST_REGVAL_HIS_OPN_WAV5 = "HisOpenWav5";     //選択したファイル(変換訂正も含む)
        public const string ST_REGVAL_COMPORT = "ComPort";              //COMポートの指定
        public const string ST_REGVAL_PROXY = "Proxy";                  //Proxy使用チェック
        public const string ST_REGVAL_VOIDL_DEF1 = "VoiDlDef1";         //音声ダウンロード用初期番号1
        public const string ST_REGVAL_VOIDL_DEF2 = "VoiDlDef2";         //音声ダウンロード用初期番号2
        public const string ST_REGVAL_VOI_TYPE = "VoiType";             //音声ファイルのタイプ
        public const string ST_REGVAL_VOIDIR_USE = "VoiDirUse";         //個人音声フォルダの使用
        public const string ST_REGVAL_MYPATH = "MyPath";                //個人音声フォルダの保存場所
        public const string ST_REGVAL_TERM_FONTSZ = "TermFontSz";       //TERM画面のフォントサイズ

        //機器タイプ
        public const byte KIKI_TYPE_TK1660A = 1;
        /// <summary>
        /// The device types are the distinct bit values 1, 2, 4 and 8. The methods below switch on
        /// them as single values, so a combined value matches no case.
        /// </summary>
        public const byte KIKI_TYPE_TK7590A = 2;
        public const byte KIKI_TYPE_TK7590G = 4;
        public const byte KIKI_TYPE_TK1770 = 8;

        //一致方法
        public const byte MATCH_NML = 0;
        /// <summary>
        /// The match modes are plain sequential codes from 0 to 3, not bit flags.
        /// </summary>
        public const byte MATCH_ZENPOU = 1;
        public const byte MATCH_KOUHOU = 2;
        public const byte MATCH_IN = 3;

        //受信結果
        public const string APPCD_WAIT_TIMEOUT = "WAIT_TIMEOUT";
        public const string APPCD_RECIEVE_MATCH = "RSV_MATCH";
        public const string APPCD_RECIEVE_OVER = "RSV_OVER";
        public const string APPCD_RECIEVE_ERR = "RSV_ERR";
        #endregion
        #region レジストリの指定
        /// <summary>
        /// Static fields are initialized in textual order. The Settings key on the next lines
        /// therefore depends on m_sRegKey_Usr being declared above it.
        /// </summary>
        public static AppPub.RegRootType m_rrtRegRoot_Usr  = AppPub.GetRegRootType(AppPub.GetDefAppReg(AppPub.AppRegType.ART_USER, "Def"));
        public static string            m_sRegKey_Usr   = AppPub.GetRegWithoutRoot(AppPub.GetDefAppReg(AppPub.AppRegType.ART_USER, "Def"));
        /// <summary>
        /// Every registry read in this class, such as MyPath in GetMyPath, uses this subkey under
        /// the user root.
        /// </summary>
        public static string            m_sRegKey_Usr_Set = m_sRegKey_Usr + "\\Settings";
        #endregion
        /// <summary>
        /// 待ち受け時間のT.O指定
        /// </summary>
        public static int m_bt_once = 255;        //待ち受け4.25SEC(*17)指定
        /// <summary>
        /// 待ち受け時間の一巡後のWait時間(msec)
        /// </summary>
        public static int m_bt_waitmsec = 0;       //一巡後待ちなし指定
        /// <summary>
        /// 簡易設定方法　待ち受け時間のT.O指定
        /// </summary>
        public static int m_bt_once_sp = 77;
        /// <summary>
        /// 簡易設定方法　待ち受け時間の一巡後のWait時間(msec)
        /// </summary>
        public static int m_bt_waitmsec_sp = 12; //一巡後待ち12mSec指定
        /// <summary>
        /// ターミナルフォントサイズ初期値
        /// </summary>
        public static byte m_bt_TermFontsz = 12;   //フォントサイズ
        /// <summary>
        /// 待ち受けメッセージ
        /// </summary>
        public static string m_sWaitFormMsg = "";   //WaitMessage
        #region CRC32計算用テーブル等
        /// <summary>
        /// Built once during type initialization. CrcCalculate indexes it by one byte at a time.
        /// </summary>
        public static uint[] crcTable = MakeCrcTable();

        /// <summary>
        /// Each entry n is n shifted right eight times, with 0xEDB88320, the reflected CRC-32
        /// polynomial, XORed in whenever the bit shifted out is 1. For example, entry 0 is 0 and
        /// entry 1 comes out as 0x77073096.
        /// </summary>
        private static uint[] MakeCrcTable()
        {
            uint[] table = new uint[256];

            for (uint n = 0; n < table.Length; n++)
            {
                uint c = n;
                for (uint k = 0; k < 8; k++)
                {
                    // Shifts out the low bit and folds the polynomial back in when that bit was
                    // set.
                    c = (((c & 1) != 0) ? (0xEDB88320 ^ (c >> 1)) : (c >> 1));
                }
                table[n] = c;
            }
            return table;
        }
        //バイト配列のCRCを計算する
        public static uint CrcCalculate(byte[] buf, int start, int len)
        {
            // Starts from all ones and inverts at the end, as standard CRC-32 does. The ASCII text
            // 123456789 therefore yields 0xCBF43926, and a zero length returns 0.
            uint c = 0xFFFFFFFF;

            // A negative length is rejected before any byte is read.
            if (len < 0)
            {
                throw new ArgumentException();
            }

            // The checked addition throws OverflowException when start plus len exceeds
            // int.MaxValue. Without it, the sum could wrap negative and pass the bounds test. A
            // null buf throws on buf.Length.
            if (start < 0 || checked(start + len) > buf.Length)
            {
                throw new IndexOutOfRangeException();
            }

            for (int i = 0; i < len; i++)
            {
                // The low byte of the running value, XORed with the data byte, selects the table
                // entry. That entry is XORed with the running value shifted right by 8.
                c = crcTable[((int)c ^ buf[start + i]) & 0xff] ^ (c >> 8);
            }
            return c ^ 0xFFFFFFFF;
        }
        /// <summary>
        /// Checksums the whole array. A null array throws on buf.Length.
        /// </summary>
        public static uint CrcCalc(byte[] buf)
        {
            return CrcCalculate(buf, 0, buf.Length);
        }

        #endregion
        /// <summary>
        /// Returns the personal sample folder. The default is Set1660\MySample under the user's
        /// Documents folder, and the default is not checked or created. A registry MyPath overrides
        /// it only when it is non-empty and names an existing directory, and any registry error
        /// falls back to the default.
        /// </summary>
        public static string GetMyPath()
        {
            string sPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Set1660\\MySample";
            try
            {
                string sWk = AppPub.GetStringReg(m_rrtRegRoot_Usr, m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_MYPATH);
                if (string.IsNullOrEmpty(sWk) == false)
                {
                    // Strips one trailing backslash so the result has the same form as the
                    // default. For example, "D:\Voice\" becomes "D:\Voice".
                    if(sWk.EndsWith("\\") == true)
                    {
                        sWk = sWk.Substring(0, sWk.Length - 1);
                    }
                    if (System.IO.Directory.Exists(sWk) == true)
                    {
                        sPath = sWk;
                    }
                }
            }
            catch
            { 

            }
            return sPath;
        }
        #region 機器名の取得
        /// <summary>
        /// chkMatchKiki and GetKikiName use these model strings.
        /// </summary>
        public const string KIKI_NM_1660A_HEADSTR = "TK-1660A";		//情報取得文字列→"TK-1660A"→型式取得用Ver2から
        public const string KIKI_NM_7590A_HEADSTR = "TK-7590A";		//情報取得文字列→"TK-7590A"
        public const string KIKI_NM_7590G_HEADSTR = "TK-7590G";		//情報取得文字列→"TK-7590G"
        public const string KIKI_NM_1770_HEADSTR  = "TK-1770";
        public const string VER_OK_HEADER = "ELRAVO Network Control Version ";
        public const string KIKI_NM_OK_DAMMY = "KIKIDAM";
        public const string DTMF28_1230_OK_DAMMY = "DTMF28DAM";
        public const string NUM_1230_OK_DAMMY = "NUMDAM";
        /// <summary>
        /// 機器リストに含まれている文字列かのチェック
        /// </summary>
        /// <param name="nKikiType"></param>
        /// <param name="sTargetKikiStr">対象機器リストの文字列</param>
        /// <returns></returns>
        public static bool chkInTargetKiki(byte nKikiType, string sTargetKikiStr)
        {
            // A null, empty or whitespace list accepts every device type. A list that is not blank
            // must contain a case-sensitive model substring. The 1660A case matches the broader
            // "TK-1660" and both 7590 types match "TK-7590", so with the list "TK-1660B,TK-7590G"
            // a 7590A still returns true. An unknown type returns false.
            bool bRc = false;
            try
            {
                if (string.IsNullOrWhiteSpace(sTargetKikiStr) == true)
                {
                    return true;
                }
                switch (nKikiType)
                {
                    case KIKI_TYPE_TK1660A:
                        if (sTargetKikiStr.IndexOf("TK-1660") >= 0)
                        {
                            return true;
                        }
                        break;
                    case KIKI_TYPE_TK7590A:
                    case KIKI_TYPE_TK7590G:
                        if (sTargetKikiStr.IndexOf("TK-7590") >= 0)
                        {
                            return true;
                        }
                        break;
                    case KIKI_TYPE_TK1770:
                        if (sTargetKikiStr.IndexOf(KIKI_NM_1770_HEADSTR) >= 0)
                        {
                            return true;
                        }
                        break;
                }
            }
            catch { }
            return bRc;
        }

        public static bool chkMatchKiki(byte nKikiType, string sTargetKikiStr)
        {
            // Unlike chkInTargetKiki, this requires the exact model string, such as TK-7590A for
            // the 7590A. An empty string returns false, and a null string throws inside the try
            // and also returns false.
            bool bRc = false;
            try
            {
                switch (nKikiType)
                {
                    case KIKI_TYPE_TK1660A:
                        if (sTargetKikiStr.IndexOf(KIKI_NM_1660A_HEADSTR) >= 0)
                        {
                            return true;
                        }
                        break;
                    case KIKI_TYPE_TK7590A:
                        if (sTargetKikiStr.IndexOf(KIKI_NM_7590A_HEADSTR) >= 0)
                        {
                            return true;
                        }
                        break;
                    case KIKI_TYPE_TK7590G:
                        if (sTargetKikiStr.IndexOf(KIKI_NM_7590G_HEADSTR) >= 0)
                        {
                            return true;
                        }
                        break;
                    case KIKI_TYPE_TK1770:
                        if (sTargetKikiStr.IndexOf(KIKI_NM_1770_HEADSTR) >= 0)
                        {
                            return true;
                        }
                        break;

                }
            }
            catch { }
            return bRc;
        }
        public static string GetKikiName(byte nKikiType)
        {
            // An unknown device type returns an empty string.
            string sRc = "";
            try
            {
                switch (nKikiType)
                {
                    case KIKI_TYPE_TK1660A:
                        sRc = KIKI_NM_1660A_HEADSTR;
                        break;
                    case KIKI_TYPE_TK7590A:
                        sRc = KIKI_NM_7590A_HEADSTR;
                        break;
                    case KIKI_TYPE_TK7590G:
                        sRc = KIKI_NM_7590G_HEADSTR;
                        break;
                    case KIKI_TYPE_TK1770:
                        sRc = KIKI_NM_1770_HEADSTR;
                        break;
                    default:
                        break;
                }
            }
            catch { }
            return sRc;
        }
        public static byte GetKikiType1770(string IdPart1, string IdPart2,
            ref bool bCustomFirm, ref byte btID1, ref byte btID2, string sName_If_MinOk, ref string sMiniOk)
        {
            // byte.Parse reads decimal text, so the pair must arrive as "5" and "250" to equal
            // 0x05 and 0xFA. Text such as "FA", a null string or a value above 255 throws, and the
            // catch then leaves a type of 0, IDs of 0 and an empty sMiniOk.
            byte bRc = 0;
            byte bRcID1 = 0;
            byte bRcID2 = 0;
            bool bCasset=false;
            string sOKStr = "";
            try
            {
                byte bID1 = byte.Parse(IdPart1);
                byte bID2 = byte.Parse(IdPart2);

                // Both this pair and the one below give the 1770 type and echo the IDs. Only the
                // second pair sets bCustomFirm.
                if (bID1 == 0x05 && bID2 == 0xFA)       //FDを意味する 05FA
                {
                    bRc = KIKI_TYPE_TK1770;
                    bRcID1 = bID1;
                    bRcID2 = bID2;
                }
                else if (bID1 == 0x01 && bID2 == 0xFE)  //カセットを意味する 01FE
                {
                    bRc = KIKI_TYPE_TK1770;
                    bRcID1 = bID1;
                    bRcID2 = bID2;
                    bCasset = true;
                }
                else
                {
                    // Any other pair that parses returns type 0 with zero IDs. sMiniOk then
                    // carries the caller's name, or the 1770 model string followed by " ex" when
                    // no name is given.
                    if(string.IsNullOrEmpty(sName_If_MinOk)==true)
                    {
                        sOKStr = KIKI_NM_1770_HEADSTR + " ex";
                    }
                    else
                    {
                        sOKStr = sName_If_MinOk;
                    }
                }
            }
            catch { }
            // The ref outputs are assigned after the try block, so callers get defined values on
            // every path, including a parse failure.
            btID1 = bRcID1;
            btID2 = bRcID2;
            bCustomFirm = bCasset;		//カセットOKの時はCUSTOM
            sMiniOk = sOKStr;
            return bRc;
        }
        public static byte GetKikiType1660(string IdPart1, string IdPart2,
            ref bool bCustomFirm,ref byte btID1,ref byte btID2)
        {
            // Follows the same parse and pair tests as GetKikiType1770 but returns 1660A. Any
            // other pair, or text that cannot be parsed, returns 0 with zero IDs and no fallback
            // name.
            byte bRc = 0;
            byte bRcID1 = 0;
            byte bRcID2 = 0;
            bool bCasset=false;
            try
            {
                byte bID1 = byte.Parse(IdPart1);
                byte bID2 = byte.Parse(IdPart2);

                if (bID1 == 0x05 && bID2 == 0xFA)       //FDを意味する 05FA
                {
                    bRc = KIKI_TYPE_TK1660A;
                    bRcID1 = bID1;
                    bRcID2 = bID2;
                }
                else if (bID1 == 0x01 && bID2 == 0xFE)  //カセットを意味する 01FE
                {
                    bRc = KIKI_TYPE_TK1660A;
                    bRcID1 = bID1;
                    bRcID2 = bID2;
                    bCasset = true;
                }
            }
            catch { }
            btID1 = bRcID1;
            btID2 = bRcID2;
            bCustomFirm = bCasset;		//カセットOKの時はCUSTOM
            return bRc;
        }
        public static byte GetKikiType7590(string IdPart1, string IdPart2,
            ref bool bCustomFirm,ref byte btID1,ref byte btID2)
        {
            // The pair 05FA gives 7590A and 06F9 gives 7590G, both with the IDs echoed. Nothing
            // sets bCasset, so bCustomFirm is always returned false.
            byte bRc = 0;
            byte bRcID1 = 0;
            byte bRcID2 = 0;
            bool bCasset=false;
            try
            {
                byte bID1 = byte.Parse(IdPart1);
                byte bID2 = byte.Parse(IdPart2);
                if (bID1 == 0x05 && bID2 == 0xFA)       //FDを意味する 05FA
                {
                    bRc = KIKI_TYPE_TK7590A;
                    bRcID1 = bID1;
                    bRcID2 = bID2;
                }
                else if (bID1 == 0x06 && bID2 == 0xF9)  //カセットを意味する 06F9
                {
                    bRc = KIKI_TYPE_TK7590G;
                    bRcID1 = bID1;
                    bRcID2 = bID2;
                }
            }
            catch { }
            btID1 = bRcID1;
            btID2 = bRcID2;
            bCustomFirm = bCasset;
            return bRc;
        }
        #endregion
        #region 仮想機器の制御
        /// <summary>
        /// 仮想機器の初期化
        /// </summary>
        /// <param name="nKikiType"></param>
        /// <returns></returns>
        public static bool InitVirtualKiki(byte nKikiType, bool bCustomFirm, byte firmId1, byte firmId2)
        {
            // Returns true only when every command sent gets a reply containing "\r\nOK\r\n". Each
            // step runs only after the previous one succeeds. Without a custom firmware, the 7590
            // types succeed without sending any command.
            bool bRc = false;
            try
            {
                switch (nKikiType)
                {
                    case KIKI_TYPE_TK7590A:
                        // Switches the DLL to the A variant before the S-registers are written, so
                        // the writes reach the right simulated device.
                        ATCmd.ChgCfg7590(false);                    //新方式に移行
                        if (bCustomFirm == true)
                        {
                            // The "D" format writes the byte as plain decimal with no padding, so
                            // firmId1 5 is sent as "ATS260=5".
                            if (SendToVirtual(nKikiType, "ATS260=" + firmId1.ToString("D")).IndexOf("\r\nOK\r\n") >= 0)
                            {
                                if (SendToVirtual(nKikiType, "ATS261=" + firmId2.ToString("D")).IndexOf("\r\nOK\r\n") >= 0)
                                {
                                    bRc = true;
                                }
                            }
                        }
                        else
                        {
                            bRc = true;
                        }
                        break;
                    case KIKI_TYPE_TK7590G:
                        ATCmd.ChgCfg7590(true);                     //新方式に移行
                        if (bCustomFirm == true)
                        {
                            if (SendToVirtual(nKikiType, "ATS260=" + firmId1.ToString("D")).IndexOf("\r\nOK\r\n") >= 0)
                            {
                                if (SendToVirtual(nKikiType, "ATS261=" + firmId2.ToString("D")).IndexOf("\r\nOK\r\n") >= 0)
                                {
                                    bRc = true;
                                }
                            }
                        }
                        else
                        {
                            bRc = true;
                        }
                        break;
                    default:
                        // Covers 1660A, 1770 and any other value. An unknown type gets an empty
                        // reply from SendToVirtual, so AT&F fails and the result is false. A
                        // custom 1660A with IDs 1 and 254 sends "AT&F", then "ATS1742=1" and
                        // "ATS1743=254".
                        if (SendToVirtual(nKikiType, "AT&F").IndexOf("\r\nOK\r\n") >= 0)
                        {
                            if (bCustomFirm == true)
                            {
                                if (SendToVirtual(nKikiType, "ATS1742=" + firmId1.ToString("D")).IndexOf("\r\nOK\r\n") >= 0)
                                {
                                    if (SendToVirtual(nKikiType, "ATS1743=" + firmId2.ToString("D")).IndexOf("\r\nOK\r\n") >= 0)
                                    {
                                        bRc = true;
                                    }
                                }
                            }
                            else
                            {
                                bRc = true;
                            }
                        }
                        break;
                }
            }
            catch (Exception e1x)
            {
                // The caption is the ERROR response word. The method then returns whatever bRc
                // held when the exception occurred.
                MessageBox.Show(e1x.Message, RES1230_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRc;
        }
        /// <summary>
        /// 送信文字列を仮想機器に送り、応答文字列を返す
        /// </summary>
        /// <param name="nKikiType"></param>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static String SendToVirtual(byte nKikiType, String cmd)
        {
            // Appends CR LF to the command, writes it through the DLL function for the device
            // family, and reads chunks of up to 256 characters. The chunks are concatenated until
            // a read returns zero or less. Types outside the four known values send nothing and
            // return an empty string, as does any exception.
            string sRc = "";
            try 
            {
	            StringBuilder buf = new StringBuilder(256);
	            StringBuilder resp = new StringBuilder(256);
                string sBuf = "";
                buf.Append(cmd + "\r\n");

                switch(nKikiType)
                {
                    case KIKI_TYPE_TK1660A:
                    case KIKI_TYPE_TK1770:
                        ATCmd.Write1660(buf);
                        // Each read overwrites resp, so the text is appended to sBuf after every
                        // chunk.
                        while(ATCmd.Read1660(resp, resp.Capacity) > 0)
                        {
                            sBuf += resp.ToString();
                        }
                        break;
                    case KIKI_TYPE_TK7590A:
                    case KIKI_TYPE_TK7590G:
                        ATCmd.Write7590(buf);
                        while(ATCmd.Read7590(resp, resp.Capacity) > 0)
                        {
                            sBuf += resp.ToString();
                        }
                        break;
                }
                // The result is stored only after reading completes, so an exception part-way
                // through still returns an empty string.
                sRc = sBuf;
            }
            catch (Exception e1x)
            {
                MessageBox.Show(e1x.Message, RES1230_ERR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return sRc;
        }
        #endregion

        #region 0x8毎の戻り値
        /// <summary>
        /// Response words returned by the device. Callers such as InitVirtualKiki look for OK
        /// framed by CR LF.
        /// </summary>
        public const string RES1230_OK = "OK";
        public const string RES1230_ERR = "ERROR";
        public const string RES1230_RING = "RING";
        public const string RES1230_VCON__ = "VCON";
        public const string RES1230_USER0 = "USER0";
        public const string RES1230_USER1 = "USER1";
        public const string RES1230_DELAYED = "DELAYED";
        public const string RES1230_NO_ANS = "NO ANSWER";
        public const string RES1230_NO_CARRIER = "NO CARRIER";
        public const string RES1230_LINE_OFF__ = "LINE OFF";
        public const string RES1230_BUSY = "BUSY";
        public const string RES1230_CONN = "CONNECT";
        public const string RES1230_NO_REC = "NO RECORD";
        public const string RES1230__COMPLETED = "COMPLETED";
        public const string RES1230_CRC_ERR = "CRC ERROR";
        public const string RES1230_VERIFI_ERR = "VERIFY ERROR";
        public const string RES1230_USB = "USB";
        public const string RES1230_232C = "UART";
        public const string RES1230_ATR0 = "REBOOT ATR";
        #endregion

        #region CODE_0x8の戻り値定義
        /// <summary>
        /// Each response word has its own bit, so several received responses can be ORed into one
        /// int. For example, OK together with RING gives 0x05. REBOOT ATR has no code here.
        /// </summary>
        public const int CD1230_OK = 0x01;	//RES1230_OK
        public const int CD1230_ERR = 0x02;	//RES1230_ERR
        public const int CD1230_RING = 0x04;	//RES1230_RING
        public const int CD1230_VCON = 0x08;	//RES1230_VCON__
        public const int CD1230_USER0 = 0x10;	//RES1230_USER0
        public const int CD1230_USER1 = 0x20;	//RES1230_USER1
        public const int CD1230_DELAYED = 0x40;  //RES1230_DELAYED
        public const int CD1230_NO_ANS = 0x80;	//RES1230_NO_ANS
        public const int CD1230_NO_CARRIER = 0x100;	//RES1230_NO_CARRIER
        public const int CD1230_LINE_OFF = 0x200;  //RES1230_LINE_OFF__
        public const int CD1230_BUSY = 0x400;	//RES1230_BUSY
        public const int CD1230_CONN = 0x800;	//RES1230_CONN
        public const int CD1230_NO_REC = 0x1000;	//RES1230_NO_REC
        public const int CD1230_COMPLETED = 0x2000;	//RES1230_COMPLETED
        public const int CD1230_CRC_ERR = 0x4000;	//RES1230_CRC_ERR
        public const int CD1230_VERIFI_ERR = 0x8000;  //RES1230_VERIFI_ERR
        /// <summary>
        /// These two codes go beyond 16 bits, so a mask of these codes needs an int, not a ushort.
        /// </summary>
        public const int CD1230_USB = 0x010000;	//RES1230_USB
        public const int CD1230_232C = 0x020000;	//RES1230_232C
        #endregion
    }
}
