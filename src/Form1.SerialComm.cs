/*
 * Handles the form's serial link to the connected device: it opens and configures the COM port,
 * sends text or chunked binary data, and waits for replies, alongside helpers that check WAV
 * headers, show received text, and validate hex, DTMF and byte patterns. The waiting works through
 * shared form fields. WriteNeedResult stores the expected reply in pb_sWaitString, arms timer1,
 * sends, then polls with Application.DoEvents until that field stops equalling the expected reply.
 * timer1_Tick ends the wait by writing the timeout code into it. WriteNeedResult2 repeats that
 * exchange with retries. ChkKikiAndGetVer chains such exchanges to identify the device, and
 * OpenAndConnect wraps port opening and identification.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Security.Principal;
using MediaToolkit;
using MediaToolkit.Model;
using MediaToolkit.Options;
using System.Text.RegularExpressions;

namespace Set1660
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// 指定されたWAVファイルのヘッダを読み込み、機器種別に応じて送信可能な形式かチェックします
        /// </summary>
        /// <param name="sFilePath"></param>
        /// <returns></returns>
        private bool ChkMyWavFile(string sFilePath, byte nKikiType, ref int nSendTimeMs)
        {
            // ReadWaveHeader reports through nRtn: 1 means the header was read, 0 means the file
            // is missing, and any other value is treated as an unreadable or non-WAV file. Each
            // failure shows its own message box and returns false. An exception is swallowed and
            // also ends in false, with no message.
            try
            {
                short nRtn = -1;
                var obj = ReadWaveHeader(sFilePath, ref nRtn);

                if (nRtn == 1)
                {
                    // Only these two device types also accept 16-bit samples. Every other type
                    // falls through to the 8-bit-only branch below. Both branches require mono PCM
                    // at 8000 Hz.
                    if (nKikiType == AppOrg.KIKI_TYPE_TK1660A || nKikiType == AppOrg.KIKI_TYPE_TK1770)
                    {
                        //この機種は8ビットPCMか16ビットPCMを受け付ける
                        if (ChkWaveHeader(obj, 1, 1, 8000, 8))//チャンネル数、フォーマット、サンプルレート、ビット数をチェック
                        {
                            nSendTimeMs = obj.PlayTimeMs; //送信する長さ
                            return true;
                        }
                        else if (ChkWaveHeader(obj, 1, 1, 8000, 16))//チャンネル数、フォーマット、サンプルレート、ビット数をチェック、送信する長さを再生時間の2倍で計算
                        {
                            // For example, a clip whose header gives 1500 ms of playback is
                            // reported as 3000 ms of sending time.
                            nSendTimeMs = obj.PlayTimeMs * 2; //送信する長さ
                            return true;
                        }
                        else
                        {
                            MessageBox.Show("このWaveファイルフォーマットはサポートしていません。 \n\n8ビットPCM、モノラル、8KHzサンプリング 形式、または \n16ビットPCM、モノラル、8KHzサンプリング 形式のWAVファイルを指定してください。 ", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return false;
                        }
                    }
                    else
                    {
                        //それ以外の機種は8ビットPCMのみ受け付ける
                        if (ChkWaveHeader(obj, 1, 1, 8000, 8))//チャンネル数、フォーマット、サンプルレート、ビット数をチェック
                        {
                            nSendTimeMs = obj.PlayTimeMs; //送信する長さ
                            return true;
                        }
                        else
                        {
                            MessageBox.Show("このWaveファイルフォーマットはサポートしていません。 \n\n8ビットPCM、モノラル、8KHzサンプリング 形式のWAVファイルを指定してください。 ", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return false;
                        }
                    }                   
                }
                else
                {
                    if (nRtn == 0)
                    {
                        MessageBox.Show("指定されたファイルは存在しません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    else
                    {
                        MessageBox.Show("WAVファイルを正常に読み込めませんでした。\nWAVファイル以外のファイルが指定された可能性があります。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                    return false;
                }
            }
            catch 
            {
            }

            return false;
        }

        /// <summary>
        /// もしかして、指定したリターン値は、アプリケーション内ルールで決められた値かどうか
        /// </summary>
        /// <param name="s">チェックする文字列</param>
        /// <param name="bNullEmptyIsIn">null及びempyを渡された時にこの関数が返す値</param>
        /// <returns></returns>
        private bool IsInAppCode(string s, bool bNullEmptyIsIn)
        {
            // Returns true only for the four application result codes that WriteNeedResult places
            // in or checks against pb_sWaitString. A null or empty string is true only when
            // bNullEmptyIsIn asks for it. Otherwise it fails every comparison and returns false.
            bool bRtn = false;
            try
            {
                if (bNullEmptyIsIn && string.IsNullOrEmpty(s)) return true; //渡された文字列が空の時は任意に指定された値が返ります。

                if (       s == AppOrg.APPCD_WAIT_TIMEOUT
                    || s == AppOrg.APPCD_RECIEVE_MATCH
                    || s == AppOrg.APPCD_RECIEVE_OVER
                    || s == AppOrg.APPCD_RECIEVE_ERR
                   ) bRtn = true;

            }
            catch
            {
            }
            return bRtn;
        }

        /// <summary>
        /// 受信データの追加
        /// </summary>
        /// <param name="data"></param>
        private void AddRecievedData(string data)
        {
            // Focus is moved to richTextBox1 so that the caret can be put at the end and scrolled
            // into view. Because of that, the toolbar text box's focus is remembered first and
            // restored afterwards, with its text selected, so a user typing there is not left
            // without focus.
            try 
            {
                
                bool bTbFocus = false;
                if (toolStripTBSendTxt.Focused) bTbFocus = true;


                // Appending through Text reassigns the whole contents on every call, and the
                // selection is then moved to the new end so the latest data stays visible.
                richTextBox1.Text += data;
                richTextBox1.Focus();
                richTextBox1.SelectionStart = richTextBox1.Text.Length;
                richTextBox1.ScrollToCaret();

                if (bTbFocus) //メモ表示テクストボックスにフォーカス当たっている時に受信があったとき
                {
                    toolStripTBSendTxt.Focus();                    
                    toolStripTBSendTxt.SelectAll();
                }
            }
            catch
            { 
            }
        }

        /// <summary>
        /// ターミナル受信データの追加
        /// </summary>
        /// <param name="data"></param>
        private void AddTermRcvData(string data)
        {
            try
            {
                // Only a chunk that is exactly one backspace edits the display. A backspace inside
                // a longer chunk is simply deleted in the else branch below.
                if (data == "\b")
                {//バックスペース単品
                    data = data.Replace("\b", "");
                    int nLen = richTbTerm.Text.Length;
                    if (nLen > 0)
                    {
                        //最後が改行なら何もしない
                        if (richTbTerm.Text.Substring(nLen - 1, 1) == "\n")
                        {
                            return;
                        }
                        if (nLen == 1)
                        {
                            richTbTerm.Text = "";
                        }
                        else //1文字以上ある場合は1文字消す、カーソル上下左右はいまいちうまくできないのでそのまま
                        {
                            // The last character is removed by cutting the final two characters
                            // and re-appending the one before the last, so AppendText leaves the
                            // caret at the end. For example, "abc" (nLen 3) keeps "ab", takes
                            // sLast "b", and ends as "ab".
                            string sLast = richTbTerm.Text.Substring(nLen - 2, 1);

                            //挿入点を一番最後に（追記するより挿入の方が軽い）
                            richTbTerm.SuspendLayout();
                            try
                            {
                                // A failure here is ignored, but ResumeLayout below still runs
                                // because it sits outside this inner try.
                                richTbTerm.Text = richTbTerm.Text.Remove(nLen - 2, 2);
                                richTbTerm.Focus();//最後に挿入するには必須
                                richTbTerm.AppendText(sLast);
                            }
                            catch 
                            {
                                ;
                            }
                            richTbTerm.ResumeLayout(false);
                        }                        
                    }
                }
                else
                {
                    //バックスペースは消去するだけにする
                    data = data.Replace("\b", "");

                    //受信データの改行コードをWindowsの方式に統一してから表示
                        for (int nIndxCr = data.IndexOf("\r\n"); nIndxCr >= 0; nIndxCr = data.IndexOf("\r\n"))
                        {
                            data = data.Replace("\r\n", "\n");
                        }

                        //最後に追記した方が軽い(textは使わずにAppendText)
                        richTbTerm.Focus();//最後に追記するには必須
                        richTbTerm.AppendText(data);
                }
            }
            catch
            {
            }
        }

        #region COMポート関連
        /// <summary>
        /// COMポートをオープン
        /// </summary>
        /// <param name="sPort">"COM1"、"COM2"等</param>
        /// <returns>-1:異常終了、0:オープン済みのため指定したポートを開かなかった、1:正常終了</returns>
        private short ComPortOpen(string sPort)
        {
            // Return codes: -1 for an empty name, a port missing after a firmware update, or any
            // exception (shown in a message box); 0 if serialPort1 is already open, which keeps
            // the old settings untouched; 1 after a fresh open.
            short nRtn = -1;
            try
            {

                if (string.IsNullOrEmpty(sPort))
                {
                    return -1;
                }
                else
                {
                    if (pb_bFirmUpAfter) //ファームアップ後の再オープンならコンポートリストが更新されているはず
                    {
                        // The flag is cleared before the list refresh, so only the first open
                        // after a firmware update re-reads the port list, even when the port then
                        // turns out to be missing.
                        pb_bFirmUpAfter = false;

                        //指定したポートがコンボに反映済みか確認（実際には引数のもとにコンボに選択状態にする）
                        if (!RefreshComListAndSel(sPort))
                        {
                            MessageBox.Show(sPort + " が見つかりません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return -1;
                        }
                    }

                    if (serialPort1.IsOpen)
                    {
                        nRtn = 0;
                        MessageBox.Show(sPort + " はすでに開かれています。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // Port settings are fixed: 115200 baud, 8 data bits, no parity, one stop
                        // bit, RTS/CTS handshake and DTR on. Only the port name comes from the
                        // caller.
                        serialPort1.PortName = sPort;
                        serialPort1.BaudRate = 115200; //ボーレート最高らしいので決め打ち
                        serialPort1.Parity = Parity.None;
                        serialPort1.DataBits = 8;
                        serialPort1.StopBits = StopBits.One;
                        serialPort1.Handshake = Handshake.RequestToSend;
                        serialPort1.DtrEnable = true;//PG転送の場合はもとも必要なのでこれはデフォルトでtrue状態にしておこう
                        serialPort1.ReadBufferSize = 524288;
                        // String writes from SerialWrite are encoded as Shift_JIS. NewLine is also
                        // the line ending that SerialWrite substitutes when bAutoAdj is set.
                        serialPort1.Encoding = Encoding.GetEncoding("shift-jis");
                        serialPort1.NewLine = "\r\n";
                        serialPort1.ReadTimeout = 1800; //通信切断時はこの時間で例外発生、発生後はReadByteメソッドは5msもかからずに返り続けるので注意
                        // A write that cannot complete within 3800 ms throws. SerialWrite and
                        // SerialWriteBin catch that and report it through their error string.
                        serialPort1.WriteTimeout = 3800;

                        serialPort1.Open();
                        // Both buffers are cleared right after opening so that bytes left from
                        // before the open are not taken as part of the first reply once receiving
                        // starts.
                        serialPort1.DiscardOutBuffer();
                        serialPort1.DiscardInBuffer();
                        StartMonoReceive();

                        nRtn = 1;
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return nRtn;
        }

        /// <summary>
        /// Closing is attempted only when the port is open, and any exception from Close is
        /// ignored, so calling this on a closed port does nothing.
        /// </summary>
        private void ComPortClose()
        {
            try
            {
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// COMポート名の配列
        /// </summary>
        /// <returns></returns>
        private string[] GetComPortAry()
        {
            // Starts as an empty array so callers get an empty list, not null, when port
            // enumeration throws.
            string[] stArRet = { };
            try
            {
                stArRet = SerialPort.GetPortNames();
            }
            catch
            {
            }
            return stArRet;
        }
        #endregion

        #region シリアル送受信

        /// <summary>
        /// シリアル送信
        /// </summary>
        /// <param name="sWriteText"></param>
        /// <param name="sErr">エラーがあれば渡されるエラー内容の文字列</param>
        /// <param name="bAutoAdj">送信する文字列の改行コードを接続機器自動対応で良い感じに置き換えます（ターミナルから直接送る文字列などではfalseとしてください）</param>
        /// <returns>成功時true</returns>
        private bool SerialWrite(string sWriteText, ref string sErr, bool bAutoAdj)
        {
            bool bRtn = false;
            try
            {
                short nWaitCnt = 0;
                sErr = "";

                // Every line ending style is first mapped to a placeholder and then to
                // serialPort1.NewLine. "\r\n" must be replaced before the lone "\n" and "\r", or
                // it would turn into two line breaks. For example, "a\r\nb\rc" becomes
                // "a\r\nb\r\nc". Any literal "@@cr@@" already in the text also becomes a line
                // break.
                if (bAutoAdj)
                {
                    sWriteText = sWriteText.Replace("\r\n", "@@cr@@");
                    sWriteText = sWriteText.Replace("\n", "@@cr@@");
                    sWriteText = sWriteText.Replace("\r", "@@cr@@");
                    sWriteText = sWriteText.Replace("@@cr@@", serialPort1.NewLine);
                }

                // Over USB the write waits for DSR to be held, polling every 2 ms. After 500 polls
                // (at least about one second) it gives up with an error message and sends nothing.
                if (pb_bUsb)
                {
                    while (!serialPort1.DsrHolding)
                    {
                        System.Threading.Thread.Sleep(2);
                        nWaitCnt++;
                        if (nWaitCnt >= 500) 
                        {
                            sErr = "DsrHoldingが送信可能状態になりません。";
                            return false;
                        }
                    }
                }
                // Exceptions from Write, such as a write timeout or a closed port, land in the
                // catch below and become sErr with a false result.
                serialPort1.Write(sWriteText);
                bRtn = true;

            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// Sends bytesWrite in slices of nOnceSend bytes and sleeps nWaitMSec after each slice. For
        /// example, 600 bytes with slices of 255 go out as 255, 255 and 90. Empty data returns
        /// false with a message. A stop request via pb_SerialBinStop ends the loop before the next
        /// slice, and the method still returns true.
        /// </summary>
        private bool SerialWriteBin(byte[] bytesWrite, ref string sErr, int nOnceSend, int nWaitMSec)
        {
            bool bRtn = false;
            try
            {
                short nWaitCnt = 0;
                sErr = "";
                int nTotalLen = bytesWrite.Length;
                int nAlreadySend = 0;
                int nSenddingLen = 0;
                bool bProgWav = false;
                bool bProgTerm = false;

                if (nTotalLen > 0)
                {
                    // Only progress bars that are visible at the start are driven. Their Maximum
                    // becomes the total byte count, so Value can hold the running count of bytes
                    // sent.
                    if (progressBarWavW.Visible)
                    {
                        progressBarWavW.Maximum = nTotalLen;
                        bProgWav = true;
                    }
                    if (toolStripProgBarTerm.Visible)
                    {
                        toolStripProgBarTerm.Maximum = nTotalLen;
                        bProgTerm = true;
                    }

                    for (int i = 0; i < nTotalLen; i += nOnceSend)
                    {
                        if (pb_SerialBinStop) {
                            break;
                        }
                         
                        // The last slice is shortened to the bytes that remain, so Write never
                        // reads past the end of the array.
                        if (nTotalLen - i> nOnceSend)
                        {
                            nSenddingLen = nOnceSend;
                        }
                        else
                        {
                            nSenddingLen = nTotalLen - i;
                        }
                        // Over USB, each slice waits until DSR is held and the driver's output
                        // buffer is empty, so slices do not pile up in the buffer. This uses the
                        // same 500 × 2 ms limit as SerialWrite, checked again for every slice.
                        if (pb_bUsb)
                        {
                            nWaitCnt = 0;
                            while (!(serialPort1.DsrHolding == true && serialPort1.BytesToWrite <= 0))
                            {
                                System.Threading.Thread.Sleep(2);
                                nWaitCnt++;
                                if (nWaitCnt >= 500)
                                {
                                    if (!serialPort1.DsrHolding)
                                    {
                                        sErr = "DsrHoldingが送信可能状態になりません。";
                                    }
                                    else if (serialPort1.BytesToWrite > 0)
                                    {
                                        sErr = "DsrHoldingが送信可能状態になりません。";
                                    }
                                    else
                                    {
                                        sErr = "DsrHoldingが送信可能状態にならないか、送信バッファが空になりません。";
                                    }
                                    return false;
                                }
                            }
                        }
                        serialPort1.Write(bytesWrite, i, nSenddingLen);

                        if (bProgWav || bProgTerm) //プログレスバーに反映
                        {
                            nAlreadySend += nSenddingLen;
                            // Keeps Value within the Maximum set above, since a ProgressBar throws
                            // when Value exceeds Maximum.
                            if (nAlreadySend <= nTotalLen)
                            {
                                if (bProgWav) progressBarWavW.Value = nAlreadySend;
                                if (bProgTerm) toolStripProgBarTerm.Value = nAlreadySend;
                            }
                        }

                        // With a wait of 0 this only yields the thread. The value comes from the
                        // per-device settings chosen in ChkKikiAndGetVer.
                        System.Threading.Thread.Sleep(nWaitMSec);
                    }

                    bRtn = true;

                }
                else
                {
                    sErr = "送信データが空です。";
                }
            }
            catch (Exception ex)
            {
                sErr = ex.Message;
                bRtn = false;
            }
            return bRtn;
        }

        /// <summary>
        /// シリアル送信(送信するテクストを渡す)
        /// </summary>
        /// <param name="sSend">送信するテクスト</param>
        /// <param name="sSendErr">失敗した場合にエラー内容が渡される文字列</param>
        /// <param name="bExchgLower">英小文字変換</param>
        /// <param name="bAutoAdj">送信する文字列の改行コードを接続機器自動対応で良い感じに置き換えます（ターミナルから直接送る文字列などではfalseとしてください）</param>
        /// <returns>成功時 true、失敗時 false</returns>
        private bool SendString(string sSend, ref string sSendErr, bool bExchgLower, bool bAutoAdj)
        {
            // Null or empty text is not sent and returns false with an error string. Otherwise the
            // text is optionally lowercased and "\r\n" is appended. With bAutoAdj, SerialWrite
            // then turns that ending into serialPort1.NewLine.
            bool bRtn = false;
            try
            {
                sSendErr = "";

                if (!string.IsNullOrEmpty(sSend))
                {
                    if (bExchgLower)
                    {
                        sSend = sSend.ToLower();
                    }

                    //文字列の後ろに改行
                    sSend += "\r\n";

                    //シリアル送信
                    bRtn = SerialWrite(sSend, ref sSendErr, bAutoAdj);
                }
                else
                {
                    sSendErr = "送信文字列が空です。";
                }

            }
            catch (Exception ex)
            {
                // If SerialWrite had already filled in an error before an exception escaped here,
                // both messages are kept in one string, marked Err1 and Err2.
                if (!string.IsNullOrEmpty(sSendErr))
                {
                    sSendErr = "(Err1) " + sSendErr + "   (Err2) " + ex.Message;
                }
                else
                {
                    sSendErr = ex.Message;
                }
                bRtn = false;
            }
            return bRtn;
        }
        #endregion

        #region 要求応答
        /// <summary>
        /// 受信すべきデータの受け取りを行う
        /// </summary>
        /// <param name="str">送信文字列(bytes.Length==0時)</param>
        /// <param name="bytes">送信バイナリ(bytes.Length!=0時)</param>
        /// <param name="sWait">来てほしい応答文字列</param>
        /// <param name="nWaitTime">応答待ち時間</param>
        /// <param name="nOverResults">待ちを終える応答コード(AppOrg.CD1230_*の組み合わせ)</param>
        /// <param name="btMatchType">0:完全一致必要、1:指定文字列から始まることだけ必要、2:指定文字列で終わることだけ必要、3:指定文字列を含んでいることだけ必要</param>
        /// <returns>インプロセス異常以外は通常false、nWaitで指定した応答があった場合のみtrue</returns>
        private bool WriteNeedResult(string str, byte[] bytes, string sWait, int nWaitTime, int nOverResults, byte btMatchType, bool bExchgLower, bool bBinSendSp)
        {
            // Returns true only when the wait ends with pb_sWaitString set to the match code. A
            // timeout, the overflow or error codes, a send failure, a stop request, or running out
            // of loop passes all give false.
            bool bRtn = false;
            try
            {
                int nTimerTerm = 100;
                // The polling loop gets a backstop longer than the timer. For example, nWaitTime
                // 2000 gives (2000 + 5000) / 100 = 70 passes of 100 ms, about 7 seconds. If timer1
                // never fires, the loop stops after that and the result is false.
                int nLoopCntMax = (nWaitTime + 5000) / nTimerTerm;//5000は予備
                int i = 0;
                bool bSendingSuccess = false;
                string sSendingErr = "";
                // If a stop has already been requested, nothing is sent and the fields are just
                // reset below.
                if (!pb_bStopReq)
                {
                    //パーサータイマのスタートとセット
                    timer1.Enabled = false;
                    Application.DoEvents();
                    // timer1 is given the full reply time as its interval, so its first Tick is
                    // the timeout that timer1_Tick turns into the timeout code.
                    timer1.Interval = nWaitTime;
                    Application.DoEvents();
                    timer1.Enabled = true;
                    Application.DoEvents();

                    //必要フラグセット、文字列セット
                    pb_sWaitString = sWait;
                    pb_btMatchType = btMatchType;
                    pb_nOverResults = nOverResults;
                    if (pb_bKeepStr)
                    {
                        // When the reply text is being kept, the old copy is cleared so pb_sKeep
                        // holds only what arrives for this request.
                        pb_sKeep = "";
                    }
                    //シリアル送信
                    if (bytes.Length != 0)
                    {
                        pb_SerialBinStop = false;
                        if (bBinSendSp)
                        {
                            bSendingSuccess = SerialWriteBin(bytes, ref sSendingErr, AppOrg.m_bt_once_sp, AppOrg.m_bt_waitmsec_sp);
                        }
                        else
                        {
                            bSendingSuccess = SerialWriteBin(bytes, ref sSendingErr, AppOrg.m_bt_once, AppOrg.m_bt_waitmsec);
                        }
                    }
                    else
                    {
                        bSendingSuccess = SendString(str, ref sSendingErr, bExchgLower, true);
                    }

                    if (bSendingSuccess)
                    {
                        //応答が来るか、タイムアウトするか、停止要求があるまで待つ
                        for (i = 0; pb_sWaitString == sWait && i < nLoopCntMax && !pb_bStopReq; i++)
                        {

                            //録音開始確認中に録音開始が確認できないまま一定回数経過したらタイマーを即時発火させる
                            if (pb_RecStartChk > 0 && pb_bRecStartOk == false)
                            {
                                // After 40 passes (about 4 seconds) without a confirmed recording
                                // start, the timer is re-armed with a 1 ms interval so its Tick
                                // fires at the next DoEvents. The wait then ends as a timeout, and
                                // the re-arming repeats on every later pass until that happens.
                                if (i >= 40)
                                {

                                    timer1.Enabled = false;
                                    Application.DoEvents();
                                    timer1.Interval = 1;
                                    Application.DoEvents();
                                    timer1.Enabled = true;
                                    Application.DoEvents();
                                }
                            }

                            System.Threading.Thread.Sleep(nTimerTerm);
                            Application.DoEvents();
                        }

                        timer1.Enabled = false;
                        Application.DoEvents();

                        switch (pb_sWaitString)
                        {
                            case AppOrg.APPCD_RECIEVE_MATCH:// 応答一致
                                // Even after a match, the method does not return while
                                // pb_nWaitVoice is 1 or 2. It polls every 500 ms, with DoEvents,
                                // until that field leaves those values.
                                while (pb_nWaitVoice == 1 || pb_nWaitVoice == 2)
                                {
                                    System.Threading.Thread.Sleep(500);//音声受信待ちが終わるまで待つ
                                    Application.DoEvents();//受信側のInvokeを処理する
                                }
                                bRtn = true;
                                break;
                            case AppOrg.APPCD_WAIT_TIMEOUT:// 応答なし
                                break;
                            case AppOrg.APPCD_RECIEVE_OVER:// 受信数オーバー
                                break;
                            case AppOrg.APPCD_RECIEVE_ERR:// 受信エラー
                            default:
                                break;
                        }

                        Application.DoEvents();
                    }
                    else
                    {
                        Application.DoEvents();
                        // On a send failure the timer is stopped so it cannot later write a
                        // timeout into a wait that never started, and the error is written to the
                        // received-data display.
                        timer1.Enabled = false;
                        Application.DoEvents();
                        AddRecievedData(APPMSG_BGN_TAG + "シリアル送信失敗：" + sSendingErr + " >>\n");
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // This reset runs after the try block, so it happens even when an exception was shown.
            // Later received data is then no longer compared against this request's expected
            // reply.
            pb_sWaitString = "";
            pb_btMatchType = AppOrg.MATCH_NML;
            pb_nOverResults = 0;
            return bRtn;
        }

        /// <summary>
        /// 要求応答用。応答が規定時間以内に来なかった場合は指定回数リトライする。
        /// </summary>
        /// <param name="nRetry">送信失敗時(応答が規定時間以内に来なかった場合）のリトライ回数</param>
        /// <param name="str">送信文字列</param>
        /// <param name="sWait">受信を待つ文字列</param>
        /// <param name="nWaitTime">送信後、返信を待つ時間</param>
        /// <param name="nOverResults">待ちを終える応答コード(AppOrg.CD1230_*の組み合わせ)</param>
        /// <param name="btMatchType">0:完全一致必要、1:指定文字列から始まることだけ必要、2:指定文字列で終わることだけ必要、3:指定文字列を含んでいることだけ必要</param>
        /// <param name="bExchgLower">英小文字変換あり・なし</param>
        /// <returns>通常失敗false。成功はtrue。</returns>
        private bool WriteNeedResult2(short nRetry, string str, byte[] bytes, string sWait, int nWaitTime, int nOverResults, byte btMatchType, bool bExchgLower, bool bBinSendSp)
        {
            // Runs WriteNeedResult once, then retries up to nRetry more times with a 300 ms pause
            // between attempts. nRetry 0 means one attempt, and 2 means up to three. Retrying
            // stops on success or on a stop request.
            bool bRtn = false;
            try
            {
                //リトライ対応して書き直す際に元に戻さないといけない変数の待避
                bool bKikiNm = pb_bWaitKikiNm;
                bool bKikiVer = pb_bWaitKikiVer;
                short nWaitNum = pb_nWaitNum;
                bool bHexWait = pb_bHexWait;
                bool bDTMF28 = waitingDtmf28;
                bool bKeepStr = pb_bKeepStr;

                short nRetryCount = 0;
                while (true)//成功、リトライ回数超過、停止要求のいずれかで抜ける
                {
                    bRtn = WriteNeedResult(str, bytes, sWait, nWaitTime, nOverResults, btMatchType, bExchgLower, bBinSendSp);

                    if (bRtn || (nRetryCount >= nRetry) || pb_bStopReq)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(300);
                    Application.DoEvents();
                    //リトライのための変数の待避値戻し
                    pb_bWaitKikiNm = bKikiNm;
                    pb_bWaitKikiVer = bKikiVer;
                    pb_nWaitNum = nWaitNum;
                    pb_bHexWait = bHexWait;
                    waitingDtmf28 = bDTMF28;
                    pb_bKeepStr = bKeepStr;
                    nRetryCount++;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRtn;
        }

        /// <summary>
        /// 送信した文字列の応答待ちのタイムアウトタイマ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Works as a one-shot: it disables itself and replaces pb_sWaitString with the timeout
            // code. That value no longer equals the awaited reply, which ends the polling loop in
            // WriteNeedResult.
            try
            {
                timer1.Enabled = false;
                Application.DoEvents();
                pb_sWaitString = AppOrg.APPCD_WAIT_TIMEOUT;
            }
            catch
            {
            }
        }
        #endregion

        #region 機器接続

        /// <summary>
        /// 受信変数の初期化
        /// </summary>
        private void initRcvParam()
        {
            // Puts the receive flags into their idle state. pb_nWaitNum -1 is the idle value,
            // while ChkKikiAndGetVer sets it to 0 just before each query whose numeric reply it
            // reads from pb_sNum.
            try
            {
                pb_bHexWait = false;
                pb_nWaitNum = -1;
                pb_sNum = "";
                waitingDtmf28 = false;
                dtmf28Value = "";
                pb_bKeepStr = false;
                pb_sKeep = "";
            }
            catch
            {
            }
        }
        
        /// <summary>
        /// ポートをオープンし機器との接続確認を行う（通常処理）。
        /// </summary>
        private byte OpenAndConnect(bool bBoforeClose)
        {
            // Returns the device type found, or 0 when in command mode, when no port is chosen,
            // when the port did not open freshly, or when identification fails. A recognised
            // custom TK-1770 also returns 0, with limited functions and the info bar shown.
            if (pb_bTermMode)
            {
                MessageBox.Show("コマンドモードではこの操作は行えません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }

            if (string.IsNullOrEmpty(toolStripComboComPort.Text))
            {
                MessageBox.Show("COMポートを指定してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return 0;
            }

            byte nKikiType = 0;
            bool bMiniOk = false;

            //変数初期化
            pb_sWaitString = "";
            pb_btMatchType = AppOrg.MATCH_NML;
            pb_nOverResults = 0;
            initRcvParam();
            try
            {
                // Closing first lets ComPortOpen configure and open the port again instead of
                // returning 0 for a port that is already open. Any result other than 1 skips
                // identification entirely.
                if (bBoforeClose) ComPortClose();
                
                //ポートオープン
                if (ComPortOpen(toolStripComboComPort.Text) == 1)
                {
                    //機種確認を行う
                    byte nRetKtype = ChkKikiAndGetVer();
                    if (nRetKtype > 0)
                    {
                        //機種確認OKなら
                        nKikiType = nRetKtype;

                        AddRecievedData(APPMSG_BGN_TAG + DeviceName + " 接続確認完了 >>\n");
                        toolStripStatusLblLastKiki.Text = DeviceName;
                        toolStripStatusLblLastVer.Text = DeviceVersion;
                        if (pb_bUsb) toolStripStatusLbl1770Usb.Text = "USB";
                        else toolStripStatusLbl1770Usb.Text = "   ";

                        //レジストリに記録
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_COMPORT, toolStripComboComPort.Text);
                    }
                    else if(pb_sMiniOkKikiNm.StartsWith(AppOrg.KIKI_NM_1770_HEADSTR))
                    {
                        //カスタムTK-1770を認識
                        toolStripStatusLblLastKiki.Text = pb_sMiniOkKikiNm;
                        toolStripStatusLblLastVer.Text = DeviceVersion;
                        if (pb_bUsb) toolStripStatusLbl1770Usb.Text = "USB";
                        else toolStripStatusLbl1770Usb.Text = "   ";

                        toolStripLblInfoDisp.Text = "！カスタムTK-1770が接続されています。ファームウェア更新とコマンドモード、音声ファイルのWAV変換 のみ使用可能です。";
                        bMiniOk = true;
                    }
                    else
                    {
                        toolStripStatusLblLastKiki.Text = "不明な機器";
                        toolStripStatusLblLastVer.Text = "Ver.?";
                        toolStripStatusLbl1770Usb.Text = "   ";
                        MessageBox.Show("COMポートに接続されているTK-1660、TK-1770 またはTK-7590が認識できません。\n接続ケーブル、電源等を確認し、COMポートの再オープンを行ってください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The wait fields are cleared again after identification, whatever the outcome,
            // including after an exception.
            pb_sWaitString = "";
            pb_btMatchType = AppOrg.MATCH_NML;
            pb_nOverResults = 0;

            // The info bar is shown only in the custom TK-1770 case and is hidden after every
            // other outcome.
            toolStripInfoDisp.Visible = bMiniOk;

            return nKikiType;
        }
        #endregion

        #region "独自文字列チェック処理"
        /// <summary>
        /// 機器種別、機器バージョンの取得
        /// </summary>
        private byte ChkKikiAndGetVer()
        {
            // Identifies the device through a fixed chain of AT exchanges, with pb_bHidden set so
            // they stay off the command display. The chain is: "AT" (its result is not checked),
            // "ATI4" for the name, two register reads for the order codes, "ATI23" for USB on
            // TK-1770, and "ATI3" for the version. Any failed step clears every identity field at
            // the end.
            byte nRtn = 0;
            try
            {
                DeviceName = "";
                DeviceVersion = "";
                pb_bCustomFirm = false;
                pb_FirmID1 = 0;
                pb_FirmID2 = 0;
                pb_bUsb = false;
                pb_sMiniOkKikiNm = "";

                initRcvParam();
                pb_bHidden = true; //コマンドモードを表示しない
                
                WriteNeedResult2(0, "AT", zeroBytes, AppOrg.RES1230_OK, 2000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);

                //機器種別の取得
                pb_bWaitKikiNm = true;
                // While pb_bWaitKikiNm is set, this exchange waits on a placeholder reply constant
                // and DeviceName is read afterwards. The flag is cleared right after, whether or
                // not the query succeeded.
                bool bExec = WriteNeedResult2(0, "ATI4", zeroBytes, AppOrg.KIKI_NM_OK_DAMMY, 4000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                pb_bWaitKikiNm = false;
                string sOrderCode1 = "";
                string sOrderCode2 = "";
                byte nKikiType = 0;
                if (bExec)
                {
                    bool bOnlyAmp = false;
                    if (DeviceName.StartsWith("TK-1660") || DeviceName.StartsWith("TK-1770"))
                    {
                        // The AV suffix is checked on the name reported by the device, before
                        // DeviceName is replaced by the name derived from the order codes. The "V"
                        // suffix is added back in that case.
                        if (DeviceName.StartsWith("TK-1660AV"))
                        {
                            bOnlyAmp = true;
                        }

                        //型番を2つの番号から得る 
                        pb_nWaitNum = 0;
                        bExec = WriteNeedResult2(0, "ATS1742?", zeroBytes, AppOrg.NUM_1230_OK_DAMMY, 2000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                        if (bExec)
                        {
                            sOrderCode1 = pb_sNum;
                            pb_nWaitNum = 0;
                            bExec = WriteNeedResult2(0, "ATS1743?", zeroBytes, AppOrg.NUM_1230_OK_DAMMY, 2000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                        }
                        if (bExec)
                        {
                            sOrderCode2 = pb_sNum;

                            if (DeviceName.StartsWith("TK-1660"))
                            {
                                nKikiType = AppOrg.GetKikiType1660(sOrderCode1, sOrderCode2, ref pb_bCustomFirm, ref pb_FirmID1, ref pb_FirmID2);
                            }
                            else
                            {
                                nKikiType = AppOrg.GetKikiType1770(sOrderCode1, sOrderCode2, ref pb_bCustomFirm, ref pb_FirmID1, ref pb_FirmID2, DeviceName, ref pb_sMiniOkKikiNm);
                            }

                            if (bOnlyAmp)
                            {
                                DeviceName = AppOrg.GetKikiName(nKikiType) + "V";
                            }
                            else
                            {
                                DeviceName = AppOrg.GetKikiName(nKikiType);
                            }
                        }

                        // These are the slice sizes and delays SerialWriteBin uses: 255 bytes with
                        // no delay normally, and 0x4d (77) bytes with 12 ms for the bBinSendSp
                        // path. For example, a 1000-byte send goes out as 255, 255, 255 and 235.
                        AppOrg.m_bt_once = 255;
                        AppOrg.m_bt_waitmsec = 0;

                        AppOrg.m_bt_once_sp = 0x4d;
                        AppOrg.m_bt_waitmsec_sp = 12;

                        // The USB query runs for a TK-1770 name or a custom TK-1770 name. A reply
                        // matching CD1230_232C also ends that wait, which leaves pb_bUsb false.
                        // TK-1770 then uses 64-byte slices, so 1000 bytes become fifteen slices of
                        // 64 and one of 40.
                        if (DeviceName.StartsWith(AppOrg.KIKI_NM_1770_HEADSTR) || pb_sMiniOkKikiNm.StartsWith(AppOrg.KIKI_NM_1770_HEADSTR))
                        { //1770の場合はさらにUSBチェック
                            if (bExec)
                            {
                                pb_bUsb = WriteNeedResult2(0, "ATI23", zeroBytes, AppOrg.RES1230_USB, 3000, AppOrg.CD1230_232C | AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                            }
                            AppOrg.m_bt_once = 64;
                            AppOrg.m_bt_waitmsec = 0;

                            AppOrg.m_bt_once_sp = 0x40;
                            AppOrg.m_bt_waitmsec_sp = 12;
                        }

                    }
                    else if (DeviceName.StartsWith("TK-7590"))
                    {
                        if (DeviceName.StartsWith("TK-7590AV") || DeviceName.StartsWith("TK-7590GV"))
                        {
                            bOnlyAmp = true;
                        }

                        //型番を2つの番号から得る
                        pb_nWaitNum = 0;
                        bExec = WriteNeedResult2(0, "ATS260?", zeroBytes, AppOrg.NUM_1230_OK_DAMMY, 2000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                        if (bExec)
                        {
                            sOrderCode1 = pb_sNum;
                            pb_nWaitNum = 0;
                            bExec = WriteNeedResult2(0, "ATS261?", zeroBytes, AppOrg.NUM_1230_OK_DAMMY, 2000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                        }
                        if (bExec)
                        {
                            sOrderCode2 = pb_sNum;
                            nKikiType = AppOrg.GetKikiType7590(sOrderCode1, sOrderCode2, ref pb_bCustomFirm, ref pb_FirmID1, ref pb_FirmID2);

                            if (bOnlyAmp)
                            {
                                DeviceName = AppOrg.GetKikiName(nKikiType) + "V";
                            }
                            else
                            {
                                DeviceName = AppOrg.GetKikiName(nKikiType);
                            }                              
                        }

                        
                        AppOrg.m_bt_once = 255;
                        AppOrg.m_bt_waitmsec = 0;

                        AppOrg.m_bt_once_sp = 0x4d;
                        AppOrg.m_bt_waitmsec_sp = 12;

                    }
                    else
                    {
                        // Any other reported name fails identification, so no version query
                        // follows and the identity fields are cleared below.
                        bExec = false;
                    }

                    pb_nWaitNum = -1;

                }

                if (bExec)
                {
                    pb_bWaitKikiVer = true;
                    // The version reply is awaited as text starting with VER_OK_HEADER while
                    // pb_bWaitKikiVer is set. The model type becomes the return value once this
                    // query has been sent.
                    bExec = WriteNeedResult2(0, "ATI3", zeroBytes, AppOrg.VER_OK_HEADER, 4000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                    pb_bWaitKikiVer = false;
                    nRtn = nKikiType;
                }

                initRcvParam();
                pb_bHidden = false;

                // On failure every identity field goes back to its empty state. OpenAndConnect
                // then shows the device as unknown unless a custom TK-1770 name survived.
                if (!bExec)
                {
                    DeviceName = "";
                    DeviceVersion = "";
                    pb_bCustomFirm = false;
                    pb_FirmID1 = 0;
                    pb_FirmID2 = 0;
                    pb_bUsb = false;
                    pb_sMiniOkKikiNm = "";
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            pb_bHidden = false;
            return nRtn;
        }
        /// <summary>
        /// 文字列が16進数の文字列として正しいとき10進数に変換して渡す
        /// </summary>
        /// <param name="sChk">チェックする文字列</param>
        /// <param name="nOnErrRetVal">エラー時の戻り値(エラー時の戻り値は処理的にマイナスは指定できない）</param>
        /// <returns></returns>
        private int ChkHexStr(string sChk, int nOnErrRetVal, bool bChkLimit, string sHexMin, string sHexMax)
        {
            // Parses sChk as hexadecimal and, when bChkLimit is set, clamps it to the range
            // sHexMin..sHexMax. For example, "1F" with "00".."10" gives 16. Invalid characters,
            // overflow, or an unparsable limit all throw and return nOnErrRetVal. Eight-digit
            // values with the top bit set come back negative, for example "FFFFFFFF" gives -1.
            int nRtn = nOnErrRetVal;
            try
            {
                //16進数として変更可能か
                int nChkHex = Convert.ToInt32(sChk, 16);

                if (bChkLimit)
                {
                    if (nChkHex < Convert.ToInt32(sHexMin, 16))
                    {
                        nChkHex = Convert.ToInt32(sHexMin, 16);
                    }
                    else if (nChkHex > Convert.ToInt32(sHexMax, 16))
                    { 
                        nChkHex = Convert.ToInt32(sHexMax, 16);
                    }
                    
                }
                nRtn = nChkHex;
            }
            catch 
            {
            }
            return nRtn;
        }

        /// <summary>
        /// 文字列のDTMF使用可能文字列のチェック(ABCD*#)
        /// </summary>
        /// <param name="nChkType">0の場合0～9のみ対象、0以外の場合0～9、*、＃、ABCD対象</param>
        /// <param name="TargetStr">チェックしたい文字列</param>
        /// <param name="nMaxLen">文字列の長さが指定された場合の最大長（-1または0で無視)</param>
        /// <returns></returns>
        private bool ChkDTMFStr(byte nChkType, string TargetStr, int nMaxLen)
        {
            // The length limit is checked before the pattern. Both patterns need at least one
            // character, so an empty string is false. A null string throws inside the try and also
            // gives false. For example, "12*#" fails type 0 but passes the wider set, which also
            // accepts lowercase a to d.
            bool bRtn = false;
            try
            {
                if (nMaxLen > 0)
                {
                    if (TargetStr.Length > nMaxLen)
                    {
                        return false;
                    }
                }

                if (nChkType == 0)
                {
                    bRtn = System.Text.RegularExpressions.Regex.IsMatch(TargetStr, "^[0-9]+$");
                }
                else
                {
                    bRtn = System.Text.RegularExpressions.Regex.IsMatch(TargetStr, "^[A-Da-d0-9\\*\\#]+$");
                }
            }
            catch
            {
            }
            return bRtn;
        }

        /// <summary>
        /// データ配列の指定した配列をどこまでが探索済みか配列終端（true）またはマッチ開始場所（false）で返す
        /// </summary>
        /// <param name="arrData">検索対象になるbyte</param>
        /// <param name="arrSear">探しているbyte</param>
        /// <returns>見つからない場合は-1,見つかった場合は配列の場所を意味する数値</returns>
        private int ByteArySearFromAry(byte[] arrData, byte[] arrSear, bool bRetTail)
        {
            // Tries each position where the first search byte occurs and compares the following
            // bytes. It returns the start of the first full match, or the index just past it when
            // bRetTail is set. For example, data {1,2,3,2,3,4} with {3,4} fails at index 2,
            // matches at 4, and returns 4 or 6. An empty pattern throws and gives -1.
            try
            {
                int nRtn = -1;
                int j = 0;

                for (int i = Array.IndexOf(arrData, arrSear[0]); 0 <= i; i = Array.IndexOf(arrData, arrSear[0], i + 1))
                {
                    for (j = 0; j < arrSear.Length; j++)
                    {
                        // The bounds test must come first in the condition so a match cut off by
                        // the end of arrData breaks out instead of reading past the array.
                        if (i + j >= arrData.Length || arrData[i + j] != arrSear[j])
                        {//INDEX超越がのチェックはOR条件の先でないと引かかる
                            break;
                        }

                        if (j == arrSear.Length - 1)
                        {
                            if (bRetTail)
                            {

                                nRtn = i + j + 1;//見つかったところのまで処理をすることになるのでそのために+1して渡す
                                break;

                            }
                            else
                            {

                                nRtn = i;
                                break;
                            }
                        }
                    }
                    if (nRtn >= 0)
                    {
                        break;
                    }

                    //見つからないので終了
                    if (i + 1 >= arrData.Length)
                    {
                        break;
                    }
                }
                return nRtn;
            }
            catch
            {
            }

            return -1;
        }

        #endregion


    }
}
