/*
 * Drives a connected radio over serialPort1 to update firmware, write or erase voice slots, write
 * settings, and export, import or convert settings as Intel Hex, and also handles COM port menu
 * commands, manual text sending and update downloads. The workers share one pattern: they reset
 * the receive state (pb_sWaitString, pb_btMatchType, pb_nOverResults, initRcvParam) before and
 * after each exchange, then send commands through WriteNeedResult2. While a command line is sent,
 * serialPort1.NewLine is switched to a bare carriage return. The Do* wrappers and menu handlers
 * hold pb_bExec so only one operation runs at a time. Each wrapper reruns its worker every 800 ms
 * while the worker sets bRetryEnable, and it closes the port afterwards only if the port was
 * closed when it started.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace Set1660
{
    public partial class Form1 : Form
    {
        //チェック有りのファーム書き込みイベント
        bool WriteFirmware(string sFirmFile)
        {
            // Returns true only after the device confirms both the command and the binary
            // transfer. Every rejection shows a message or returns silently with false. The early
            // returns inside the try leave before the resets at the end; only paths that finish
            // the try or hit the catch run them.
            bool bRtn = false;
            try
            {
                // A zero result from OpenAndConnect is accepted only when pb_sMiniOkKikiNm already
                // holds the 1770 head string. Otherwise the update stops without a message.
                if (OpenAndConnect(true) == 0)
                {
                    if (pb_sMiniOkKikiNm.IndexOf(AppOrg.KIKI_NM_1770_HEADSTR) == -1)
                    {
                        return false;

                    }
                }
                // Either the connected DeviceName or the name kept in pb_sMiniOkKikiNm must carry
                // the 1770 head string for the update to go on.
                if ((DeviceName.IndexOf(AppOrg.KIKI_NM_1770_HEADSTR) == -1) && (pb_sMiniOkKikiNm.IndexOf(AppOrg.KIKI_NM_1770_HEADSTR) == -1))
                {
                    MessageBox.Show("現在接続されている機器は、ファームウェア更新機能搭載モデルではありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;

                }

                Int16 nStatus = 0;
                // ReadFileBin reports success through nStatus == 1, and an empty file is rejected
                // even when the status is good.
                byte[] btFileData = ReadFileBin(sFirmFile, ref nStatus);
                if ((nStatus != 1) || (btFileData.Length == 0))
                {
                    MessageBox.Show("ファームウェアファイルを正常に読み込めませんでした。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                String sFileNm = Path.GetFileNameWithoutExtension(sFirmFile);
                // Upper-casing lets "atu" names match, and it matches the upper-case hex produced
                // by ToString("X08") in the CRC check below.
                sFileNm = sFileNm.ToUpper();

                int nPosATU = sFileNm.IndexOf("ATU");
                if (nPosATU < 0)
                {
                    MessageBox.Show("ファームウェアファイルのファイル名が不正です。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // At least 16 characters must run from "ATU" to the end of the name. For example,
                // "fw_ATU0102_1A2B3C4D" leaves "ATU0102_1A2B3C4D", exactly 16, and passes.
                if (sFileNm.Length - nPosATU < 16)
                {
                    MessageBox.Show("ファームウェアファイルのファイル名が不正です。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // The name from "ATU" onward is both the command sent to the device and the
                // carrier of the expected CRC in its last 8 characters.
                sFileNm = sFileNm.Substring(nPosATU);

                // The CRC of the whole file is formatted as 8 upper-case hex digits with leading
                // zeros. A CRC of 0x00AB12CD must therefore end the name as "00AB12CD", or nothing
                // is sent.
                UInt32 uiTgtCrc = AppOrg.CrcCalc(btFileData);
                if (!(sFileNm.EndsWith(uiTgtCrc.ToString("X08"))))
                {
                    MessageBox.Show("ファームウェアファイルのチェックで不整合が検出されました。\nファイルが壊れている可能性があります。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // Stop requests and receive matching state are cleared so that a previous
                // operation's leftovers cannot satisfy or abort this exchange.
                pb_bStopReq = false;
                pb_sWaitString = "";

                pb_btMatchType = AppOrg.MATCH_NML;
                pb_nOverResults = 0;
                initRcvParam();

                AddRecievedData("<< 本体のファームウェア更新を行います .....  >>\n");
                bool bProcRes = true;
                if (bProcRes)
                {
                    // SerialPort.NewLine is the terminator that the port's line-based calls use.
                    // It is a bare "\r" only for this command and is set back to "\r\n" straight
                    // after.
                    serialPort1.NewLine = "\r";
                    // Sends the ATU… name with no payload and waits up to 10000 for RES1230_CONN.
                    // Reaching CD1230_ERR instead makes the result false, and the binary step is
                    // then skipped.
                    bProcRes = WriteNeedResult2(0, sFileNm, zeroBytes, AppOrg.RES1230_CONN, 10000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                    serialPort1.NewLine = "\r\n";
                }
                if (bProcRes)
                {
                    AddRecievedData("<< ファームウェア更新中 ..... >>\n");
                    AddRecievedData("<< しばらくお待ちください .....（通常1分未満で完了します）.....  >>\n");

                    // pb_bNoRcvTimeoutMsg is raised only around the long binary transfer and
                    // cleared again right after it and in the final resets.
                    pb_bNoRcvTimeoutMsg = true;
                    // Sends the raw file bytes with no command text and waits up to 100000 for
                    // RES1230__COMPLETED under MATCH_IN matching. The verify, CRC and general
                    // error codes are OR-ed together, so any of them ends the wait as a failure.
                    bProcRes = WriteNeedResult2(0, "", btFileData, AppOrg.RES1230__COMPLETED, 100000, AppOrg.CD1230_VERIFI_ERR | AppOrg.CD1230_CRC_ERR | AppOrg.CD1230_ERR, AppOrg.MATCH_IN, false, false);
                    pb_bNoRcvTimeoutMsg = false;
                }

                // The receive state is reset again so that later manual traffic is not matched
                // against the firmware completion string.
                pb_sWaitString = "";
                pb_btMatchType = AppOrg.MATCH_NML;
                pb_nOverResults = 0;
                initRcvParam();
                if (bProcRes)
                {
                    AddRecievedData("<< 正常に更新しました。 機器は再起動されます。 >>\n");
                    // Over USB the device restart removes the virtual COM port, so the port is
                    // closed here before the message tells the user to reopen it.
                    if (pb_bUsb)
                    {
                        ComPortClose();
                        MessageBox.Show("正常に更新しました。\n機器は再起動されます。\n\nＵＳＢ接続の場合、再起動により仮想ＣＯＭポートが一旦削除されますので、引き続き何か行う場合にはＣＯＭポートを再オープンしてください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                    }
                    else
                    {
                        MessageBox.Show("正常に更新しました。\n機器は再起動されます。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                    }

                    // pb_bFirmUpAfter is set only on success, marking that the device has just
                    // been updated.
                    pb_bFirmUpAfter = true;
                    bRtn = true;
                }
                else
                {
                    AddRecievedData("<< 更新が正常に完了しませんでした。 >>\n");
                    MessageBox.Show("更新が正常に完了しませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

            }
            catch (Exception ex)
            {
            	// Any exception leaves bRtn false, and execution falls through to the resets
            	// below.
            	MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // These resets run on normal completion and after the catch, and they restore the CR
            // LF terminator even if the transfer threw.
            pb_bHidden = false;
            pb_bNoRcvTimeoutMsg = false;
            serialPort1.NewLine = "\r\n";
            return bRtn;
        }

        //チェック有りの音声書き込みイベント
        bool WriteVoice(Int16 nVoiceNum, String sWavFile, bool bWithAFOUT, ref bool bRetryEnable, Int16 nRetryCnt, Int16 nRetryMax)
        {
            // Returns true only when every step is confirmed. bRetryEnable tells the caller
            // whether to call again, and it is set only on failure while nRetryCnt < nRetryMax.
            bool bRtn = false;
            try
            {
                bRetryEnable = false;
                // The model code from OpenAndConnect is kept for the WAV check and for the TK-7590
                // specific failure message below.
                byte bytKikiChk = OpenAndConnect(true);
                if (bytKikiChk == 0)
                {
                    return false;
                }
                // Only models whose DeviceName contains "AV", "GV" or "1770" are accepted for
                // voice work.
                if ((DeviceName.IndexOf("AV") == -1)
                    && (DeviceName.IndexOf("GV") == -1)
                    && (DeviceName.IndexOf("1770") == -1))
                {
                    MessageBox.Show("現在接続されている機器は、音声録音・再生機能搭載モデルではありません。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                if (bWithAFOUT)
                {
                    // The version is compared as text, case-insensitively, not as a number. For
                    // example, "1.8" counts as at least "1.72" because '8' sorts after '7'.
                    if (((DeviceName.StartsWith("TK-1660")) && (string.Compare(DeviceVersion, "1.72", true) >= 0)) ||
                        (DeviceName.StartsWith("TK-1770")))
                    {
                        AddRecievedData("<< TK-1660 Ver1.72以上 または TK-1770 を確認  >>\n");
                    }
                    else
                    {
                        MessageBox.Show("現在接続されている機器は、「この音声はAFOUTにも再生」の指定ができません。\n（TK-1660 Ver1.72以上 または TK-1770 で可能）\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }

                int nDelay = 0;
                // ChkMyWavFile validates the WAV for the detected model and returns nDelay, which
                // lengthens the transfer timeout below.
                if (!ChkMyWavFile(sWavFile, bytKikiChk, ref nDelay))
                {
                    MessageBox.Show("本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                Int16 nStatus = 0;
                byte[] btFileData = ReadFileBin(sWavFile, ref nStatus);
                if ((nStatus != 1) || (btFileData.Length == 0))
                {
                    MessageBox.Show("WAVファイルを正常に読み込めませんでした。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                pb_bStopReq = false;
                pb_sWaitString = "";

                pb_btMatchType = AppOrg.MATCH_NML;
                pb_nOverResults = 0;
                initRcvParam();

                AddRecievedData("<< 本体への音声データ書込を行います .....  >>\n");
                bool bProcRes = true;
                if (bProcRes)
                {
                    // Update() repaints the label at once, because this thread stays busy in the
                    // serial exchange and would not otherwise redraw.
                    lblWavW.Text = "転送準備中 ...";
                    lblWavW.Visible = true;
                    lblWavW.Update();

                    progressBarWavW.Value = 0;
                    progressBarWavW.Visible = true;

                    // pb_RecStartChk is 2 only while the AT#VTM command waits, and it is cleared
                    // together with pb_bRecStartOk right after. EraceVoice uses the value 1 for
                    // its own command.
                    pb_RecStartChk = 2;
                    pb_bRecStartOk = false;
                    serialPort1.NewLine = "\r";
                    // For example, slot 3 sends "AT#VTM=3" and waits up to 162000 for RES1230_CONN
                    // before any audio bytes go out.
                    bProcRes = WriteNeedResult2(0, "AT#VTM=" + nVoiceNum.ToString(), zeroBytes, AppOrg.RES1230_CONN, 162000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                    pb_RecStartChk = 0;
                    pb_bRecStartOk = false;
                    serialPort1.NewLine = "\r\n";
                }
                if (bProcRes)
                {
                    lblWavW.Text = "転送中 ...";
                    lblWavW.Update();

                    AddRecievedData("<< 音声データ転送中 .....  >>\n");
                    // Sends the WAV bytes raw and waits for RES1230_OK. The timeout grows with the
                    // file, so nDelay 12000 gives 20000.
                    bProcRes = WriteNeedResult2(0, "", btFileData, AppOrg.RES1230_OK, nDelay + 8000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, false, false);
                }
                //このデータはAFOUTにも再生　指定を設定する場合
                if (bWithAFOUT & bProcRes )
                {
                    // Runs only when AFOUT was requested and the transfer succeeded. For slot 3 it
                    // sends "AT#VMM3=1" with a 3000 timeout.
                    lblWavW.Text = "再生設定送信中 ...";
                    lblWavW.Update();

                    AddRecievedData("<< 音声再生設定を「AFOUTにも再生」に設定中 .....  >>\n");
                    bProcRes = WriteNeedResult2(0, "AT#VMM" + nVoiceNum.ToString() + "=1", zeroBytes, AppOrg.RES1230_OK, 3000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                }
                // The transfer UI is hidden on both success and failure before the result is
                // reported.
                lblWavW.Visible = false;
                lblWavW.Update();
                progressBarWavW.Visible = false;

                // The receive state is reset so that the OK string of this exchange is not left as
                // the pattern for later traffic.
                pb_sWaitString = "";
                pb_btMatchType = AppOrg.MATCH_NML;
                pb_nOverResults = 0;
                initRcvParam();
                if (bProcRes)
                {
                    AddRecievedData("<< 正常に書き込みました。 >>\n");
                    MessageBox.Show("正常に書き込みました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                    bRtn = true;
                }
                else
                {
                    // With the counts passed by DoWriteOrClrVoice, nRetryCnt 0 and nRetryMax 0, 0
                    // < 0 is false. The error box is therefore shown and bRetryEnable stays false.
                    bool bRetryTarget = false;
                    if (nRetryCnt < nRetryMax)
                    {
                        bRetryTarget = true;
                        bRetryEnable = true;
                    }
                    if (bRetryTarget)
                    {
                        AddRecievedData("<< 書き込みが正常に完了しませんでした。 リトライします。 >>\n");
                    }
                    else if ((bytKikiChk == AppOrg.KIKI_TYPE_TK7590A) || (bytKikiChk == AppOrg.KIKI_TYPE_TK7590G))
                    {
                        // Reached only for TK-7590 A or G model codes once no retry is offered.
                        MessageBox.Show("書き込みが正常に完了しませんでした。\n\nTK-7590は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。\nご確認ください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("書き込みが正常に完了しませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception ex)
            {
            	MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The controls are hidden again in a separate guarded block, because an exception in
            // the main try can skip the hiding above.
            try
            {
                lblWavW.Visible = false;
                progressBarWavW.Visible = false;
            }
            catch { }
            // These flags are cleared on every path that reaches the end, including after the
            // catch.
            pb_RecStartChk = 0;
            pb_bRecStartOk = false;
            pb_bHidden = false;
            serialPort1.NewLine = "\r\n";
            return bRtn;
        }

        //チェック有りの音声消去イベント
        bool EraceVoice(Int16 nVoiceNum, ref bool bRetryEnable, Int16 nRetryCnt, Int16 nRetryMax)
        {
            // Returns true when the erase is confirmed or when the device signals that the slot
            // held no recording. bRetryEnable follows the same nRetryCnt < nRetryMax rule as
            // WriteVoice.
            bool bRtn = false;
            try
            {
                bRetryEnable = false;
                byte bytKikiChk = OpenAndConnect(true);
                if (bytKikiChk == 0)
                {
                    return false;
                }
                if( (DeviceName.IndexOf("AV")==-1)
                    && (DeviceName.IndexOf("GV")==-1)
                    && (DeviceName.IndexOf("1770")==-1) )
                {
                    MessageBox.Show("現在接続されている機器は、音声録音・再生機能搭載モデルではありません。\n本体への書込は中止されました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                pb_bStopReq = false;
                pb_sWaitString = "";

                pb_btMatchType = AppOrg.MATCH_NML;
                pb_nOverResults = 0;
                initRcvParam();

                AddRecievedData("<< 本体の音声データ消去を行います .....  >>\n");
                AddRecievedData("<< 音声データ消去中 .....  >>\n");
                bool bProcRes = true;
                bool bNoData = false;

                if (bProcRes)
                {
                    // pb_RecStartChk 1 and a cleared pb_OnRecStartChk_RcvOk let the receive side
                    // record whether the device answered during this erase. The flag is read into
                    // bNoData right after the call.
                    pb_RecStartChk = 1;
                    pb_bRecStartOk = false;
                    pb_OnRecStartChk_RcvOk = false;
                    // Slot numbers below 100 erase one slot, for example "AT#VMC=5". A value of
                    // 100 or more sends "AT#VMC=ALL". Both wait up to 162000 for DLE followed by
                    // ETX.
                    if (nVoiceNum < 100)
                    {
                        bProcRes = WriteNeedResult2(0, "AT#VMC=" + nVoiceNum.ToString(), zeroBytes, DleString + EtxString, 162000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                    }
                    else
                    {
                        bProcRes = WriteNeedResult2(0, "AT#VMC=ALL", zeroBytes, DleString + EtxString, 162000, AppOrg.CD1230_ERR, AppOrg.MATCH_NML, true, false);
                    }
                    
                    bNoData = pb_OnRecStartChk_RcvOk;       //停止信号は送ったされたので完了したが、録音データ無し

                    pb_RecStartChk = 0;
                    pb_bRecStartOk = false;
                    pb_OnRecStartChk_RcvOk = false;
                }

                // The receive state is reset so that the DLE ETX pattern does not stay active
                // after the erase.
                pb_sWaitString = "";
                pb_btMatchType = AppOrg.MATCH_NML;
                pb_nOverResults = 0;
                initRcvParam();
                if (bProcRes)
                {
                    AddRecievedData("\n<< 正常に消去しました。 >>\n");
                    MessageBox.Show("正常に消去しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                    bRtn = true;
                }
                else if(bNoData)
                {
                    // A failed wait still counts as success when pb_OnRecStartChk_RcvOk was set,
                    // and it is reported as an empty slot rather than an error.
                    AddRecievedData("\n<< 正常に完了しました。 音声は未録音でした。 >>\n");
                    MessageBox.Show("正常に完了しました。\n音声は未録音でした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                    bRtn = true;
                }
                else
                {
                    bool bRetryTarget = false;
                    if (nRetryCnt < nRetryMax)
                    {
                        bRetryTarget = true;
                        bRetryEnable = true;
                    }

                    if (bRetryTarget)
                    {
                        // With the counts passed by DoWriteOrClrVoice (0 and 0), this branch is
                        // not reached on the first call.
                        AddRecievedData("<< 消去が正常に完了しませんでした。 リトライします。 >>\n");
                    }
                    else if ((bytKikiChk == AppOrg.KIKI_TYPE_TK7590A) || (bytKikiChk == AppOrg.KIKI_TYPE_TK7590G))
                    {
                        MessageBox.Show("消去が正常に完了しませんでした。\n\nTK-7590は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。\nご確認ください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        MessageBox.Show("消去が正常に完了しませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (Exception ex)
            {
            	MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            // The record-start flags are cleared on every path that reaches the end. Unlike the
            // write paths, this method does not touch NewLine.
            pb_RecStartChk = 0;
            pb_bRecStartOk = false;
            pb_OnRecStartChk_RcvOk = false;
            pb_bHidden = false;
            return bRtn;
        }

        /// <summary>
        /// Wraps WriteRealAll with the busy flag, control locking, log clearing and the retry loop.
        /// bKikiSave, bGetIHexFromForm, sIntelHex and sChkKiki are passed through to every attempt
        /// unchanged.
        /// </summary>
        void DoWriteRealAll(bool bKikiSave, bool bGetIHexFromForm, String sIntelHex, String sChkKiki)
        {
            bool bCloseCom = true;
            try
            {
                // A second call while busy only beeps. Its return leaves before the cleanup below,
                // so it does not clear pb_bExec or unlock controls owned by the running operation.
                if (pb_bExec)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                pb_bExec = true;
                LockCtrl(true);
                toolStripStatusLblLastKiki.Text = "";
                toolStripStatusLblLastVer.Text = "";
                toolStripStatusLbl1770Usb.Text = "";
                richTextBox1.Clear();
                // DoEvents lets the cleared log and status labels repaint before the blocking
                // serial work starts.
                Application.DoEvents();
                bool bRetryEnable = false;
                Int16 nRetryCnt = 0;
                Int16 nRetryMax = 0;

                // The port is closed afterwards only if it was closed now, so a port the user
                // opened stays open. If an exception occurs before this line, bCloseCom keeps its
                // initial true.
                bCloseCom = !serialPort1.IsOpen;

                if (!WriteRealAll(bKikiSave, bGetIHexFromForm, sIntelHex, sChkKiki, ref bRetryEnable, nRetryCnt, nRetryMax) )
                {

                    // Each pass waits 800 ms, pumps UI messages, raises nRetryCnt and calls again.
                    // The worker rewrites bRetryEnable each time, so the loop ends on success or
                    // when the worker stops offering a retry.
                    while (bRetryEnable)
                    {
                        Thread.Sleep(800);
                        Application.DoEvents();
                        nRetryCnt++;
                        if (WriteRealAll(bKikiSave, bGetIHexFromForm, sIntelHex, sChkKiki, ref bRetryEnable, nRetryCnt, nRetryMax) )
                        {
                            break;
                        }
                    }
                }
            }
            catch { }
            // Reached after the try whether it succeeded or threw, because the empty catch
            // swallows exceptions.
            LockCtrl(false);

            if (bCloseCom)
            {
                ComPortClose();
            }

            // Clearing pb_bStopReq here makes sure a stop pressed during this run does not cancel
            // the next operation.
            pb_bExec = false;
            pb_bStopReq = false;
        }

        /// <summary>
        /// Reads the device settings as Intel Hex, retrying like the write wrappers, and saves them
        /// with a first line of "#" plus DeviceName. That is the header imptHex parses back into
        /// the model check string.
        /// </summary>
        private void exptHexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bCloseCom = true;
            try
            {
                if (pb_bExec)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                // pb_bTermMode blocks this action in command mode, so command-mode traffic is not
                // mixed with the read.
                if (pb_bTermMode)
                {
                    MessageBox.Show("コマンドモードではこの操作は行えません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                pb_bExec = true;
                LockCtrl(true);
                toolStripStatusLblLastKiki.Text = "";
                toolStripStatusLblLastVer.Text = "";
                toolStripStatusLbl1770Usb.Text = "";
                richTextBox1.Clear();
                Application.DoEvents();

                bool bRetryEnable = false;
                Int16 nRetryCnt = 0;
                Int16 nRetryMax = 0;

                bCloseCom = !serialPort1.IsOpen;

                string sIntelHex = ReadRealAll(ref bRetryEnable, nRetryCnt, nRetryMax);
                // An empty or whitespace result is the failure signal from ReadRealAll, and only
                // then is a retry considered.
                if (string.IsNullOrWhiteSpace(sIntelHex))
                {
                    while (bRetryEnable)
                    {
                        Thread.Sleep(800);
                        Application.DoEvents();
                        nRetryCnt++;
                        sIntelHex = ReadRealAll(ref bRetryEnable, nRetryCnt, nRetryMax);
                        if (!(string.IsNullOrWhiteSpace(sIntelHex)))
                        {
                            break;
                        }
                    }
                }
                // Nothing is saved when every attempt failed.
                if (!(string.IsNullOrWhiteSpace(sIntelHex)))
                {
                    SaveHexFile("#" + DeviceName + "\r\n" + sIntelHex);
                }
            }
            catch { }
            LockCtrl(false);

            if (bCloseCom)
            {
                ComPortClose();
            }

            pb_bExec = false;
            pb_bStopReq = false;
        }

        //シーケンスを一致が来るまで戻さない、コマンドを直接送る書き込み処理
        bool DoWriteRealDirect(string[] sCmds, String sChkKiki)
        {
            // Like DoWriteRealAll, but it sends the given command lines through WriteRealDirect
            // and returns the last attempt's result, so the caller can see success.
            bool bRtn = false;
            bool bCloseCom = true;
            try
            {
                // Returning here leaves pb_bExec, the locks and the port untouched for the
                // operation already running.
                if (pb_bExec)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return bRtn;
                }
                pb_bExec = true;
                LockCtrl(true);
                toolStripStatusLblLastKiki.Text = "";
                toolStripStatusLblLastVer.Text = "";
                toolStripStatusLbl1770Usb.Text = "";
                richTextBox1.Clear();
                Application.DoEvents();

                bool bRetryEnable = false;
                Int16 nRetryCnt = 0;
                Int16 nRetryMax = 0;

                bCloseCom = !serialPort1.IsOpen;

                bRtn = WriteRealDirect(sCmds, sChkKiki, ref bRetryEnable, nRetryCnt, nRetryMax);

                if (!bRtn )
                {
                    while (bRetryEnable)
                    {
                        Thread.Sleep(800);
                        Application.DoEvents();
                        nRetryCnt++;
                        bRtn = WriteRealDirect(sCmds, sChkKiki, ref bRetryEnable, nRetryCnt, nRetryMax);
                        if (bRtn)
                        {
                            break;
                        }
                    }
                }
            }
            catch { }
            LockCtrl(false);

            if (bCloseCom)
            {
                ComPortClose();
            }

            pb_bExec = false;
            pb_bStopReq = false;
            return bRtn;
        }


        /// <summary>
        /// nMode 0 erases and nMode 1 writes a voice slot. Any other value runs only the locking,
        /// unlocking and port-closing steps.
        /// </summary>
        void DoWriteOrClrVoice(byte nMode, Int16 nVoiceNum, string sWavFile, bool bWithAFOUT)
        {
            bool bCloseCom = true;
            try
            {
                if (pb_bExec)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                pb_bExec = true;
                LockCtrl(true);
                toolStripStatusLblLastKiki.Text = "";
                toolStripStatusLblLastVer.Text = "";
                toolStripStatusLbl1770Usb.Text = "";
                richTextBox1.Clear();
                Application.DoEvents();
                
                bool bRetryEnable = false;
                Int16 nRetryCnt = 0;
                Int16 nRetryMax = 0;

                bCloseCom = !serialPort1.IsOpen;

                if (nMode == 0)
                {
                    if (!EraceVoice(nVoiceNum, ref bRetryEnable, nRetryCnt, nRetryMax) )
                    {
                        while (bRetryEnable)
                        {
                            Thread.Sleep(800);
                            Application.DoEvents();
                            nRetryCnt++;
                            if (EraceVoice(nVoiceNum, ref bRetryEnable, nRetryCnt, nRetryMax) )
                            {
                                break;
                            }
                        }
                    }
                    // The erase button caption is set back after the erase, whatever the result.
                    btnDelVoi.Text = "消去する";

                }
                else if (nMode == 1)
                {
                    if(!WriteVoice(nVoiceNum, sWavFile, bWithAFOUT, ref bRetryEnable, nRetryCnt, nRetryMax) )
                    {
                        while (bRetryEnable)
                        {
                            Thread.Sleep(800);
                            Application.DoEvents();
                            nRetryCnt++;
                            if (WriteVoice(nVoiceNum, sWavFile, bWithAFOUT, ref bRetryEnable, nRetryCnt, nRetryMax) )
                            {
                                break;
                            }
                        }
                    }
                    // The write button caption is set back after the write, whatever the result.
                    btnRecWav.Text = "書き込む";
                }

            }
            catch { }
            LockCtrl(false);
            
            if (bCloseCom)
            {
                ComPortClose();
            }

            pb_bExec = false;
            pb_bStopReq = false;
        }

        /// <summary>
        /// Loads an Intel Hex file, takes the model name from an optional "#" header line, and on
        /// confirmation writes it to the device with a save through DoWriteRealAll.
        /// </summary>
        private void imptHexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                if (pb_bTermMode)
                {
                    MessageBox.Show("コマンドモードではこの操作は行えません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }


                OpenFileDialog ofd = new OpenFileDialog();
                // The last-used folder for this kind of file is offered first, falling back to the
                // user's Documents folder.
                string sLastDir = GetLastDir(1);
                if (!string.IsNullOrEmpty(sLastDir))
                {
                    ofd.InitialDirectory = sLastDir;
                }
                else
                {
                    ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                ofd.Filter = "Intel Hex形式 ファイル (*hex)|*.hex";

                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    string sFile = ofd.FileName;
                    if (sFile.Length > 0)
                    {
                        // The file is read as UTF-8 text.
                        String sHex = File.ReadAllText(sFile, Encoding.UTF8);

                        String sChkKiki = "";
                        // For "#TK-1660\r\n…", CR LF sits at index 8, so Substring(1, 7) yields
                        // "TK-1660". A bare "#\r\n" fails nCrLfPos > 1 and leaves sChkKiki empty.
                        if (sHex.StartsWith("#"))
                        {
                            int nCrLfPos = sHex.IndexOf("\r\n");
                            if (nCrLfPos > 1)
                            {
                                sChkKiki = sHex.Substring(1, nCrLfPos - 1);
                            }
                        }

                        // ExtractIntelHex keeps only the Intel Hex records joined by CR LF. A
                        // whitespace result means the file held no usable data.
                        sHex = ExtractIntelHex(sHex, "\r\n");
                        if (!string.IsNullOrWhiteSpace(sHex))
                        {
                            if (MessageBox.Show("この操作では、設定を本体に送った後、本体の設定保存を行います。\nこの設定を本体に書き込みますか？", this.Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // bKikiSave true matches the prompt that the device saves the
                                // settings. bGetIHexFromForm false makes the hex from this file,
                                // not the form, the data written.
                                DoWriteRealAll(true, false, sHex, sChkKiki);
                            }
                        }
                        else 
                        {
                            MessageBox.Show("Intel Hex形式データが正常に読み込めませんでした。\nファイルが壊れているか、間違ったファイルを指定した可能性があります。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        // The path is stored as the last opened file whenever a file was chosen,
                        // even if parsing failed or the user declined.
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_LAST_OPN_FILE, sFile );
                    }
                }
                ofd.Dispose();
            }
            catch (Exception ex)
            {
            	MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Builds Intel Hex from the form's settings for a model the user picks, without talking to
        /// a device, and saves it with the same "#" header that the import reads.
        /// </summary>
        private void exchgHexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                if (pb_bTermMode)
                {
                    MessageBox.Show("コマンドモードではこの操作は行えません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Blocked when pb_bCustomFirm is set, because the generated data targets standard
                // firmware only.
                if (pb_bCustomFirm)
                {
                    MessageBox.Show("カスタムファームの機器が接続されている為、この機能は利用できません。\n\n※この機能では標準ファーム向けの設定データしか生成できません。",this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // A zero model code from SelectKikiType ends the action without a message.
                byte bytKikiChk = SelectKikiType();
                if (bytKikiChk == 0)
                {
                    return;
                }
                string[] sCmds = GetFormCmds();
                string sIntelHex = GetIntelHexFromVirtual(bytKikiChk, sCmds);
                if (string.IsNullOrWhiteSpace(sIntelHex))
                {
                    return;
                }
                SaveHexFile("#" + AppOrg.GetKikiName(bytKikiChk) + "\r\n" + sIntelHex);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Opens the port named in the combo box. ComPortOpen returning 1 is treated as success and
        /// any other value as failure.
        /// </summary>
        private void comOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                if (serialPort1.IsOpen)
                {
                    MessageBox.Show("COMポートはすでに開かれています。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                    return;
                }
                if (string.IsNullOrEmpty(toolStripComboComPort.Text))
                {
                    MessageBox.Show("COMポートを指定してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (ComPortOpen(toolStripComboComPort.Text) == 1)
                {
                    MessageBox.Show("COMポートを開きました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                else
                {
                    MessageBox.Show("COMポートを閉けませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
            	MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Closes serialPort1 directly rather than through ComPortClose, and only reports when it
        /// was not open.
        /// </summary>
        private void comXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                if (serialPort1.IsOpen)
                {
                    serialPort1.Close();
                    MessageBox.Show("COMポートを閉じました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                else
                {
                    MessageBox.Show("COMポートは開いていません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
            catch (Exception ex)
            {
            	MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Sends the toolbar text as typed, opening the port first if needed. A port opened here
        /// stays open afterwards.
        /// </summary>
        private void toolStripBtnSendTxt_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                if (string.IsNullOrWhiteSpace(toolStripTBSendTxt.Text))
                {
                    return;
                }

                if (string.IsNullOrEmpty(toolStripComboComPort.Text))
                {
                    MessageBox.Show("COMポートを指定してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                if (!(serialPort1.IsOpen))
                {
                    if (ComPortOpen(toolStripComboComPort.Text) != 1)
                    {
                        return;
                    }
                }

                string sErr = "";
                // Focus goes back to the text box so the user can keep typing commands after each
                // send.
                toolStripTBSendTxt.Focus();
                if (!SendString(toolStripTBSendTxt.Text, ref sErr, false, true))
                {
                    // A send failure is written to the receive log with the error text from
                    // SendString rather than shown in a dialog.
                    AddRecievedData("<< シリアル送信失敗：" + sErr + " >>\n");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Pressing Enter with no modifier keys sends the text by calling the click handler with
        /// null arguments, which the handler does not read.
        /// </summary>
        private void toolStripTBSendTxt_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Return)
                {
                    toolStripBtnSendTxt_Click(null, null);
                }
            }
            catch { }
        }

        private void toolStripTBSendTxt_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Clears only the receive log. Device and port state are not touched.
        /// </summary>
        private void toolStripBtnClear_Click(object sender, EventArgs e)
        {
            try
            {
                richTextBox1.Clear();

            }
            catch { }
        }

        /// <summary>
        /// Downloads updates after both modified-state checks pass and the user confirms. It then
        /// reloads the sample and wizard lists and clears their selections on every result.
        /// </summary>
        private void toolStripStatusLblUpNew_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                if (pb_bTermMode)
                {
                    MessageBox.Show("コマンドモードではこの操作は行えません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A false result from either modified check ends the action before anything is
                // downloaded.
                if (!(chkSmplModified()) )
                {
                    return;
                }

                if (!(chkWzdModified()))
                {
                    return;
                }

                if (MessageBox.Show("最新に更新しますか？", this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                if (pv_bShacho)
                {

                    MessageBox.Show("MM_I47専用の「メーカー設定例」を使用している為、更新しても見た目上変化がありません。\n\n（通常の「メーカー設定例」格納フォルダが更新されますが、通常と異なるMM_I47専用の格納フォルダを使用している為。）", this.Text);
                }

                // pb_bExec is held during the download, but controls are not locked here.
                pb_bExec = true;
                // pb_sErrDatail is cleared first, so the error label can only show after this run
                // produces an error message.
                pb_sErrDatail = "";
                toolStripStatusLblHttpErr.Visible = false;
                toolStripStatusLblChkNew.Text = "ダウンロードして更新しています...";
                string sErrMsg = "";
                // A positive result means files were updated, zero means nothing new, and a
                // negative result means an error.
                Int16 nRslt = CheckAndDownloadUpdates(ref sErrMsg);
                if (nRslt > 0)
                {
                    toolStripStatusLblChkNew.Text = "正常に更新しました。";
                    toolStripStatusLblUpNew.Visible = false;
                    toolStripStatusLblHttpErr.Visible = false;
                    MessageBox.Show("正常に更新しました。", this.Text, MessageBoxButtons.OK);
                }
                else if (nRslt == 0)
                {
                    toolStripStatusLblChkNew.Text = "新しい更新はありません。";
                    toolStripStatusLblUpNew.Visible = false;
                    toolStripStatusLblHttpErr.Visible = false;
                    MessageBox.Show("新しい更新はありません。", this.Text, MessageBoxButtons.OK);
                }
                if (nRslt < 0)
                {
                    toolStripStatusLblChkNew.Text = "エラー:正常に更新できませんでした。";
                    toolStripStatusLblUpNew.Visible = false;
                    if (!string.IsNullOrEmpty(sErrMsg))
                    {
                        pb_sErrDatail = sErrMsg;
                    }
                    // The error detail label is shown only when CheckAndDownloadUpdates returned a
                    // non-empty message.
                    toolStripStatusLblHttpErr.Visible = !string.IsNullOrEmpty(pb_sErrDatail);
                    MessageBox.Show("エラー:正常に更新できませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // The lists are reloaded and selections cleared on every result, so the views
                // reflect whatever is now on disk.
                LoadSampleList();
                LoadWizardList();
                treeViewMy.SelectedNode = null;
                treeViewSample.SelectedNode = null;
                ClearSample();
                treeViewWz.SelectedNode = null;
                ClearWizard();
                pb_bExec = false;
            }
            catch {
                // Any exception still releases the busy flag, but the lists are not reloaded on
                // that path.
                pb_bExec = false;
            }
        }

    }

}
