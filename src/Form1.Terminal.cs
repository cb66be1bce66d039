/*
 * Event handlers of the main form that run the firmware update and the terminal-mode input paths
 * to serialPort1, switch the terminal view and open the audio conversion dialog. The shared flag
 * pb_bExec marks a running operation. Every long handler beeps and returns while it is set, sets
 * it before its work and clears it together with pb_bStopReq afterwards. Typed keys and clipboard
 * text go through ez_serial_w, while file sends go through SerialWriteBin. Each file dialog takes
 * its starting folder from GetLastDir with its own index and stores the chosen path in a registry
 * value of its own.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using MediaToolkit;

namespace Set1660 {
    public partial class Form1 : Form {
        private void upFirmToolStripMenuItem_Click(object sender, EventArgs e) {
            // The update is refused while another operation runs or while pb_bTermMode is set. The
            // path is stored under LastOpenFirm only after the user answers Yes to the
            // confirmation, and then WriteFirmware runs with the controls locked.
            try {
                if (true == pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }

                if (true == pb_bTermMode) {
                    MessageBox.Show("コマンドモードではこの操作は行えません。", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                OpenFileDialog openFileDialog1 = new OpenFileDialog();

                string sLastDir = GetLastDir(3);
                // When GetLastDir returns null or empty, the dialog falls back to
                // SpecialFolder.Personal. The HEX handler (index 1) and the any-file handler
                // (index 4) repeat the same pattern.
                if (!String.IsNullOrEmpty(sLastDir)) {
                    openFileDialog1.InitialDirectory = sLastDir;
                } else {
                    openFileDialog1.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                }
                openFileDialog1.Filter = "バイナリ形式 ファイル (*bin)|*.bin";
                string slastfirm = "";
                bool bstfirm = false;
                if (DialogResult.OK == openFileDialog1.ShowDialog(this)) {
                    slastfirm = openFileDialog1.FileName;
                    if (0 < slastfirm.Length) {
                        if (DialogResult.Yes == MessageBox.Show("ファームウェア ファイル： " + Path.GetFileName(slastfirm) + "\n\n" +
                            "この操作では、ファームウェアの更新を行います。\n実行しますか？\n\n\n※更新中は絶対に電源を切らないようにしてください。\n※更新にかかる時間は通常2分未満です。\n※更新完了後は自動的に機器が再起動します。", Text, MessageBoxButtons.YesNo)) {
                            bstfirm = true;
                            AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_LAST_OPN_FIRM, slastfirm);
                        }
                    }
                }
                // The dialog is disposed before the early return, so Cancel, No and a confirmed
                // choice all release it.
                openFileDialog1.Dispose();

                //------
                if (false == bstfirm)
                    return;
                //------

                bool bclosenow = true;
                try {
                    // pb_bExec is set before the transfer so that the other handlers refuse to
                    // start. It is cleared below on both normal return and exception.
                    pb_bExec = true;

                    //----
                    LockCtrl(true);

                    //----
                    //前回抜いた機種名とバージョンはクリアしておく（転送完了後に再度設定される）
                    toolStripStatusLblLastKiki.Text = "";
                    toolStripStatusLblLastVer.Text = "";
                    toolStripStatusLbl1770Usb.Text = "";
                    richTextBox1.Clear();

                    //----
                    Application.DoEvents();
                    // Records whether the port was closed before the update. Only in that case is
                    // it closed again afterwards, so a port the user already had open stays open.
                    bclosenow = (!serialPort1.IsOpen);

                    // Any exception from WriteFirmware is swallowed by the empty catch, so that
                    // LockCtrl(false) and the flag resets always run.
                    WriteFirmware(slastfirm);
                } catch {
                }

                //----
                LockCtrl(false);

                if (true == bclosenow) {
                    ComPortClose();
                }
                pb_bExec = false;
                // pb_bStopReq is reset along with pb_bExec so that its value does not carry over
                // into the next operation.
                pb_bStopReq = false;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripBtnReCompt_Click(object sender, EventArgs e) {
            try {
                if (true == pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }
                // With no port selected (index -1), "x" is passed to RefreshComListAndSel instead
                // of a list entry.
                string sname = "x";
                int nSel = toolStripComboComPort.SelectedIndex;
                if (0 <= nSel)
                    sname = toolStripComboComPort.Items[nSel].ToString();
                RefreshComListAndSel(sname);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //  シリアルポートに、引数のStringを書く
        bool ez_serial_w(string strwrite) {
            // Returns true only when Write completes. In USB mode it first polls DsrHolding every
            // 2 ms and gives up after 500 polls, about one second plus scheduling delay. A timeout
            // or any exception returns false, and the callers in this file ignore the result.
            try {
                short nWaitCnt = 0;
                if (true == pb_bUsb) {
                    while (false == serialPort1.DsrHolding) {
                        //  送れるようになるまで待つ
                        System.Threading.Thread.Sleep(2);
                        nWaitCnt++;
                        if (500 <= nWaitCnt) {
                            //  タイムアウト　失敗終了
                            return false;
                        }
                    }
                }
                serialPort1.Write(strwrite);
                return true;
            } catch {
            }
            return false;
        }

        //------
        private void richTbTerm_KeyPress(object sender, KeyPressEventArgs e) {
            try {
                // Only printable ASCII from 33 to 126 is sent here. For example, 'A' (65) goes
                // out, while space (32) and control characters return unhandled and are left to
                // KeyDown.
                int nCharCode = (int)e.KeyChar;
                if ((33 > nCharCode) || (126 < nCharCode)) { //20(Space)=空白、0A(Enter)=改行コードで特殊扱い
                    return;
                }
                // Handled keeps the character out of the RichTextBox, so only the serial write
                // acts on the key.
                e.Handled = true;
                ez_serial_w(e.KeyChar.ToString());
            } catch {

            }
        }

        private void richTbTerm_KeyDown(object sender, KeyEventArgs e) {
            try {
                // Backspace, Enter and Space are the keys KeyPress filters out. Each one is marked
                // handled so that the box does not edit its own text.
                switch (e.KeyCode) {
                case Keys.Back: {
                        //  バックスペースキーを押した場合  vk=08
                        //バックスペースのみここで有効にする
                        e.Handled = true;
                        ez_serial_w("\x0008");
                        break;
                    }
                case Keys.Return: {
                        //  エンターキーを押した場合
                        e.Handled = true;
                        // Enter sends the port's NewLine string, so the line ending follows the
                        // serialPort1 setting rather than a fixed sequence.
                        ez_serial_w(serialPort1.NewLine);
                        break;
                    }
                case Keys.Space: {
                        //  スペースキーを押した場合
                        e.Handled = true;
                        ez_serial_w(" ");
                        break;
                    }
                }
            } catch {

            }
        }

        //------

        private void toolStripBtnTermIntel_Click(object sender, EventArgs e) {
            // The Intel HEX send reads the file as UTF-8 and passes it through ExtractIntelHex
            // with a CRLF separator. The result is encoded as Shift_JIS bytes and sent with
            // SerialWriteBin using the _sp variants of the AppOrg send settings.
            try {
                if (true == pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }

                //  intelhex形式ファイル選んで開く
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                string sLastDirHex = GetLastDir(1);
                if (!String.IsNullOrEmpty(sLastDirHex)) {
                    openFileDialog1.InitialDirectory = sLastDirHex;
                } else {
                    openFileDialog1.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                }
                openFileDialog1.Filter = "Intel Hex形式 ファイル (*hex)|*.hex";
                string slasthex = "";
                bool bsthex = false;
                if (DialogResult.OK == openFileDialog1.ShowDialog(this)) {
                    slasthex = openFileDialog1.FileName;
                    if (0 < slasthex.Length) {
                        bsthex = true;
                        // The path is remembered under LastOpenFile as soon as it is chosen, even
                        // if the send later fails.
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_LAST_OPN_FILE, slasthex);
                    }
                }
                openFileDialog1.Dispose();

                if (false == bsthex) {
                    return;
                }
                try {
                    // The progress bar is reset and shown here. It is hidden again after the inner
                    // try whatever the outcome.
                    toolStripProgBarTerm.Value = 0;
                    toolStripProgBarTerm.Visible = true;
                    toolStripLblTermBar.Text = "書込中...";
                    toolStripLblTermBar.Visible = true;
                    pb_bExec = true;

                    string stmp = File.ReadAllText(slasthex, Encoding.UTF8);
                    stmp = ExtractIntelHex(stmp, "\r\n");
                    // When ExtractIntelHex yields null, empty or whitespace, nothing is sent and
                    // only the warning appears.
                    if (false == String.IsNullOrWhiteSpace(stmp)) {
                        //	バイナリに変換して送信する
                        byte[] bData = Encoding.GetEncoding("shift_jis").GetBytes(stmp);
                        string sout = "";
                        // SerialWriteBin fills sout on both outcomes, and the terminal log line
                        // includes it whether the send succeeded or failed.
                        if (true == SerialWriteBin(bData, ref sout, AppOrg.m_bt_once_sp, AppOrg.m_bt_waitmsec_sp)) {
                            AddTermRcvData("<< ファイル送信" + sout + " >>\n");
                        } else {
                            AddTermRcvData("<< ファイル送信失敗：" + sout + " >>\n");
                        }
                    } else {
                        MessageBox.Show("Intel Hex形式データが正常に読み込めませんでした。\nファイルが壊れているか、間違ったファイルを指定した可能性があります。"
                            , Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                } catch {
                }
                // The empty catch above swallows read, extract and encode errors, so the flags and
                // progress UI are always restored here.
                pb_bExec = false;
                pb_bStopReq = false;
                toolStripProgBarTerm.Visible = false;
                toolStripLblTermBar.Visible = false;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This handler follows the Intel HEX handler but sends the raw bytes unconverted. It uses
        /// no file filter, stores the path under LastOpenTerm and passes the plain m_bt_once and
        /// m_bt_waitmsec settings.
        /// </summary>
        private void toolStripBtnTermFile_Click(object sender, EventArgs e) {
            try {
                if (true == pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }
                //  任意形式ファイル選んで開く
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                string sLastDirTerm = GetLastDir(4);
                if (!String.IsNullOrEmpty(sLastDirTerm)) {
                    openFileDialog1.InitialDirectory = sLastDirTerm;
                } else {
                    openFileDialog1.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                }
                string slastterm = "";
                bool bstterm = false;
                if (DialogResult.OK == openFileDialog1.ShowDialog(this)) {
                    slastterm = openFileDialog1.FileName;
                    if (0 < slastterm.Length) {
                        bstterm = true;
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_LAST_OPN_TERM, slastterm);
                    }
                }
                openFileDialog1.Dispose();

                if (false == bstterm) {
                    return;
                }
                try {
                    toolStripProgBarTerm.Value = 0;
                    toolStripProgBarTerm.Visible = true;
                    toolStripLblTermBar.Text = "書込中...";
                    toolStripLblTermBar.Visible = true;
                    pb_bExec = true;

                    short nStatus = 0;
                    //	バイナリ読み込み
                    byte[] bData = ReadFileBin(slastterm, ref nStatus);
                    // Only a result code of 1 together with a non-empty array is sent. A zero-byte
                    // file therefore triggers the warning as well.
                    if ((1 != nStatus) || (0 == bData.Length)) {
                        MessageBox.Show("ファイルを正常に読み込めませんでした。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    } else {
                        //	送信する
                        string sout = "";
                        if (true == SerialWriteBin(bData, ref sout, AppOrg.m_bt_once, AppOrg.m_bt_waitmsec)) {
                            AddTermRcvData("<< ファイル送信" + sout + " >>\n");
                        } else {
                            AddTermRcvData("<< ファイル送信失敗：" + sout + " >>\n");
                        }
                    }
                } catch {
                }
                pb_bExec = false;
                pb_bStopReq = false;
                toolStripProgBarTerm.Visible = false;
                toolStripLblTermBar.Visible = false;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void richTbTerm_MouseDoubleClick(object sender, MouseEventArgs e) {
            try {
                //	クリップボードを読み出す
                IDataObject iData = Clipboard.GetDataObject();
                // Clipboard text goes out in a single ez_serial_w call without the KeyPress
                // filter, so line breaks and control characters are sent as they are. Non-text
                // clipboard content is ignored.
                if (true == iData.GetDataPresent(DataFormats.Text)) {
                    string sout = (string)iData.GetData(DataFormats.Text);
                    ez_serial_w(sout);
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripStatusLblTermClr_Click(object sender, EventArgs e) {
            try {
                // Only the displayed terminal text is cleared, and nothing is sent to the port.
                richTbTerm.Clear();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripStatusLblSelAll_Click(object sender, EventArgs e) {
            try {
                richTbTerm.SelectAll();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void toolStripSplitBtnTmMode_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e) {
            try {
                // Items are matched by Name: Tm3 sets pb_btTermView to 2 and Tm2 sets it to 1. Any
                // other item, including one renamed in the designer, falls to 0, text view. All
                // three Checked flags are set on each branch so that exactly one item stays
                // checked.
                if ( "toolStripMenuItemTm3" == e.ClickedItem.Name ) {
                    pb_btTermView = 2;
                    pb_binLogFile = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\TermLog_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".bin";
                    toolStripMenuItemTm1.Checked = false;
                    toolStripMenuItemTm2.Checked = false;
                    toolStripMenuItemTm3.Checked = true;
                    toolStripStatusLblViewMd.Text = "バイナリ表示（ログファイル記録あり）";
                    toolStripStatusLblViewMd.ToolTipText = pb_binLogFile;
                } else if ( "toolStripMenuItemTm2" == e.ClickedItem.Name ) {
                    pb_btTermView = 1;
                    toolStripMenuItemTm1.Checked = false;
                    toolStripMenuItemTm2.Checked = true;
                    toolStripMenuItemTm3.Checked = false;
                    toolStripStatusLblViewMd.Text = "バイナリ表示";
                } else {
                    pb_btTermView = 0;
                    toolStripMenuItemTm1.Checked = true;
                    toolStripMenuItemTm2.Checked = false;
                    toolStripMenuItemTm3.Checked = false;
                    toolStripStatusLblViewMd.Text = "テキスト表示";
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void xchgWavToolStripMenuItem_Click(object sender, EventArgs e) {
            showXchgWavDialog();
        }

        void showXchgWavDialog() {
            try {
                // The dialog is refused while pb_bExec is set. Unlike the other handlers, any
                // exception here is swallowed without a message.
                if (true == pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }

                FormWavExchg cFormWavExchg = new FormWavExchg();
               cFormWavExchg.ShowDialog(this);
               cFormWavExchg.Dispose();
            }
            catch {
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is released only on an explicit dispose, not
            // from the finalizer path, where disposing is false.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
