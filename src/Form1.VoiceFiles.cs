/*
 * Handles the voice-data part of the main form: picking a WAV file and its history list, clearing
 * stored voices on the device, saving the current settings as a sample text file, and downloading
 * stored voices into WAV files that can then be converted to MP3 or AAC. A download starts in
 * btnVoiToWav_Click, which takes the shared pb_bExec flag and locks the controls before it calls
 * XchgVoiToWav. XchgVoiToWav sends one request per voice number and then builds a WAV file with
 * createWav and headerBytes. XchgWavTo and XchgSound can then convert that file. The file path of
 * the voice being processed is kept in pb_Voicefile, which the request step, createWav and
 * XchgWavTo all use, and the loop stops at the first voice that fails. delFile, delDir and makeDir
 * swallow their own exceptions, so cleanup never stops the caller.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Microsoft.Win32;
using MediaToolkit.Model;


namespace Set1660
{
    /// <summary>
    /// メインフォームのコントロールイベント
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// 指定したWAVファイルを参照します。
        /// </summary>
        private void btnSelWav_Click(object sender, EventArgs e)
        {
            try
            {
                // The history list is hidden first so that it does not stay open over the dialog.
                listBoxHisWav.Visible = false;
                var ofd = new System.Windows.Forms.OpenFileDialog();
                // Index 2 is this dialog's slot in GetLastDir. With no stored folder, the dialog
                // starts in SpecialFolder.Personal.
                String sDir = GetLastDir(2);
                if (!String.IsNullOrEmpty(sDir))
                {
                    ofd.InitialDirectory = sDir;
                }
                else
                {
                    ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                ofd.Filter = "WAVファイル (*wav)|*.wav";
                if (ofd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                {
                    String sGetFile = ofd.FileName;
                    if (sGetFile.Length > 0)
                    {
                        tbSelWav.Text = sGetFile;
                        // The chosen path is shown in tbSelWav and stored under the WAV registry
                        // value at once. Cancel leaves both unchanged.
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_LAST_OPN_WAV, sGetFile);
                    }
                }
                ofd.Dispose();
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 指定した音声No.の音声データを消去します。
        /// </summary>
        private void btnDelVoi_Click(object sender, EventArgs e)
        {
            try
            {
                // Values below 100 select a single voice, and 100 or more means all voices. Each
                // case has its own Yes/No confirmation, and any answer other than Yes returns
                // before anything is sent.
                short nVoiceNum = (short)numboxDelVoi.Value;
                if (nVoiceNum < 100) // 1つ消去
                {
                    //② 確認するダイアログを開く
                    if (System.Windows.Forms.MessageBox.Show("音声No." + nVoiceNum.ToString() + " を消去しますか？\n\n\n(※ご注意事項)\nTK-7590の場合は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。", this.Text, MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                }
                else // 全て消去
                {
                    //② 確認するダイアログを開く
                    if (System.Windows.Forms.MessageBox.Show("全ての音声データを消去しますか？\n\n\n(※ご注意事項)\nTK-7590の場合は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。", this.Text, MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                    {
                        return;
                    }
                }

                // nVoiceNum goes to DoWriteOrClrVoice unchanged, so a value of 100 or more reaches
                // it as is. Any exception in this handler is swallowed without a message.
                DoWriteOrClrVoice(0, nVoiceNum, "", false); // 音声データ 消去処理

            }
            catch
            {

            }
        }

        /// <summary>
        /// 指定するWAVファイル入力枠の候補一覧を開く
        /// </summary>
        private void lblShowHisWav_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click toggles the list. Focus is moved into it when it opens so that its
                // Leave handler can hide it once the user clicks elsewhere.
                listBoxHisWav.Visible = !listBoxHisWav.Visible;
                if (listBoxHisWav.Visible)
                {
                    listBoxHisWav.Focus();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 音声作成機能で選択しているファイル一覧
        /// </summary>
        private void listBoxHisWav_Leave(object sender, EventArgs e)
        {
            try
            {
                listBoxHisWav.Visible = false;
            }
            catch
            {

            }
        }

        /// <summary>
        /// 音声作成機能で選択しているファイル一覧
        /// </summary>
        private void listBoxHisWav_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected item is copied into tbSelWav. The list closes even when
                // nothing is selected.
                if (listBoxHisWav.SelectedIndices.Count > 0)
                {
                    tbSelWav.Text = listBoxHisWav.SelectedItems[0].ToString();
                }
                listBoxHisWav.Visible = false;
            }
            catch
            {

            }
        }

        /// <summary>
        /// 音声作成機能で選択しているファイル一覧
        /// </summary>
        private void listBoxHisWav_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes modifier keys, so for example Shift+Enter matches neither
                // branch and leaves the list open.
                if (e.KeyData == Keys.Return)
                {
                    if (listBoxHisWav.SelectedIndices.Count > 0)
                    {
                        tbSelWav.Text = listBoxHisWav.SelectedItems[0].ToString();
                    }
                    listBoxHisWav.Visible = false;
                }
                else if (e.KeyData == Keys.Escape || e.KeyData == Keys.Back || e.KeyData == Keys.Tab)
                {
                    // Escape, Backspace and Tab close the list without changing tbSelWav.
                    listBoxHisWav.Visible = false;
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 音声作成機能で選択しているファイル一覧
        /// </summary>
        private void listBoxHisWav_VisibleChanged(object sender, EventArgs e)
        {
            try
            {
                if (!listBoxHisWav.Visible)
                {
                    // Clearing the selection whenever the list is hidden means it reopens with no
                    // item selected, so the count check in the Click and KeyUp handlers starts
                    // from zero.
                    listBoxHisWav.ClearSelected();
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// WAV音声作成　から　MP3・AAC音声作成 へ 変換するためのダイアログを開く
        /// </summary>
        private void btnShowWavExt_Click(object sender, EventArgs e)
        {
            showXchgWavDialog();
        }

        /// <summary>
        /// 音声作成機能で選択しているファイル一覧
        /// </summary>
        private void listBoxHisWav_MouseHover(object sender, EventArgs e)
        {
            try
            {
            }
            catch
            {

            }
        }


        /// <summary>
        /// アプリ起動時に一覧が空の場合は、ダウンロードを促すメッセージを表示
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            try
            {
                // The prompt appears only when the sample tree has no nodes at the moment the form
                // is first shown.
                if (treeViewSample.Nodes.Count == 0)
                {
                    MessageBox.Show("本ソフトウェア上で使用するデータをインターネット経由で取得してください。\n\nウインドウ下枠に「ダウンロードして更新」と表示されている場合は、それをクリックして最新データを取得してください。\n「ダウンロードして更新」が表示されていない場合は、インターネットに接続できていない可能性がありますので、ご確認ください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch
            {

            }
        }

        private void numboxRecWav_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Any change to the recording number clears cbPlayAfout, so the box has to be
                // ticked again for the new value.
                cbPlayAfout.Checked = false; // 値が変更されたらチェックボックスをリセット
            }
            catch
            {

            }
        }


        /// <summary>
        /// 現在の設定を「メーカー提供設定」（または仮のメーカー提供設定）として保存する
        /// </summary>
        private void lblToMaker_Click(object sender, EventArgs e)
        {
            try
            {
                String smsg = "「メーカー提供設定」";
                // pv_bShacho chooses both the wording of smsg and, further down, the base folder
                // of the save dialog. Each branch has its own confirmation, and any answer other
                // than Yes returns before any data is gathered.
                if (pv_bShacho)
                {
                    smsg = "「仮のメーカー提供設定」";

                    if (System.Windows.Forms.MessageBox.Show("現在選択している設定を" + smsg + "として保存する場合は、今から表示されるフォルダの配下に設定ファイルを保存する必要があります。\n\n※配下に任意の名前で新たにフォルダを作成し、その中に設定ファイルを保存してもOK。\n※既存のファイル名を指定すると上書き保存されます。\n※フォルダ構成が、そのまま設定ソフトの設定リスト・ツリーに反映されます。ファイル名が設定名として表示されます。\n※ファイル名（＝設定名）を後で変更することは当アプリ上では出来ませんので、格納フォルダを開いて直接ファイル名を変更してください。\n\n" + smsg + "として保存しますか？", this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                else
                {
                    if (System.Windows.Forms.MessageBox.Show("現在選択している設定を" + smsg + "として公開する場合は、今から表示されるサーバー上のフォルダ配下に設定ファイルを保存する必要があります。\n\n※配下に任意の名前で新たにフォルダを作成し、その中に設定ファイルを保存してもOK。\n※既存のファイル名を指定すると上書き保存されます。\n※フォルダ構成が、そのまま設定ソフトの設定リスト・ツリーに反映されます。ファイル名が設定名として表示されます。\n※ファイル名（＝設定名）を後で変更することは当アプリ上では出来ませんので、格納フォルダを開いて直接ファイル名を変更してください。\n\n" + smsg + "として保存しますか？", this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }



                String sReName = "";
                String sFileData = "";
                // GetSmplSaveData fills sReName and sFileData by reference. When it returns false,
                // the handler stops without showing a message of its own.
                if (!GetSmplSaveData(ref sReName, ref sFileData))
                {
                    return;
                }


                // 対象機器をチェック

                if (String.IsNullOrWhiteSpace(tbSampleKiki.Text))
                {
                    // An empty or whitespace-only device name is refused here. The exact-match
                    // check below also refuses any text other than the three accepted names, with
                    // the same message.
                    System.Windows.Forms.MessageBox.Show(smsg + "にする場合は、[対象機器] に「TK-7590」か「TK-1660」か「TK-1770」を指定してください。", this.Text);
                    return;
                }
                if (tbSampleKiki.Text != "TK-7590" && tbSampleKiki.Text != "TK-1660" && tbSampleKiki.Text != "TK-1770")
                {
                    System.Windows.Forms.MessageBox.Show(smsg + "にする場合は、[対象機器] に「TK-7590」か「TK-1660」か「TK-1770」を指定してください。", this.Text);
                    return;
                }


                // 「名前を付けて保存」 ダイアログを表示
                //---------------------------------------------------------------------
                var sfd = new SaveFileDialog();
                sfd.Title = smsg + "として保存";
                // The starting folder is a subfolder named after the device. With pv_bShacho set
                // it lies under pv_sSamplePathForShacho, and otherwise under a fixed network
                // share.
                if (tbSampleKiki.Text == "TK-7590")
                {
                    if (pv_bShacho)
                    {
                        sfd.InitialDirectory = pv_sSamplePathForShacho + "\\TK-7590\\";
                    }
                    else
                    {
                        sfd.InitialDirectory = "\\\\fileserver.example\\wwwroot\\AppDataStore\\Sample\\TK-7590\\";
                    }
                }
                else if (tbSampleKiki.Text == "TK-1660")
                {
                    if (pv_bShacho)
                    {
                        sfd.InitialDirectory = pv_sSamplePathForShacho + "\\TK-1660\\";
                    }
                    else
                    {
                        sfd.InitialDirectory = "\\\\fileserver.example\\wwwroot\\AppDataStore\\Sample\\TK-1660\\";
                    }
                }
                else
                {
                    if (pv_bShacho)
                    {
                        sfd.InitialDirectory = pv_sSamplePathForShacho + "\\TK-1770\\";
                    }
                    else
                    {
                        sfd.InitialDirectory = "\\\\fileserver.example\\wwwroot\\AppDataStore\\Sample\\TK-1770\\";
                    }
                }





                // The suggested file name is sReName plus a .txt extension, and the filter list
                // starts on the text-file entry.
                sfd.FileName = sReName + ".txt";
                sfd.Filter = "テキストファイル(*.txt;*.text)|*.txt;*.text|すべてのファイル(*.*)|*.*";
                sfd.FilterIndex = 1;

                if (sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    String fileName = sfd.FileName;
                    // The file is written as Shift_JIS text. An existing file of the same name is
                    // overwritten after the dialog's own prompt.
                    Encoding enc = Encoding.GetEncoding("shift_jis");
                    File.WriteAllText(fileName, sFileData, enc);

                    // Only the pv_bShacho path reloads the sample and wizard lists and clears the
                    // three tree selections, so that the new file shows up in the lists.
                    if (pv_bShacho)
                    {
                        LoadSampleList(); // 再読み込み
                        LoadWizardList(); // 再読み込み

                        // 選択解除
                        treeViewMy.SelectedNode = null;
                        treeViewSample.SelectedNode = null;
                        ClearSample();
                        treeViewWz.SelectedNode = null;
                        ClearWizard();
                    }

                }
                //---------------------------------------------------------------------

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand); ;
            }
        }



        /// <summary>
        /// WAVファイルのヘッダに必要な情報をバイト配列で返却
        /// </summary>
        /// <param name="wvhFileSize">ファイル全体のサイズ</param>
        /// <param name="wvhFormatChunkSize">フォーマットチャンクサイズ</param>
        /// <param name="wvhFormatID">音声フォーマット</param>
        /// <param name="wvhChannel">チャンネル数</param>
        /// <param name="wvhSampleRate">サンプリングレート</param>
        /// <param name="wvhBytePerSec">データ速度[Byte/秒]</param>
        /// <param name="wvhBlockSize">ブロックサイズ</param>
        /// <param name="wvhBitPerSample">サンプルあたりのビット数</param>
        /// <param name="wvhDataChunkSize">データチャンクサイズ</param>
        /// <returns></returns>
        private byte[] headerBytes(uint wvhFileSize, uint wvhFormatChunkSize, ushort wvhFormatID, ushort wvhChannel, uint wvhSampleRate,
                        uint wvhBytePerSec, ushort wvhBlockSize, ushort wvhBitPerSample, uint wvhDataChunkSize)
        {
            // This is the fixed 44-byte WAV header template. Name and chunk tags are kept as they
            // are, and the zero fields are overwritten below at the offsets given in their
            // comments.
            byte[] bytes = new byte[]{0x52, 0x49, 0x46, 0x46        ,            // RIFF
                                      0x00, 0x00, 0x00, 0x00        ,            // ***[0x4]ファイルサイズ - 8 [Byte]
                                      0x57, 0x41, 0x56, 0x45        ,            // WAVE
                                      0x66, 0x6D, 0x74, 0x20        ,            // fmt
                                      0x00, 0x00, 0x00, 0x00        ,            // ***[0x10]フォーマットチャンクサイズ
                                      0x00, 0x00                    ,            // ***[0x14]音声フォーマット
                                      0x00, 0x00                    ,            // ***[0x16]チャンネル数
                                      0x00, 0x00, 0x00, 0x00        ,            // ***[0x18]サンプリングレート
                                      0x00, 0x00, 0x00, 0x00        ,            // ***[0x1C]データ速度 [Byte/秒]
                                      0x00, 0x00                    ,            // ***[0x20]ブロックサイズ
                                      0x00, 0x00                    ,            // ***[0x22]サンプルあたりのビット数
                                      0x64, 0x61, 0x74, 0x61        ,            // data
                                      0x00, 0x00, 0x00, 0x00         };          // ***[0x28]データチャンクサイズ

            // The RIFF size field holds the total file size minus 8. For example, a FileSize of
            // 1044 is stored as 1036.
            byte[] FileSize = BitConverter.GetBytes(wvhFileSize - 8);              // ***[0x4]ファイルサイズ - 8 [Byte]
            byte[] ChunkSize_F = BitConverter.GetBytes(wvhFormatChunkSize);        // ***[0x10]フォーマットチャンクサイズ
            byte[] Format = BitConverter.GetBytes(wvhFormatID);                    // ***[0x14]音声フォーマット
            byte[] ChanelNumber = BitConverter.GetBytes(wvhChannel);               // ***[0x16]チャンネル数
            byte[] SamplingRate = BitConverter.GetBytes(wvhSampleRate);            // ***[0x18]サンプリングレート
            byte[] DataSpeed = BitConverter.GetBytes(wvhBytePerSec);               // ***[0x1C]データ速度 [Byte/秒]
            byte[] BlockSize = BitConverter.GetBytes(wvhBlockSize);                // ***[0x20]ブロックサイズ
            byte[] SampleBit = BitConverter.GetBytes(wvhBitPerSample);             // ***[0x22]サンプルあたりのビット数
            byte[] ChunkSize_D = BitConverter.GetBytes(wvhDataChunkSize);          // ***[0x28]データチャンクサイズ

            // Each Array.Copy puts a field at its offset, 4 bytes for uint and 2 for ushort, taken
            // from the start of the array that BitConverter returns.
            Array.Copy(FileSize, 0, bytes, 4, 4);
            Array.Copy(ChunkSize_F, 0, bytes, 16, 4);
            Array.Copy(Format, 0, bytes, 20, 2);
            Array.Copy(ChanelNumber, 0, bytes, 22, 2);
            Array.Copy(SamplingRate, 0, bytes, 24, 4);
            Array.Copy(DataSpeed, 0, bytes, 28, 4);
            Array.Copy(BlockSize, 0, bytes, 32, 2);
            Array.Copy(SampleBit, 0, bytes, 34, 2);
            Array.Copy(ChunkSize_D, 0, bytes, 40, 4);

            return bytes;
        }

        /// <summary>
        /// WAVファイルを作成
        /// </summary>
        /// <param name="bps"></param>
        /// <returns></returns> 
        private bool createWav(ushort bps)
        {
            // bRst stays false until every step has finished, and the finally block uses it to
            // decide which files to delete.
            bool bRst = false;
            String tmpVoi = "";
            try
            {
                // ファイルが開けるかチェック
                int loopCnt = 0;
                try
                {
                    // A blank pb_Voicefile returns false at once. The finally block still runs,
                    // and with tmpVoi still empty both delFile calls simply return.
                    if (String.IsNullOrWhiteSpace(pb_Voicefile))
                    {
                        return false;
                    }
                    else if (File.Exists(pb_Voicefile))
                    {
                        loopCnt = 1;
                    }
                }
                catch
                {

                }
                // loopCnt is set to 1 here only to mark that the file exists. A missing file, or
                // an exception from File.Exists, ends the method with false.
                if (loopCnt == 0)
                {
                    return false;
                }



                // ボイスファイルから不要な２バイトを除去して一時ファイルを作成

                tmpVoi = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\VoiTmp.bin";

                // byLastVal holds the last byte written, and it is reset to 0 after a skipped byte
                // so that the skipped byte cannot pair with the next one.
                byte byLastVal = 0;
                int nVoiLen = 0;

                // byBitChk collects the two source bytes at positions 32 and 33, which are used to
                // guess the sample size when bps is 0.
                byte[] byBitChk = new byte[2];
                byte[] rdBuff = new byte[1];
                bool bIsOk = false;

                // The received data is copied byte by byte into a temporary file on the desktop.
                // pb_Voicefile is then overwritten with the WAV, using the temporary copy as its
                // source.
                using (FileStream reader = new FileStream(pb_Voicefile, FileMode.Open, FileAccess.Read))
                using (FileStream writer = new FileStream(tmpVoi, FileMode.Create, FileAccess.Write))
                {
                    loopCnt = 0;
                    // loopCnt counts every byte read, including skipped ones, so the positions 32
                    // and 33 below refer to the raw file.
                    for (loopCnt = 0; loopCnt < reader.Length; loopCnt++)
                    {
                        if (reader.Read(rdBuff, 0, 1) <= 0)
                        {
                            break;
                        }


                        // サンプル量子化ビット数を取得
                        if (bps == 0)
                        {
                            // The check runs only while bps is 0, and bps is set at position 33,
                            // so it runs once per call.
                            if (loopCnt >= 32 && loopCnt <= 33)
                            {
                                if (loopCnt == 32)
                                {
                                    byBitChk[0] = rdBuff[0];
                                }
                                if (loopCnt == 33)
                                {
                                    byBitChk[1] = rdBuff[0];
                                    // Reversing on a little-endian machine makes ToInt16 read byte
                                    // 32 as the high byte. For example, 0x30 then 0x39 gives
                                    // 0x3039, which is 12345 and so above 10000, giving 8-bit.
                                    if (BitConverter.IsLittleEndian)
                                    {
                                        Array.Reverse(byBitChk);
                                    }
                                    // A magnitude above 10000 picks 8 bits, and anything else
                                    // picks 16 bits.
                                    if (Math.Abs(BitConverter.ToInt16(byBitChk, 0)) > 10000)
                                    {
                                        bps = 8;
                                    }
                                    else
                                    {
                                        bps = 16;
                                    }
                                }
                            }
                        }


                        // ブランク抜き取り
                        if (byLastVal == 0x10 && rdBuff[0] == 0x10)
                        {
                            // A pair of 0x10 bytes is reduced to one. For example, 10 10 10 10 is
                            // written as 10 10, because each skip resets byLastVal.
                            byLastVal = 0x00;
                            continue;
                        }

                        // 音声終了を含めて書き込まない
                        if (byLastVal == 0x10 && rdBuff[0] == 0x03)
                        {
                            // A 0x10 followed by 0x03 ends the copy and marks the data as
                            // complete. The 0x03 is never written, while the 0x10 before it
                            // already has been.
                            bIsOk = true;
                            break;
                        }

                        // 同じバイト値を書き込む
                        writer.WriteByte(rdBuff[0]);
                        nVoiLen++;
                        byLastVal = rdBuff[0];
                    }
                }
                // The data is refused when the end pair was never found or when at most one byte
                // was written. Both cases leave the WAV unbuilt.
                if (nVoiLen <= 1 || !bIsOk)
                {
                    return false;
                }


                // ボイスファイルヘッダー書き込み
                if (bps == 0)
                {
                    // When the file ended before position 33, the sample size falls back to 8
                    // bits.
                    bps = 8;
                }
                // The last written byte is the 0x10 of the end pair, so it is left out of the PCM
                // data. For example, 1001 written bytes give 1000 bytes of audio.
                int pcmLen = nVoiLen - 1;
                ushort BitPerSample = bps;
                uint FormatChunkSize = 16;
                ushort FormatID = 1;
                ushort Channel = 1;
                uint Rate = 8000;

                using (FileStream fs2 = new FileStream(pb_Voicefile, FileMode.Create, FileAccess.Write))
                using (BinaryWriter wr2 = new BinaryWriter(fs2))
                {
                    // This is mono PCM at 8000 samples per second. 8-bit gives 1 byte per sample,
                    // a block size of 1 and 8000 bytes per second, while 16-bit gives 2, 2 and
                    // 16000.
                    int BytePerSample = (ushort)Math.Ceiling(BitPerSample / 8.0);
                    ushort BlockSize = (ushort)(BytePerSample * Channel);
                    uint BytePerSec = (uint)(Rate * Channel * BytePerSample);
                    uint DataChunkSize = (uint)pcmLen;
                    // The total size is the data plus the 44-byte header, so 1000 data bytes give
                    // a FileSize of 1044.
                    uint FileSize = DataChunkSize + 44;

                    // FileMode.Create truncates pb_Voicefile, so the header replaces the raw data,
                    // which now survives only in the temporary copy.
                    wr2.Write(this.headerBytes(FileSize, FormatChunkSize, FormatID, Channel, Rate, BytePerSec, BlockSize, BitPerSample, DataChunkSize));
                    using (FileStream readerp = new FileStream(tmpVoi, FileMode.Open, FileAccess.Read))
                    {
                        loopCnt = 0;
                        // At most pcmLen bytes are copied from the temporary file, which leaves
                        // out the trailing 0x10 the temporary file still holds.
                        for (loopCnt = 0; loopCnt < pcmLen; loopCnt++)
                        {
                            if (readerp.Read(rdBuff, 0, 1) <= 0)
                            {
                                break;
                            }
                            wr2.Write(rdBuff, 0, 1);
                        }
                    }
                }
                // bRst is set only after the writers are closed, so an exception during writing
                // still counts as a failure.
                bRst = true;

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // On success only the temporary file is deleted. On any failure, including the
                // early returns above, the partial WAV is deleted too.
                if (bRst)
                {
                    delFile(tmpVoi);
                }
                else
                {
                    // 後始末は徹底的に。
                    delFile(pb_Voicefile);
                    delFile(tmpVoi);
                }
            }

            return bRst;
        }


        /// <summary>
        /// ファイルを消去する
        /// </summary>
        /// <param name="sFilePath">ファイルのフルパス</param>
        private void delFile(String sFilePath)
        {
            try
            {
                // Blank paths and missing files are skipped, and a failed delete is swallowed, so
                // callers can call this unconditionally.
                if (String.IsNullOrWhiteSpace(sFilePath))
                {
                    return;
                }
                if (File.Exists(sFilePath))
                {
                    File.Delete(sFilePath);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// ディレクトリを消去する
        /// </summary>
        /// <param name="sDirPath">ディレクトリのフルパス</param>
        private void delDir(String sDirPath)
        {
            try
            {
                if (String.IsNullOrWhiteSpace(sDirPath))
                {
                    return;
                }
                if (Directory.Exists(sDirPath))
                {
                    // The directory is deleted recursively together with any files already saved
                    // in it.
                    Directory.Delete(sDirPath, true);
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// ディレクトリを作成
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool makeDir(string path)
        {
            try
            {
                // Returns true whether or not the directory already existed, and false only when
                // creation throws.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return true;
            }
            catch
            {
            }
            return false;
        }

        /// <summary>
        /// 音声データをWAVファイルに保存
        /// </summary>
        private void XchgVoiToWav(short nVoiceNumS, short nVoiceNumE, byte nType)
        {
            try
            {

                // The range is checked here as well as in the button handler. Out-of-range or
                // reversed numbers return without any message.
                if (nVoiceNumS < 0 || nVoiceNumS > 99 || nVoiceNumE < 0 || nVoiceNumE > 99)
                {
                    return;
                }
                if (nVoiceNumS > nVoiceNumE)
                {
                    return;
                }




                // A bps of 0 asks createWav to guess the sample size from the data.
                ushort bps = 0;



                //---------------------------------------------------------------------

                if (OpenAndConnect(true) == 0)
                {
                    // A result of 0 from OpenAndConnect ends the download before anything is sent.
                    return;
                }


                // 音声記録不能機器のチェック
                if (DeviceName.IndexOf("AV") == -1 && DeviceName.IndexOf("GV") == -1 && DeviceName.IndexOf("1770") == -1)
                {
                    // The download is refused when DeviceName contains none of the three
                    // substrings checked above.
                    System.Windows.Forms.MessageBox.Show("現在接続されている機器は、音声録音・再生機能搭載モデルではありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                bool bResult = true;
                int nLastOkVoiceNum = -1;
                String sFolderName = "";



                //---------------------------------------------------------------------



                // 変数等を初期化
                pb_bStopReq = false;
                // The wait string, match type, overflow count and receive parameters are reset
                // before the first request and again after the loop.
                pb_sWaitString = "";
                pb_btMatchType = AppOrg.MATCH_NML;
                pb_nOverResults = 0;
                initRcvParam();


                // Index 1 selects 8 bits and index 2 selects 16 bits. Index 0, -1 or any other
                // value selects 0, which means automatic detection.
                bps = (ushort)cbSmplBit.SelectedIndex;
                if (bps == 1)
                {
                    bps = 8;
                }
                else if (bps == 2)
                {
                    bps = 16;
                }
                else
                {
                    bps = 0;
                }

                //「音声 ～ 番のWAVファイルに変換中」
                AddRecievedData("<< 音声データ " + nVoiceNumS.ToString("D2") + "～" + nVoiceNumE.ToString("D2") + " の音声ファイル変換を行います .....  >>\n");

                String sSuccessInfo = "";

                //③ 音声データ収録接続コマンドを送信する
                if (bResult)
                {
                    // 保存先フォルダ作成
                    String sDateSuffix = "_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    // One timestamp suffix is shared by the folder name and every file name, so
                    // all files from one run can be matched up.
                    bool bMkSubFolder = ckVoiFolder.Checked;
                    // sFolderName is set even when no subfolder is used. delDir later finds
                    // nothing there and returns.
                    sFolderName = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\Voi" + sDateSuffix;


                    if (bMkSubFolder)
                    {
                        if (!makeDir(sFolderName))
                        {
                            System.Windows.Forms.MessageBox.Show("保存先フォルダが正常に作成できませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }




                    //「AT#VRM=N」コマンドを送信し「CONNECT」を待って、受信した音声データから音声ファイルを作成
                    //これを音声データ件数分行う
                    //失敗した場合はそれ以降の処理を中止
                    for (int nVoiceNum = nVoiceNumS; nVoiceNum <= nVoiceNumE; nVoiceNum++)
                    {

                        // From the second voice on, the loop waits 100 ms before each request.
                        // Whenever the voice number is a multiple of 10, the log box is cleared as
                        // well.
                        if (nVoiceNum > nVoiceNumS)
                        {
                            try
                            {
                                if (nVoiceNum % 10 == 0)
                                {
                                    richTextBox1.Clear();
                                    System.Windows.Forms.Application.DoEvents();
                                }
                            }
                            catch
                            {

                            }
                            Thread.Sleep(100);
                        }



                        AddRecievedData("<< --- 音声No." + nVoiceNum.ToString("D2") + " --- >>\n");

                        // pb_bNoRec is cleared and pb_nWaitVoice is set before each request.
                        // pb_bNoRec is read after a failure to tell a not-recorded voice apart
                        // from other failures.
                        pb_bNoRec = false;
                        pb_nWaitVoice = 1;

                        //ファイル名：Voi+音声番号+_日時
                        if (bMkSubFolder)
                        {
                            // The name follows the pattern Voi, two-digit number, timestamp
                            // suffix, .wav. For example, voice 7 gives Voi07 followed by the
                            // suffix.
                            pb_Voicefile = sFolderName + "\\Voi" + nVoiceNum.ToString("D2") + sDateSuffix + ".wav";
                        }
                        else
                        {
                            pb_Voicefile = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + "\\Voi" + nVoiceNum.ToString("D2") + sDateSuffix + ".wav";
                        }

                        // The request is sent with a carriage-return line ending only, and CRLF is
                        // restored right after. The reset at the end of the method restores it
                        // again after an exception.
                        serialPort1.NewLine = "\r";
                        // The request succeeds only on the connect response. The error and
                        // no-record codes are passed as the failure set, and createWav then reads
                        // the received data from pb_Voicefile.
                        bResult = WriteNeedResult2(0, "AT#VRM=" + nVoiceNum.ToString(), zeroBytes, AppOrg.RES1230_CONN, 3000, AppOrg.CD1230_ERR | AppOrg.CD1230_NO_REC, AppOrg.MATCH_NML, true, false);
                        serialPort1.NewLine = "\r\n";
                        if (bResult)
                        {

                            // WAVファイル作成
                            AddRecievedData("<< 音声ファイルに変換中 ..... >>\n");
                            // An empty nType of 0 skips conversion, so the WAV file is kept as the
                            // result.
                            bResult = createWav(bps);
                            AddRecievedData("<< 変換終了 >>\n\n");

                            // 当該音声を他形式に変換
                            if (bResult && nType > 0)
                            {
                                // The voice counts as done only after the conversion, when one is
                                // asked for, has also succeeded.
                                bResult = XchgWavTo(nType);
                            }


                            if (!bResult)
                            {
                                // 変換失敗⇒それ以降の処理なしで中止
                                break;
                            }
                            // Only a voice that fully succeeded updates nLastOkVoiceNum, so after
                            // a break the failing number is nLastOkVoiceNum + 1.
                            nLastOkVoiceNum = nVoiceNum;
                        }
                        else
                        {
                            // ボイス取り出し失敗⇒それ以降の処理なしで中止
                            delFile(pb_Voicefile);
                            // A failed request deletes any file written for this voice, and the
                            // loop stops there.
                            break;
                        }
                    }
                }

                // 変数等を初期化
                pb_sWaitString = "";
                pb_btMatchType = AppOrg.MATCH_NML;
                pb_nOverResults = 0;
                initRcvParam();

                // The count is the number of successes over the requested total. For example,
                // start 5, end 9 and last success 7 give 3/5.
                if (nLastOkVoiceNum > -1)
                {
                    sSuccessInfo = "（変換成功：" + (nLastOkVoiceNum - nVoiceNumS + 1).ToString() + "/" + (nVoiceNumE - nVoiceNumS + 1).ToString() + "）";
                }
                else
                {
                    sSuccessInfo = "（変換成功：0/" + (nVoiceNumE - nVoiceNumS + 1).ToString() + "）";
                }
                String sTips = "\n\n（作成された音声ファイルを再生してみておかしい場合は、「量子化ビット数」の設定を変更してみてください。※自動判定は曖昧な判定なので8bitか16bitを指定してみてください。）";



                // bResult is still true only when the loop ran through every number without a
                // break.
                if (bResult)
                {
                    AddRecievedData("<< 正常に音声ファイルに変換しました。" + sSuccessInfo + " >>\n");
                    System.Windows.Forms.MessageBox.Show("正常に音声ファイルに変換しました。" + sSuccessInfo + sTips, this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
                else
                {
                    // A no-record stop is reported apart from other failures. When nothing
                    // succeeded, the empty folder is removed and the run is reported as cancelled.
                    if (pb_bNoRec)
                    {
                        if (nLastOkVoiceNum > -1)
                        {
                            AddRecievedData("<< 音声No." + nVoiceNumS.ToString("D2") + "～" + nLastOkVoiceNum.ToString("D2") + " を音声ファイルに変換しました。" + sSuccessInfo + " >>\n");
                            AddRecievedData("<< 音声No." + (nLastOkVoiceNum + 1).ToString("D2") + " の NO RECORD（＝未録音）検出により終了しました。（以降の処理は中止） >>\n");
                            System.Windows.Forms.MessageBox.Show("音声No." + nVoiceNumS.ToString("D2") + "～" + nLastOkVoiceNum.ToString("D2") + " を音声ファイルに変換しました。" + sSuccessInfo + sTips + "\n\n"
                                + "音声No." + (nLastOkVoiceNum + 1).ToString("D2") + " での NO RECORD（＝未録音）検出により終了しました。（以降の処理は中止）", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                        }
                        else
                        {
                            // The subfolder, if one was made, is removed only when no voice
                            // succeeded. Files from earlier voices are kept otherwise.
                            delDir(sFolderName);
                            AddRecievedData("<< 音声ファイル変換はキャンセルされました。" + sSuccessInfo + " >>\n");
                            AddRecievedData("<< 音声No." + nVoiceNumS.ToString("D2") + " の NO RECORD（＝未録音）検出により終了しました。（以降の処理は中止） >>\n");
                            System.Windows.Forms.MessageBox.Show("音声ファイル変換はキャンセルされました。" + sSuccessInfo + "\n\n"
                                  + "音声No." + nVoiceNumS.ToString("D2") + " の NO RECORD（＝未録音）検出により終了しました。（以降の処理は中止）", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                        }
                    }
                    else if (nLastOkVoiceNum > -1)
                    {
                        AddRecievedData("<< 音声No." + nVoiceNumS.ToString("D2") + "～" + nLastOkVoiceNum.ToString("D2") + " を音声ファイルに変換しました。" + sSuccessInfo + " >>\n");
                        AddRecievedData("<< 音声No." + (nLastOkVoiceNum + 1).ToString("D2") + " の変換失敗により終了しました。（以降の処理は中止） >>\n");
                        System.Windows.Forms.MessageBox.Show("音声No." + nVoiceNumS.ToString("D2") + "～" + nLastOkVoiceNum.ToString("D2") + " を音声ファイルに変換しました。" + sSuccessInfo + "\n\n"
                                + "音声No." + (nLastOkVoiceNum + 1).ToString("D2") + " の変換失敗により終了しました。（以降の処理は中止）", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        delDir(sFolderName);
                        AddRecievedData("<< 音声ファイル変換が正常に完了しませんでした。" + sSuccessInfo + " >>\n");
                        System.Windows.Forms.MessageBox.Show("音声ファイル変換が正常に完了しませんでした。" + sSuccessInfo, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }



            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // After the try completes or an exception is caught, the shared voice state and the
            // CRLF line ending are reset so that the next operation starts clean.
            pb_nWaitVoice = 0;
            pb_Voicefile = "";
            pb_bNoRec = false;
            pb_bHidden = false;
            serialPort1.NewLine = "\r\n";

        }


        /// <summary>
        /// WAVファイルをMP3またはAACに変換し、元のWAVファイルを削除する
        /// </summary>
        /// <param name="nType">1:MP3、2:AAC、それ以外:変換しない</param>
        private bool XchgWavTo(byte nType)
        {
            bool bRst = false;

            try
            {

                String outPath = "";
                // Type 1 gives an .mp3 and type 2 an .aac path. Any other value returns true at
                // once and keeps the WAV file as it is.
                if (nType == 1)
                {
                    outPath = pb_Voicefile.Replace(".wav", ".mp3");
                }
                else if (nType == 2)
                {
                    outPath = pb_Voicefile.Replace(".wav", ".aac");
                }
                else
                {
                    return true;
                }


                // Success needs both a true result from XchgSound and an output file that exists.
                // In that case the WAV is deleted and only the converted file remains.
                if (XchgSound(pb_Voicefile, outPath) && File.Exists(outPath))
                {
                    // On success only the WAV is removed. On failure both the WAV and any partial
                    // output are removed, so nothing is left for this voice.
                    delFile(pb_Voicefile);
                    bRst = true;
                }
                else
                {
                    // 後始末は徹底的に。
                    delFile(pb_Voicefile);
                    delFile(outPath);
                }

            }
            catch
            {

            }

            return bRst;
        }


        /// <summary>
        /// 音声変換アセンブリを使用
        /// </summary>
        /// <param name="inputPath">WAVファイルのフルパス</param>
        /// <param name="outputPath">MP3・AACファイルのフルパス</param>
        private bool XchgSound(string inputPath, string outputPath)
        {
            bool bRst = false;

            try
            {
                // Only the two file names are passed to the MediaToolkit engine, and no format
                // option is given.
                var inputFile = new MediaFile { Filename = inputPath };
                var outputFile = new MediaFile { Filename = outputPath };

                using (var engine = new MediaToolkit.Engine())
                {
                    // The engine is disposed by the using block whether Convert returns or throws.
                    // A thrown error is shown in a message box, and false is returned.
                    engine.Convert(inputFile, outputFile);
                    bRst = true;
                }
            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            return bRst;
        }


        /// <summary>
        /// 指定した音声No.の音声データを取得しWAVファイルへ変換します。
        /// </summary>
        private void btnVoiToWav_Click(object sender, EventArgs e)
        {
            try
            {
                // Both numbers must lie from 0 to 99 and the start must not exceed the end. Either
                // error shows a message and sends nothing.
                short nVoiceNumS = (short)numboxVoiToWav.Value;
                short nVoiceNumE = (short)numboxVoiToWav2.Value;
                if (nVoiceNumS < 0 || nVoiceNumS > 99 || nVoiceNumE < 0 || nVoiceNumE > 99)
                {
                    System.Windows.Forms.MessageBox.Show("音声No. は 0 から 99 の間で指定してください。", this.Text, MessageBoxButtons.OK);
                    return;
                }
                if (nVoiceNumS > nVoiceNumE)
                {
                    System.Windows.Forms.MessageBox.Show("音声No.の範囲が不正です。", this.Text, MessageBoxButtons.OK);
                    return;
                }

                // The combo index is cast straight to byte: 0 keeps WAV, 1 gives MP3 and 2 gives
                // AAC. An index of -1 becomes 255, which XchgWavTo treats as no conversion.
                byte bytWavType = (byte)cbFileType.SelectedIndex;

                //② 確認するダイアログを開く
                if (System.Windows.Forms.MessageBox.Show("音声No." + nVoiceNumS.ToString("D2") + "～" + nVoiceNumE.ToString("D2") + " を音声ファイルとしてダウンロードしますか？\n件数や音声の長さによってはダウンロードに時間がかかります。\n\n\n(※ご注意事項)\nTK-7590の場合は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。", this.Text, MessageBoxButtons.YesNo) != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }



                //③ 通信処理なら、COMポートを取得し設定・オープンし、接続する

                bool bCloseCom = true;
                // The busy check comes after the confirmation. An early return here leaves
                // pb_bExec and the controls to the operation that owns them.
                try
                {
                    // 重複実行抑止
                    if (pb_bExec)
                    {
                        System.Media.SystemSounds.Beep.Play();
                        return;
                    }
                    // pb_bExec is set before the controls are locked, and it is cleared only after
                    // they are unlocked and the port is closed.
                    pb_bExec = true;

                    //---------------------------------------------------------------------	

                    LockCtrl(true);

                    toolStripStatusLblLastKiki.Text = "";
                    toolStripStatusLblLastVer.Text = "";
                    toolStripStatusLbl1770Usb.Text = "";
                    richTextBox1.Clear();
                    //パネル表示更新
                    System.Windows.Forms.Application.DoEvents();


                    // 今回開くか
                    //---------------------------------------------------------------------
                    bCloseCom = !serialPort1.IsOpen; // true:今回開く
                    //---------------------------------------------------------------------

                    XchgVoiToWav(nVoiceNumS, nVoiceNumE, bytWavType); // 音声データ ダウンロード処理
                }
                catch
                {

                }

                //---------------------------------------------------------------------

                LockCtrl(false);
                // bCloseCom records whether the port was closed before the download. Only then is
                // it closed again, so a port the user had open stays open.
                if (bCloseCom) // 今回開いたらcomを閉じる
                {
                    ComPortClose();
                }

                pb_bExec = false;
                //---------------------------------------------------------------------

            }
            catch
            {

            }

        }




        /// <summary>
        /// 音声ダウンロードの入力値（音声No.の範囲、ファイル形式、フォルダ保存の有無）を既定値として記憶
        /// </summary>
        private void lblSetVoiToDef_Click(object sender, EventArgs e)
        {
            try
            {

                short nVoiceNumS = (short)numboxVoiToWav.Value;
                short nVoiceNumE = (short)numboxVoiToWav2.Value;
                byte byDirUse = 0;
                // With no file type selected the index is -1, and Items[-1] throws. The catch then
                // shows the error and nothing is stored.
                short nWavType = (short)cbFileType.SelectedIndex;
                String sFmt = cbFileType.Items[nWavType].ToString();

                // デフォルト保管
                if (ckVoiFolder.Checked)
                {
                    // The folder choice is stored as 1 or 0, and the confirmation text mentions
                    // the folder only when it is used.
                    byDirUse = 1;
                    if (System.Windows.Forms.MessageBox.Show("以下の入力値を記憶しますか？\n\n" + "・ダウンロードする音声No.「" + nVoiceNumS.ToString() + "」～「" + nVoiceNumE.ToString() + "」\n" + "・ファイル形式「" + sFmt + "」\n" + "・フォルダに保存「する」", this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }
                else
                {
                    //② 確認するダイアログを開く
                    if (System.Windows.Forms.MessageBox.Show("以下の入力値を記憶しますか？\n\n" + "・ダウンロードする音声No.「" + nVoiceNumS.ToString() + "」～「" + nVoiceNumE.ToString() + "」\n" + "・ファイル形式「" + sFmt + "」", this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                // The four values are written in order, and || stops at the first failed write.
                // The values before it stay stored and the ones after it are skipped. Success
                // shows no message.
                if (!AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_VOIDL_DEF1, nVoiceNumS.ToString())
                 || !AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_VOIDL_DEF2, nVoiceNumE.ToString())
                 || !AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_VOIDIR_USE, byDirUse.ToString())
                 || !AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_VOI_TYPE, nWavType.ToString()))
                {
                    System.Windows.Forms.MessageBox.Show("正常に設定できませんでした。", this.Text, MessageBoxButtons.OK);
                    return;
                }

            }
            catch (Exception exp)
            {
                System.Windows.Forms.MessageBox.Show(exp.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }

        /// <summary>
        /// HELPアイコン
        /// </summary>
        private void lblVoiToHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("音声No.の範囲を指定して、１～複数件の録音済み音声のダウンロードと音声ファイルへの保存が可能です。\n複数件の場合は、未録音の音声No.があった場合やその他エラー等で正常に音声ファイルに変換できない音声No.があった場合はそこで終了となり、以後のダウンロードは行われません。\n\n※件数や音声の長さによってはダウンロードに時間がかかります。\n※WAV形式は非圧縮なので音質の劣化がありません。MP3形式・AAC形式は圧縮するため音質は落ちますがデータサイズが小さくなります。当該ダウンロード音声に対しては MP3よりAAC形式の方が音質がよい傾向がありますので、AACがおすすめです。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 音声ファイルの保存先の説明文を更新します。
        /// </summary>
        private void chgAboutVoiFileLbl()
        {
            try
            {
                // The label describes the save location to match ckVoiFolder, using the same
                // desktop naming that XchgVoiToWav uses.
                if (ckVoiFolder.Checked)
                {
                    lblAboutVoiFile.Text
                      = "※デスクトップに「Voi_日時」フォルダを作り、「Voi音声番号_日時」のファイル名で保存します。";
                }
                else
                {
                    lblAboutVoiFile.Text
                      = "※デスクトップに「Voi音声番号_日時」のファイル名で保存します。";
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// フォルダ保存の有無の説明文
        /// </summary>
        private void ckVoiFolder_CheckedChanged(object sender, EventArgs e)
        {
            // Each change of the checkbox updates the description label so that it always matches
            // the current choice.
            chgAboutVoiFileLbl();
        }

    }
}
