/*
 * Drives the serial link to the connected unit. The port's receive and error events turn incoming
 * data into terminal text, hex dumps and displayed lines, and they also decide wait results.
 * WriteRealAll, ReadRealAll and WriteRealDirect first reset the shared wait fields
 * (pb_sWaitString, pb_btMatchType, pb_nOverResults, initRcvParam) and then send commands through
 * WriteNeedResult2. The receive handler runs on the port's event thread, compares each received
 * line against those fields, and replaces pb_sWaitString with an AppOrg result code on a match, a
 * listed over-result or an error. Flags such as pb_bKeepStr, pb_nWaitNum, pb_bWaitKikiNm,
 * pb_bWaitKikiVer, waitingDtmf28 and pb_nWaitVoice switch the handler into capture modes, and the
 * routines read the captured values (pb_sKeep, pb_sNum, DeviceName, DeviceVersion, dtmf28Value,
 * the voice file) afterwards. All screen output from the handler goes through Invoke so the rich
 * text boxes are updated on the UI thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Set1660
{
    /// <summary>
    /// 機器別で動作内容が分かれる部分を対応しています
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Runs for each DataReceived event. In terminal mode it only echoes data. Otherwise it
        /// splits the stream into units ended by CR LF or by DleString plus one following
        /// character, and passes each unit through the capture and match steps. It then shows the
        /// unit unless pb_bHidden was set when the event started.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            string sRead = "";
            int i;

            // Terminal mode bypasses line splitting and wait matching entirely, and returns after
            // displaying what was read.
            if (pb_bTermMode)
            {
                try
                {
                    // pb_btTermView 0 shows text. Any other value shows hex, and the value 2 also
                    // appends the raw bytes to pb_binLogFile.
                    if (pb_btTermView == 0)
                    {
                        // Reads again after each displayed chunk until BytesToRead is 0, so data
                        // that arrives during display is handled in this same event.
                        sRead = serialPort1.ReadExisting();
                        while (!string.IsNullOrEmpty(sRead))
                        {
                            // DLE and ETX are replaced by the APPMSG marker texts so the control
                            // characters are visible in the terminal.
                            sRead = sRead.Replace(DleString, APPMSG_DLE_EXHG);
                            sRead = sRead.Replace(EtxString, APPMSG_ETX_EXHG);
                            // Invoke blocks until the UI thread has appended the text, so chunks
                            // appear in arrival order.
                            this.richTbTerm.Invoke(new AddTermRcvDataDelegate(AddTermRcvData), new object[] { sRead });
                            sRead = serialPort1.BytesToRead > 0 ? serialPort1.ReadExisting() : "";
                        }
                    }
                    else
                    {
                        bool bEraFileErr = false;
                        // Reads in chunks of at most 4096 bytes for as long as the port reports
                        // buffered bytes.
                        byte[] buffer = new byte[4096];

                        i = serialPort1.BytesToRead;
                        while (i > 0)
                        {
                            i = serialPort1.Read(buffer, 0, buffer.Length);
                            if (i > 0)
                            {
                                // Example: bytes 0x41 0x0D give "41-0D", which is shown as "41 0D
                                // " with a trailing space so the next chunk stays separated.
                                sRead = BitConverter.ToString(buffer, 0, i);
                                sRead = sRead.Replace("-", " ") + " ";
                                this.richTbTerm.Invoke(new AddTermRcvDataDelegate(AddTermRcvData), new object[] { sRead });
                                if (pb_btTermView == 2)
                                {
                                    try
                                    {
                                        // The log file is opened in Append mode and closed for
                                        // each chunk, so it is created if absent and each chunk is
                                        // written before the next read.
                                        using (FileStream fps = new FileStream(pb_binLogFile, FileMode.Append))
                                        {
                                            fps.Write(buffer, 0, i);
                                        }
                                    }
                                    catch
                                    {
                                        // A log write failure does not stop reception. The flag
                                        // produces one error line after the loop instead of one
                                        // per chunk.
                                        bEraFileErr = true;
                                    }
                                }
                            }

                            i = serialPort1.BytesToRead;
                        }

                        if (bEraFileErr)
                        {
                            sRead = "\n" + APPMSG_BGN_TAG + "バイナリ受信ログファイルの書込エラー" + APPMSG_END_TAG + "\n";
                            this.richTbTerm.Invoke(new AddTermRcvDataDelegate(AddTermRcvData), new object[] { sRead });
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Any error during terminal reading is shown as a tagged line. The inner catch
                    // keeps a failing Invoke from leaving the event handler.
                    sRead = APPMSG_BGN_TAG + ex.Message + APPMSG_END_TAG + "\n";
                    try
                    {
                        this.richTbTerm.Invoke(new AddTermRcvDataDelegate(AddTermRcvData), new object[] { sRead });
                    }
                    catch
                    {

                    }
                }
                return;
            }

            // s_In holds the current unit. sKeep holds received text not yet split into units.
            // nNlMatch records how the unit ended: 0 none, 1 CR LF, 2 DleString.
            string s_In = "";
            string sKeep = "";
            int iDlePos;
            byte nNlMatch = 0;

            // Captured once, so the whole event uses one hidden setting even if pb_bHidden changes
            // while it runs.
            bool bHidden = this.pb_bHidden;

            // VOICE受信するときのバイト列保存
            byte[] byteRcvGetCmdNlCrLf = new byte[1];

            // The byte array above holds the raw bytes of the last chunk read in voice wait mode.
            // A length above 1 is used as the sign that it holds data, and it is cut back to 1
            // before reuse.
            try
            {
                // Continues while the port has data or split-off text remains, so units already in
                // sKeep are handled even after the port is empty.
                while (serialPort1.BytesToRead > 0 || !string.IsNullOrEmpty(sKeep))
                {
                    // nNlMatch is cleared so that leaving the read loop without a complete unit is
                    // detected as a timeout below.
                    nNlMatch = 0;

                    // Waits up to 200 rounds of an 8 ms sleep, about 1.6 s plus read time, for a
                    // complete unit. The loop breaks as soon as one is found.
                    for (int n = 0; n < 200; n++)
                    {

                        // RS232Cでは、全角〜指定バイトまで近接でおくられて来る
                        // readExistingだと、非同期で途中でなくなる場合があるので loopで read 出来るまで読み取る

                        // VOICE受信をしたいとき
                        // 0x0A 0x0D 受信中にDLEは来ない想定
                        if (pb_nWaitVoice == 1)
                        {
                            // Only the bytes from the current read are kept, so the offset search
                            // after a voice match sees the chunk that held the matching line.
                            if (byteRcvGetCmdNlCrLf.Length > 1)
                            {
                                Array.Resize<byte>(ref byteRcvGetCmdNlCrLf, 1);
                            }
                            s_In = "";
                            i = serialPort1.BytesToRead;
                            if (i > 0)
                            {
                                // In voice wait mode the exact bytes are read rather than
                                // ReadExisting text, so the same bytes can later be searched for
                                // the start of the voice data.
                                Array.Resize<byte>(ref byteRcvGetCmdNlCrLf, i);
                                i = serialPort1.Read(byteRcvGetCmdNlCrLf, 0, byteRcvGetCmdNlCrLf.Length);
                                if (i > 0)
                                {
                                    // The same bytes are decoded with the port's encoding, so the
                                    // text path and the byte path describe identical data.
                                    s_In = serialPort1.Encoding.GetString(byteRcvGetCmdNlCrLf);
                                }
                            }
                        }
                        else
                        {
                            s_In = serialPort1.BytesToRead > 0 ? serialPort1.ReadExisting() : "";
                        }
                        // New text is appended to the leftover, so a line split across reads is
                        // joined before searching for terminators.
                        sRead = sKeep + s_In;
                        i = sRead.IndexOf("\r\n");
                        // VOICE受信のときはを受信完了条件とDLE、ETXを受信完了条件を実質等価にするようにしていましたが、
                        // DLE文字列と、DLEを含む16進数の文字列の識別がむつかしく以下のようにしてみました。
                        iDlePos = sRead.IndexOf(DleString);

                        // Neither terminator has arrived yet. Everything is kept, and the loop
                        // waits 8 ms before reading again.
                        if (i == -1 && iDlePos == -1)
                        {
                            // Enterなし,DLEなし
                            sKeep = sRead;
                            Thread.Sleep(8);
                        }
                        else
                        {
                            // The DLE form wins when there is no CR LF or the DLE comes first.
                            // Example with a one-character DleString: in "AB<DLE>xCD\r\n", iDlePos
                            // is 2 and i is 6. The unit becomes "AB<DLE>x" and "CD\r\n" stays in
                            // sKeep.
                            if (i == -1 || iDlePos >= 0 && i > iDlePos)
                            {
                                // When the DLE is the last character, the character that belongs
                                // with it has not arrived. The text is kept and read again.
                                if (sRead.Length <= iDlePos + 1)
                                {
                                    sKeep = sRead;
                                    Thread.Sleep(8);
                                    continue;
                                }
                                s_In = sRead.Substring(0, iDlePos + 2);
                                sKeep = sRead.Substring(iDlePos + 2);
                                nNlMatch = 2;
                            }
                            else
                            {
                                // A CR LF unit excludes the CR LF itself. Everything after it
                                // stays in sKeep for the next pass.
                                s_In = sRead.Substring(0, i);
                                sKeep = sRead.Substring(i + 2);
                                nNlMatch = 1;
                            }
                            break;
                        }
                    }

                    // No complete unit arrived within the 200 rounds, so the event ends. sKeep is
                    // a local, so any partial text in it is not carried into a later event.
                    if (nNlMatch == 0)
                    {
                        // 受信タイムアウトのとき（受信データなしも含む）
                        if (!this.pb_bNoRcvTimeoutMsg)
                        {
                            this.richTextBox1.Invoke(new AddRecievedDataDelegate(AddRecievedData), new object[] { "<< 受信タイムアウト >>\n" });
                        }
                        break;
                    }

                    do
                    {
                        // Capture and matching run only while IsInAppCode reports false for
                        // pb_sWaitString. The display step below runs for every unit regardless.
                        if (!IsInAppCode(pb_sWaitString, true))     // 本来 pb_sWaitString は "" になって当関数ないの条件を満たさない
                        {
                            string sIn = s_In;

                            // DownLoad用データ待機　単純なキープ
                            // コマンドの戻りを保持
                            if (this.pb_bKeepStr)
                            {
                                // Each unit is appended with CR LF restored. ReadRealAll later
                                // extracts its result from pb_sKeep.
                                this.pb_sKeep += sIn + "\r\n";
                            }

                            // 録音開始可能を確認
                            if (pb_RecStartChk > 0)
                            {
                                // pb_RecStartChk 1 looks for erase replies and 2 for record
                                // replies, and either sets pb_bRecStartOk. A line starting with
                                // RES1230_OK after upper-casing sets pb_OnRecStartChk_RcvOk
                                // whatever the check value.
                                if (pb_RecStartChk == 1)
                                {
                                    // ERASE No.xxx　OR ERASE ALL
                                    if (sIn.IndexOf("ERASE No.") >= 0 || sIn.IndexOf("ERASE ALL") >= 0)
                                    {
                                        pb_bRecStartOk = true;
                                    }
                                }
                                else if (pb_RecStartChk == 2)
                                {
                                    // RECORD No.xxx
                                    if (sIn.IndexOf("RECORD No.") >= 0)
                                    {
                                        pb_bRecStartOk = true;
                                    }
                                }
                                // 受信終了
                                if (sIn.ToUpper().StartsWith(AppOrg.RES1230_OK))
                                {
                                    pb_OnRecStartChk_RcvOk = true;
                                }
                            }

                            // 機器名
                            if (this.pb_bWaitKikiNm && !string.IsNullOrEmpty(sIn))
                            {
                                // 1660Aなら　TK-1660A
                                // 7590Aなら　TK-7590A
                                if (sIn.IndexOf(AppOrg.KIKI_NM_1660A_HEADSTR) >= 0 || sIn.IndexOf(AppOrg.KIKI_NM_7590A_HEADSTR) >= 0 || sIn.IndexOf(AppOrg.KIKI_NM_7590G_HEADSTR) >= 0 || sIn.IndexOf(AppOrg.KIKI_NM_1770_HEADSTR) >= 0)
                                {
                                    // The first line containing any of the four header texts
                                    // becomes DeviceName without CR or LF. The line is then
                                    // replaced by KIKI_NM_OK_DAMMY, so a wait for that dummy text
                                    // matches below, and capture stops.
                                    this.pb_bWaitKikiNm = false;
                                    sIn = sIn.Replace("\r", "");
                                    this.DeviceName = sIn.Replace("\n", "");
                                    sIn = AppOrg.KIKI_NM_OK_DAMMY;
                                }
                            }

                            // VERのとき
                            if (this.pb_bWaitKikiVer && !string.IsNullOrEmpty(sIn) && sIn.IndexOf(AppOrg.VER_OK_HEADER) >= 0)
                            {
                                // DeviceVersion keeps the text with the header removed; for
                                // example, header plus "1.72" stores "1.72". The line then equals
                                // the header alone for matching.
                                this.pb_bWaitKikiVer = false;
                                sIn = sIn.Replace("\r", "");
                                sIn = sIn.Replace("\n", "");
                                this.DeviceVersion = sIn.Replace(AppOrg.VER_OK_HEADER, "");
                                sIn = AppOrg.VER_OK_HEADER;
                            }


                            // DTMF信号生成機能が使えるとき （TK-1660AV / TK-1871AV）
                            if (this.waitingDtmf28)
                            {
                                // An empty line, or one that ChkDTMFStr(1, ..., 28) accepts, is
                                // stored in dtmf28Value and replaced by DTMF28_1230_OK_DAMMY.
                                // While waitingDtmf28 is set, the number capture in the else
                                // branch is skipped.
                                bool bChkOk = false;
                                if (sIn == "")
                                {
                                    bChkOk = true;
                                }
                                else if (ChkDTMFStr(1, sIn, 28))
                                {
                                    bChkOk = true;
                                }

                                if (bChkOk)
                                {
                                    this.waitingDtmf28 = false;
                                    this.dtmf28Value = sIn;
                                    sIn = AppOrg.DTMF28_1230_OK_DAMMY;
                                }
                            }
                            else if (pb_nWaitNum >= 0)
                            {
                                // pb_nWaitNum 0 accepts any non-empty trimmed line, a positive
                                // value accepts only that exact length, and a negative value
                                // disables the capture. Example: with 4, " 1234 " trims to "1234"
                                // and passes if it is valid hex (pb_bHexWait) or a valid DTMF
                                // string.
                                bool bChkOk = false;
                                string sCheck = sIn.Trim();
                                if (!string.IsNullOrEmpty(sCheck))
                                {
                                    if (pb_nWaitNum == 0 || sCheck.Length == pb_nWaitNum)
                                    {
                                        if (pb_bHexWait)
                                        {
                                            if (ChkHexStr(sCheck, -1, false, "", "") != -1) bChkOk = true;
                                        }
                                        else
                                        {
                                            if (ChkDTMFStr(0, sCheck, 0)) bChkOk = true;
                                        }
                                    }
                                }

                                if (bChkOk)
                                {
                                    // Setting -1 makes the capture one-shot. The trimmed value
                                    // goes to pb_sNum, and the line becomes NUM_1230_OK_DAMMY for
                                    // matching.
                                    this.pb_nWaitNum = -1;
                                    this.pb_sNum = sCheck;
                                    sIn = AppOrg.NUM_1230_OK_DAMMY;
                                }
                            }



                            // 大文字小文字は同一として判定
                            if (sIn.ToLower() == pb_sWaitString.ToLower())
                            {
                                // An exact match ends the wait by replacing the wait string with
                                // APPCD_RECIEVE_MATCH. A replaced string no longer matches on
                                // later lines.
                                pb_sWaitString = AppOrg.APPCD_RECIEVE_MATCH;
                                // In voice wait mode the match starts the download. State 2 marks
                                // the file being written and 3 marks completion, and the event
                                // returns without showing further units.
                                if (pb_nWaitVoice == 1)
                                {
                                    pb_nWaitVoice = 2;
                                    if (!bHidden)
                                    {
                                        // The matching line is shown before the download notice,
                                        // because the return below skips the normal display step.
                                        s_In += "\n";
                                        this.richTextBox1.Invoke(new AddRecievedDataDelegate(AddRecievedData), new object[] { s_In });
                                        this.richTextBox1.Invoke(new AddRecievedDataDelegate(AddRecievedData), new object[] { "<< 音声データ ダウンロード中 ..... >>\n" });
                                    }
                                    try
                                    {
                                        // buffer receives the voice bytes from the port.
                                        // iRcvGetCmdAft stays -1 unless the last raw chunk already
                                        // held the RES1230_CONN line.
                                        int iLen = 0;
                                        byte[] buffer = new byte[4096];
                                        int iRcvGetCmdAft = -1;

                                        if (byteRcvGetCmdNlCrLf.Length > 1)
                                        {
                                            // The search looks for RES1230_CONN plus CR LF in the
                                            // port's encoding. The returned offset is where
                                            // writing from that raw chunk starts, and a negative
                                            // value means there is nothing to write from it.
                                            byte[] bGetCmdNlCrLf = serialPort1.Encoding.GetBytes(AppOrg.RES1230_CONN + "\r\n");
                                            iRcvGetCmdAft = ByteArySearFromAry(byteRcvGetCmdNlCrLf, bGetCmdNlCrLf, true);
                                        }

                                        // ファイル生成前に少し待機
                                        sKeep = "";
                                        // sKeep was cleared just above, so no leftover text is
                                        // processed after the download. When nothing is buffered
                                        // yet, the code waits up to 50 × 20 ms, about 1 s, for the
                                        // unit to start sending.
                                        if (serialPort1.BytesToRead <= 0)
                                        {
                                            for (int n = 0; n < 50; n++)
                                            {
                                                Thread.Sleep(20);   // 300までok  // 本体から接続情報が送られてくるまで少し待つ
                                                if (serialPort1.BytesToRead > 0) break;
                                            }
                                        }
                                        // The file is created only when data is buffered or the
                                        // raw chunk already held some. Otherwise pb_Voicefile is
                                        // left as it was.
                                        if (serialPort1.BytesToRead > 0 || iRcvGetCmdAft >= 0)
                                        {
                                            if (pb_bUsb)
                                            {
                                                serialPort1.DtrEnable = false;  // CONNECT直後にくる 不要 STX を返却しないための対応
                                            }
                                            // FileMode.Create truncates an existing file, so each
                                            // download replaces the previous voice data.
                                            using (FileStream fps = new FileStream(pb_Voicefile, FileMode.Create))
                                            {
                                                if (iRcvGetCmdAft >= 0)
                                                {
                                                    // Bytes that followed the RES1230_CONN line in the
                                                    // same raw chunk are written first, because they
                                                    // were already taken from the port.
                                                    fps.Write(byteRcvGetCmdNlCrLf, iRcvGetCmdAft, byteRcvGetCmdNlCrLf.Length - iRcvGetCmdAft);
                                                }

                                                // Reading continues until the port stays empty
                                                // through one whole wait round below.
                                                while (serialPort1.BytesToRead > 0)
                                                {
                                                    if (pb_bUsb && serialPort1.DtrEnable)
                                                    {
                                                        serialPort1.DtrEnable = false;  // ## TK-7590AUBで応じてHighする
                                                    }
                                                    // 最初の3つくらいは先頭に改行コードが入る
                                                    iLen = serialPort1.Read(buffer, 0, buffer.Length);
                                                    if (iLen > 0)
                                                    {
                                                        fps.Write(buffer, 0, iLen);
                                                    }

                                                    // After each read, the loop waits up to 50 × 20 ms
                                                    // for more data. On USB it first raises DTR once and
                                                    // rechecks after 10 ms, and the next pass of the
                                                    // read loop drops DTR again before reading.
                                                    for (int n = 0; n < 50; n++) // 本体の処理時間の分だけ待つ必要がある
                                                    {
                                                        if (serialPort1.BytesToRead > 0) break;
                                                        if (pb_bUsb && n == 0) // readのサイズは4096しかないので、定期的readの必要性がある
                                                        {
                                                            serialPort1.DtrEnable = true;   // 主に PAT2020AU,PAT7590AUで、見えないserialを unmanagedからnetから見える形に持ってくる
                                                            System.Threading.Thread.Sleep(10);
                                                            if (serialPort1.BytesToRead > 0) break;
                                                        }
                                                        Thread.Sleep(20); // 300までok　
                                                    }
                                                }
                                            }
                                        }
                                        // The raw buffer is cut back so a later event does not
                                        // find stale bytes.
                                        if (byteRcvGetCmdNlCrLf.Length > 1)
                                        {
                                            Array.Resize<byte>(ref byteRcvGetCmdNlCrLf, 1);
                                        }
                                    }
                                    catch (System.TimeoutException)
                                    {
                                    }
                                    catch
                                    {
                                        // 後続で閉じられるので継続して良い
                                    }
                                    // On USB, DTR is raised again whatever happened above. Errors
                                    // are ignored so the handler does not throw here.
                                    try
                                    {
                                        if (pb_bUsb && !serialPort1.DtrEnable)
                                        {
                                            serialPort1.DtrEnable = true;
                                        }
                                    }
                                    catch
                                    {
                                        // 落ちると困るので、無視で
                                    }
                                    // State 3 signals that the download finished or was abandoned.
                                    // Returning here skips the remaining units and sKeep.
                                    pb_nWaitVoice = 3;
                                    return;
                                }
                            }
                            else if (this.pb_btMatchType == AppOrg.MATCH_ZENPOU && sIn.ToLower().StartsWith(pb_sWaitString.ToLower()))
                            {
                                // The other match types compare case-insensitively by prefix,
                                // suffix or containment, and they too replace the wait string with
                                // APPCD_RECIEVE_MATCH.
                                pb_sWaitString = AppOrg.APPCD_RECIEVE_MATCH;
                            }
                            else if (this.pb_btMatchType == AppOrg.MATCH_KOUHOU && sIn.ToLower().EndsWith(pb_sWaitString.ToLower()))
                            {
                                pb_sWaitString = AppOrg.APPCD_RECIEVE_MATCH;
                            }
                            else if (this.pb_btMatchType == AppOrg.MATCH_IN && sIn.ToLower().IndexOf(pb_sWaitString.ToLower()) >= 0)
                            {
                                pb_sWaitString = AppOrg.APPCD_RECIEVE_MATCH;
                            }
                            else if (pb_nOverResults > 0)
                            {
                                // Checked only when no match applied. pb_nOverResults is a bit
                                // mask of AppOrg.CD1230 flags, and a line exactly equal to a
                                // response whose flag is set ends the wait with
                                // APPCD_RECIEVE_OVER. Example: WriteRealAll passes CD1230_ERR |
                                // CD1230_NO_REC, so an RES1230_NO_REC line ends the wait and sets
                                // pb_bNoRec.
                                switch (sIn)
                                {
                                    case AppOrg.RES1230_OK:
                                        if ((pb_nOverResults & AppOrg.CD1230_OK) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_ERR:
                                        if ((pb_nOverResults & AppOrg.CD1230_ERR) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_RING:
                                        if ((pb_nOverResults & AppOrg.CD1230_RING) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_VCON__:
                                        if ((pb_nOverResults & AppOrg.CD1230_VCON) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_USER0:
                                        if ((pb_nOverResults & AppOrg.CD1230_USER0) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_USER1:
                                        if ((pb_nOverResults & AppOrg.CD1230_USER1) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_DELAYED:
                                        if ((pb_nOverResults & AppOrg.CD1230_DELAYED) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_NO_ANS:
                                        if ((pb_nOverResults & AppOrg.CD1230_NO_ANS) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_NO_CARRIER:
                                        if ((pb_nOverResults & AppOrg.CD1230_NO_CARRIER) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_LINE_OFF__:
                                        if ((pb_nOverResults & AppOrg.CD1230_LINE_OFF) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_BUSY:
                                        if ((pb_nOverResults & AppOrg.CD1230_BUSY) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_CONN:
                                        if ((pb_nOverResults & AppOrg.CD1230_CONN) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_NO_REC:
                                        if ((pb_nOverResults & AppOrg.CD1230_NO_REC) > 0)
                                        {
                                            pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                            pb_bNoRec = true;
                                        }
                                        break;
                                    case AppOrg.RES1230_CRC_ERR:
                                        if ((pb_nOverResults & AppOrg.CD1230_CRC_ERR) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_VERIFI_ERR:
                                        if ((pb_nOverResults & AppOrg.CD1230_VERIFI_ERR) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_USB:
                                        if ((pb_nOverResults & AppOrg.CD1230_USB) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;
                                    case AppOrg.RES1230_232C:
                                        if ((pb_nOverResults & AppOrg.CD1230_232C) > 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        break;

                                    default:
                                        // Lines that do not exactly equal a response are tested
                                        // case-insensitively: by prefix for VCON and LINE_OFF, and
                                        // by containment for COMPLETED.
                                        if ((pb_nOverResults & AppOrg.CD1230_VCON) > 0)
                                        {
                                            if (sIn.ToLower().StartsWith(AppOrg.RES1230_VCON__.ToLower())) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        }
                                        if ((pb_nOverResults & AppOrg.CD1230_LINE_OFF) > 0)
                                        {
                                            if (sIn.ToLower().StartsWith(AppOrg.RES1230_LINE_OFF__.ToLower())) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        }
                                        if ((pb_nOverResults & AppOrg.CD1230_COMPLETED) > 0)
                                        {
                                            // TK-7590用。。ERASE [Completed].. RECORD [Compited].. の行判定
                                            if (sIn.ToLower().IndexOf(AppOrg.RES1230__COMPLETED.ToLower()) >= 0) pb_sWaitString = AppOrg.APPCD_RECIEVE_OVER;
                                        }
                                        break;
                                }
                            }
                        }


                        // 文字列が取れてオーバーした場合も 受信文字列の受信データ追加は行う
                        if (nNlMatch == 1)
                        {
                            // A CR LF unit was split without its terminator, so a newline is added
                            // for display. A DLE unit is shown with visible markers plus a
                            // newline.
                            s_In += "\n";
                        }
                        else
                        {
                            s_In = s_In.Replace(this.DleString, this.APPMSG_DLE_EXHG);
                            s_In = s_In.Replace(this.EtxString, this.APPMSG_ETX_EXHG);
                            s_In += "\n";
                        }
                        if (!bHidden)
                        {
                            // Units processed while pb_bHidden was set are matched but never
                            // shown.
                            this.richTextBox1.Invoke(new AddRecievedDataDelegate(AddRecievedData), new object[] { s_In });
                        }

                        // The next unit is split from sKeep without reading the port. When one is
                        // found, nNlMatch is set and the do loop processes it. Otherwise nNlMatch
                        // stays 0, the do loop ends, and the outer loop reads more.
                        nNlMatch = 0;
                        if (!string.IsNullOrEmpty(sKeep))
                        {
                            i = sKeep.IndexOf("\r\n");
                            iDlePos = sKeep.IndexOf(this.DleString);
                            if (i == -1 && iDlePos == -1)
                            {
                                // Pauses 45 ms before control returns to the outer loop to read
                                // more data.
                                Thread.Sleep(45);
                            }
                            else
                            {
                                if (i == -1 || iDlePos >= 0 && i > iDlePos)
                                {
                                    if (sKeep.Length <= iDlePos + 1)
                                    {
                                        Thread.Sleep(45);
                                        // continue in a do-while jumps to the condition. nNlMatch
                                        // is 0 here, so this also leaves the do loop.
                                        continue;
                                    }

                                    s_In = sKeep.Substring(0, iDlePos + 2);
                                    sKeep = sKeep.Substring(iDlePos + 2);
                                    nNlMatch = 2;
                                }
                                else
                                {
                                    s_In = sKeep.Substring(0, i);
                                    sKeep = sKeep.Substring(i + 2);
                                    nNlMatch = 1;
                                }
                            }
                        }
                    }
                    while (nNlMatch > 0);
                }
            }
            catch (Exception ex)
            {
                // A read or processing error ends the wait with APPCD_RECIEVE_ERR unless a result
                // code is already set. The message is shown even when hidden output was requested.
                s_In = APPMSG_BGN_TAG + ex.Message + APPMSG_END_TAG;
                if (!IsInAppCode(pb_sWaitString, true))
                {
                    pb_sWaitString = AppOrg.APPCD_RECIEVE_ERR;
                }
                bHidden = false;
                s_In += "\n";
                if (!bHidden)
                {
                    try
                    {
                        this.richTextBox1.Invoke(new AddRecievedDataDelegate(AddRecievedData), new object[] { s_In });
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// A port error ends the current wait with APPCD_RECIEVE_ERR unless a result code is
        /// already set, and shows a notice. Any exception, including from Invoke, is ignored.
        /// </summary>
        private void serialPort1_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            try
            {
                if (!IsInAppCode(pb_sWaitString, true))
                {
                    this.pb_sWaitString = AppOrg.APPCD_RECIEVE_ERR;
                }
                this.richTextBox1.Invoke(new AddRecievedDataDelegate(AddRecievedData), new object[] { "<< SerialPort : Error Received >>\n" });
            }
            catch
            { }
            return;
        }

        /// <summary>
        /// 中止ボタン等での フォーカス遷移 or appCloseのため 画面 ロック制御
        /// 
        /// 中止も受け付けない状態では、 serialPort1_DataReceived のループをきることができないので ioloop終わったらロック解除で
        /// </summary>
        private void LockCtrl(bool bLocked)
        {
            // Locking first moves focus to the send text box and then disables the panels, menu
            // and tool strip. Passing false re-enables them. Exceptions are ignored so the lock
            // state change cannot throw.
            try
            {
                if (bLocked)
                {
                    // テキストボックスへフォーカス遷移
                    this.toolStripTBSendTxt.Focus();
                }

                this.panelL.Enabled = !bLocked;
                this.panelMain.Enabled = !bLocked;
                this.menuStrip1.Enabled = !bLocked;
                this.toolStrip1.Enabled = !bLocked;
                this.toolStripBtnSendTxt.Enabled = !bLocked;
            }
            catch
            {
            }
        }

        /// <summary>
        /// <para>WriteReal 書込み</para>
        /// 本体の設定情報を設定画面の内容で書き込む
        /// 機器設定項目で設定 不可能になったものは 本体への設定情報からも削ぎ落とす
        /// </summary>
        private bool WriteRealAll(bool bKikiSave, bool bGetIHexFromForm, string sIntelHex, string sChkKiki, ref bool bRetryEnable, short nRetryCnt, short nRetryMax)
        {
            // Returns true only after every step got its expected reply. bRetryEnable tells the
            // caller whether another attempt is allowed.
            bool bRt = false;

            try
            {
                bRetryEnable = false;

                // 接続
                byte nKikiType = OpenAndConnect(true);
                // OpenAndConnect returns 0 when no connection was made. Otherwise it returns the
                // device type used by all checks below.
                if (nKikiType == 0) return false;
                List<string> sAct_Cmds = new List<string>();

                // 機器の設定内容抽出
                if (bGetIHexFromForm)
                {
                    // 接続時のポートと不一致の場合は以下の対象機器項目と一致していないとの表示を
                    ArrayList aDif = new ArrayList();
                    int cnt;
                    {
                        // Collects the indexes of rows whose second column does not include the
                        // connected type. Example: with 5 rows where rows 1 and 3 do not match,
                        // aDif is {1, 3} and the prompt reports 2.
                        cnt = this.listViewSmplSel.Items.Count;
                        for (int n = 0; n < cnt; n++)
                        {
                            if (!AppOrg.chkInTargetKiki(nKikiType, this.listViewSmplSel.Items[n].SubItems[1].Text))
                            {
                                aDif.Add(n);
                            }
                        }
                    }

                    if (aDif.Count > 0)
                    {
                        if (MessageBox.Show("本体に送る設定の" + aDif.Count.ToString() + "つで、現在接続されている機器が「対象機器」に含まれていませんがよろしいですか？", this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            // Declining the prompt highlights the mismatching rows and stops
                            // before any command is sent.
                            AlertSmplSel((int[])aDif.ToArray(typeof(int)));
                            return false;
                        }
                    }
                    // GetSelCmds fills sAct_Cmds with commands that are sent one by one after the
                    // data transfer.
                    sIntelHex = GetIntelHexFromVirtual(nKikiType, GetSelCmds(ref sAct_Cmds));
                }
                else if (!string.IsNullOrEmpty(sChkKiki))
                {
                    // Data passed in with a device text must match the connected type according to
                    // chkMatchKiki. WriteRealDirect uses chkInTargetKiki instead.
                    if (!AppOrg.chkMatchKiki(nKikiType, sChkKiki))
                    {
                        MessageBox.Show("この設定データは、現在接続されている機器用のデータではありません。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // Covers a conversion that returned nothing as well as empty input data.
                if (string.IsNullOrWhiteSpace(sIntelHex))
                {
                    MessageBox.Show("書込用のデータが正常に取得できませんでした。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }


                // Resets the shared wait state before the first command so an earlier result
                // cannot satisfy the new wait.
                this.pb_bStopReq = false;
                this.pb_sWaitString = "";
                this.pb_btMatchType = AppOrg.MATCH_NML;
                this.pb_nOverResults = 0;
                initRcvParam();
                AddRecievedData("<< 本体への設定書込を行います .....  >>\n");
                string sVInfo = "";

                // Defalt受信待ち設定 NG <<OK,ERROR>>
                bool bok = true;
                // Received lines are matched but not shown until pb_bHidden is cleared after the
                // transfer.
                this.pb_bHidden = true;     // 見た目を消す

                // The version is compared as text, ignoring case, character by character. For
                // example, "1.72" passes and "1.63" does not.
                if (nKikiType == AppOrg.KIKI_TYPE_TK1660A && (string.Compare(this.DeviceVersion, "1.64", true) >= 0))
                {
                    // pb_nWaitNum 0 makes the handler accept any non-empty valid DTMF reply, store
                    // it in pb_sNum and substitute NUM_1230_OK_DAMMY, which is the text this
                    // command waits for. The value is kept in sVInfo to be restored after the
                    // transfer.
                    this.pb_nWaitNum = 0;
                    bok = WriteNeedResult2(0, "AT*V?", this.zeroBytes, AppOrg.NUM_1230_OK_DAMMY, 2000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                    sVInfo = this.pb_sNum;
                    this.pb_nWaitNum = -1;
                    sVInfo = sVInfo.Replace("\r", "");
                    sVInfo = sVInfo.Replace("\n", "");
                }

                if (bok)
                {
                    // Each step runs only if all earlier steps succeeded, so the first failure
                    // skips the rest.
                    bok = WriteNeedResult2(0, "ATE0", this.zeroBytes, AppOrg.RES1230_OK, 2000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                }

                // DownLoadするものを用意
                byte[] btIntelHex = System.Text.Encoding.GetEncoding("shift_jis").GetBytes(sIntelHex);

                // 52 54 53 00 00 00 00 00 DLE ESC 0xFF → データ転送来ます待機モード
                if (bok)
                {
                    // The hex text was encoded as Shift_JIS just above. ATSTX is sent with CR
                    // alone as the line end, and NewLine is restored to CR LF right after.
                    this.serialPort1.NewLine = "\r";
                    bok = WriteNeedResult2(0, "ATSTX", this.zeroBytes, AppOrg.RES1230_OK, 2500, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                    this.serialPort1.NewLine = "\r\n";
                }
                // Stays true when there are no recording commands, so only a failed recording
                // command changes the final message.
                bool bRcOk = true;  // 録音できない設定の場合は true
                if (bok)
                {
                    AddRecievedData("<< 設定データ転送中 .....  >>\n");
                    // The Intel HEX bytes are sent with an empty command text and a 10 s timeout
                    // for the unit's OK.
                    bok = WriteNeedResult2(0, "", btIntelHex, AppOrg.RES1230_OK, 10000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, false, true);
                    // ATSTX後に連続して RS232CでDownLoad後にはOKはくる

                    if (bok && !string.IsNullOrWhiteSpace(sVInfo))
                    {
                        // Writes back the value read by AT*V? before the transfer, and only when
                        // one was read.
                        bok = WriteNeedResult2(0, "AT*V" + sVInfo, this.zeroBytes, AppOrg.RES1230_OK, 3000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                    }

                    // チェック終了したものにおいて録音内容が含まれている場合は 録音内容を代入
                    if (bok && sAct_Cmds.Count > 0)
                    {
                        // pb_bNoRec is cleared before each command so it reflects only the last
                        // one. After the first failure bRcOk is false and the remaining commands
                        // are skipped.
                        foreach (string cmd in sAct_Cmds)
                        {
                            if (bRcOk)
                            {
                                this.pb_bNoRec = false;
                                bRcOk = WriteNeedResult2(0, cmd, this.zeroBytes, AppOrg.RES1230_OK, 3000, AppOrg.CD1230_ERR | AppOrg.CD1230_NO_REC, AppOrg.MATCH_NML, true, false);
                            }
                        }
                    }
                }

                this.pb_bHidden = false;    // 見た目を出す

                // 機器に保存
                if (bKikiSave & bok)
                {
                    AddRecievedData("<< 転送した設定を保存しています .....  >>\n");
                    bok = WriteNeedResult2(0, "AT&W", this.zeroBytes, AppOrg.RES1230_OK, 3000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                }

                // Clears the wait state again so later traffic starts without this routine's
                // results.
                this.pb_sWaitString = "";
                this.pb_btMatchType = AppOrg.MATCH_NML;
                this.pb_nOverResults = 0;
                initRcvParam();
                if (bok)
                {
                    // A failed recording command still counts as a successful write. pb_bNoRec
                    // decides which of the two partial-success messages appears.
                    if (!bRcOk)
                    {
                        if (this.pb_bNoRec)
                        {
                            AddRecievedData("<< 正常に書き込みました。 >>\n");
                            AddRecievedData("<< AT#VMM の設定は対象音声未録音により設定不可でした。 >>\n");
                            MessageBox.Show("正常に書き込みました。\n\n※ただし、AT#VMM の設定は設定不可によりキャンセルされました。\n\u3000AT#VMMは対象の音声Noに音声録音済みでないと設定できません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                        }
                        else
                        {
                            AddRecievedData("<< 正常に書き込みました。 >>\n");
                            AddRecievedData("<< AT#VMM は設定ＮＧでした。 >>\n");
                            MessageBox.Show("正常に書き込みました。\n\n※ただし、AT#VMM は設定ＮＧでした。\n※AT#VMM は TK-1660AV ver1.72以降 で有効です。\u3000機種、バージョンとも問題ない場合は、個別にコマンド送信するか再実行をお試しください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                        }
                    }
                    else
                    {
                        AddRecievedData("<< 正常に書き込みました。 >>\n");
                        MessageBox.Show("正常に書き込みました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                    }
                    bRt = true;
                }
                else
                {
                    // A retry is allowed while nRetryCnt is below nRetryMax. For example, count 2
                    // with max 3 asks for a retry, while count 3 shows the final error.
                    bool bRetry = false;
                    if (nRetryCnt < nRetryMax)
                    {
                        bRetry = true;
                        bRetryEnable = true;
                    }
                    // TK-7590はNo.3,4が環境に依存するので べた コメント説明
                    if (bRetry)
                    {
                        AddRecievedData("<< 書き込みが正常に完了しませんでした。 リトライします。 >>\n");
                    }
                    else if (nKikiType == AppOrg.KIKI_TYPE_TK7590A || nKikiType == AppOrg.KIKI_TYPE_TK7590G)
                    {
                        MessageBox.Show("書き込みが正常に完了しませんでした。\n\n" +
                            "TK-7590は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。\nご確認ください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("書き込みが正常に完了しませんでした。\n\n\n" +
                            "もし、TK-1660で CN10のコネクタ用途を変更する場合は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。\nご確認ください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Every early return above happens before pb_bHidden is set, so skipping these resets
            // there leaves no hidden state. After an exception these resets still run.
            this.pb_bNoRec = false;
            this.pb_bHidden = false;

            // テキスト入力欄でEnter押すための改行コード再設定
            this.serialPort1.NewLine = "\r\n";

            return bRt;
        }


        /// <summary>
        /// <para>ReadReal 読込み</para>
        /// 実機の設定値を取得
        /// </summary>
        private string ReadRealAll(ref bool bRetryEnable, short nRetryCnt, short nRetryMax)
        {
            // Returns the extracted Intel HEX text, or "" when the connection, the read or the
            // extraction fails.
            string sRt = "";
            try
            {
                bRetryEnable = false;
                // Also sets the device type inside OpenAndConnect, but only whether the connection
                // was made is used here.
                if (OpenAndConnect(true) == 0) return "";

                // 動的変更用
                this.pb_bStopReq = false;

                this.pb_sWaitString = "";
                this.pb_btMatchType = AppOrg.MATCH_NML;
                this.pb_nOverResults = 0;
                initRcvParam();

                AddRecievedData("<< 本体からの設定読み出しを行います .....  >>\n");
                this.serialPort1.NewLine = "\r";
                // pb_bKeepStr makes the handler append every received line to pb_sKeep during
                // ATSRX. The 30 s timeout covers the whole dump, and the flag is cleared right
                // after.
                this.pb_bKeepStr = true;
                bool bok = WriteNeedResult2(0, "ATSRX", this.zeroBytes, AppOrg.RES1230_OK, 30000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                this.pb_bKeepStr = false;
                this.serialPort1.NewLine = "\r\n";

                if (bok)
                {
                    // Extraction runs only when ATSRX ended with OK, using the lines kept in
                    // pb_sKeep.
                    sRt = ExtractIntelHex(this.pb_sKeep, "\r\n");
                }

                this.pb_sWaitString = "";
                this.pb_btMatchType = AppOrg.MATCH_NML;
                this.pb_nOverResults = 0;
                initRcvParam();
                if (bok)
                {
                    AddRecievedData("<< 正常に読み出しました。 >>\n");
                }
                else
                {
                    // Same retry rule as the write routines: retry while nRetryCnt is below
                    // nRetryMax, otherwise show the error.
                    bool bRetry = false;
                    if (nRetryCnt < nRetryMax)
                    {
                        bRetry = true;
                        bRetryEnable = true;
                    }
                    if (bRetry)
                    {
                        AddRecievedData("<< 読み出しが正常に完了しませんでした。 リトライします。 >>\n");
                    }
                    else
                    {
                        MessageBox.Show("読み出しが正常に完了しませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // NewLine is restored even when an exception left it at CR.
            this.serialPort1.NewLine = "\r\n";
            return sRt;
        }

        /// <summary>
        /// 直接コマンド
        /// 
        /// <para>sCmds 指定用コマンド</para>
        /// </summary>
        private bool WriteRealDirect(string[] sCmds, string sChkKiki, ref bool bRetryEnable, short nRetryCnt, short nRetryMax)
        {
            // Sends each given command in order and waits for OK after each. The return value and
            // bRetryEnable follow the same rules as WriteRealAll.
            bool bRt = false;

            try
            {
                bRetryEnable = false;

                // 接続
                byte nKikiType = OpenAndConnect(true);
                if (nKikiType == 0) return false;

                // Here the device text is checked with chkInTargetKiki, the same test used for the
                // selection rows in WriteRealAll.
                if (!string.IsNullOrEmpty(sChkKiki))
                {
                    if (!AppOrg.chkInTargetKiki(nKikiType, sChkKiki))
                    {
                        MessageBox.Show("この設定データは、現在接続されている機器用のデータではありません。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // An empty command array is treated like missing write data and stops before any
                // reset or send.
                int iLen = sCmds.Length;
                if (iLen == 0)
                {
                    MessageBox.Show("書込用のデータが正常に取得できませんでした。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }


                this.pb_bStopReq = false;
                this.pb_sWaitString = "";
                this.pb_btMatchType = AppOrg.MATCH_NML;
                this.pb_nOverResults = 0;
                initRcvParam();
                AddRecievedData("<< 本体への設定書込を行います .....  >>\n");

                // MAIN処理開始
                // Defalt受信待ち設定 NG <<OK,ERROR>>
                bool bok = true;


                AddRecievedData("<< 設定データ転送中 .....  >>\n");
                // Commands are sent with mode 1, unlike the 0 used elsewhere. After the first
                // failure bok stays false and the remaining commands are skipped.
                for (int n = 0; n < iLen; n++)
                {
                    if (bok)
                    {
                        bok = WriteNeedResult2(1, sCmds[n], this.zeroBytes, AppOrg.RES1230_OK, 2500, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                    }
                }




                // Clears the wait state after the sequence, whether or not it succeeded.
                this.pb_sWaitString = "";
                this.pb_btMatchType = AppOrg.MATCH_NML;
                this.pb_nOverResults = 0;
                initRcvParam();
                if (bok)
                {
                    AddRecievedData("<< 正常に書き込みました。 >>\n");
                    MessageBox.Show("正常に書き込みました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                    bRt = true;
                }
                else
                {
                    // A retry is allowed while nRetryCnt is below nRetryMax. Otherwise the final
                    // error text is chosen by device type.
                    bool bRetry = false;
                    if (nRetryCnt < nRetryMax)
                    {
                        bRetry = true;
                        bRetryEnable = true;
                    }
                    if (bRetry)
                    {
                        AddRecievedData("<< 書き込みが正常に完了しませんでした。 リトライします。 >>\n");
                    }
                    else if (nKikiType == AppOrg.KIKI_TYPE_TK7590A || nKikiType == AppOrg.KIKI_TYPE_TK7590G)
                    {
                        MessageBox.Show("書き込みが正常に完了しませんでした。\n\n" +
                            "TK-7590は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。\nご確認ください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        MessageBox.Show("書き込みが正常に完了しませんでした。\n\n\n" +
                            "もし、TK-1660で CN10のコネクタ用途を変更する場合は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。\nご確認ください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // pb_bHidden is cleared on every path that reaches here, including after an exception.
            this.pb_bHidden = false;

            return bRt;
        }
    }
}
