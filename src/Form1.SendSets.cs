/*
 * Builds, saves, loads and sends a list of send settings, and also handles mode switching, the
 * my-settings folder change, help links and voice recording for Form1. Each setting is a title, a
 * device text and a command string. The list shows title and device in listViewSmplSel, and the
 * command sits at the same index in selectedSampleCommands. Add, move, delete, load and clear
 * update both collections together so indexes stay paired. Files are written and read as plain
 * text by joining and searching fixed tag constants, and before a write ChkWriBefore strips save
 * commands from every stored command.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Text;
using System.Windows.Forms;

namespace Set1660
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Notes box for the current sample; its edits feed the same modified marker as the title,
        /// device and command boxes through tbSampleNotes_ModifiedChanged.
        /// </summary>
        private TextBox tbSampleNotes;

        /// <summary>
        /// Shows the stored error detail text pb_sErrDatail in a dialog; while pb_bExec is set the
        /// click only beeps.
        /// </summary>
        private void toolStripStatusLblHttpErr_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                MessageBox.Show(pb_sErrDatail, @"エラーの詳細", MessageBoxButtons.OK);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows Form3 modally, then checks whether AppOrg.GetMyPath now returns a different folder
        /// than pv_sMyPath and, if so, optionally copies the old data and reloads from the new
        /// folder. It is refused while pb_bExec is set, in command mode (pb_bTermMode), or while a
        /// sample is modified or pb_nWzdMoveCnt is above zero, because the reload below clears the
        /// sample pane.
        /// </summary>
        private void opToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                if (pb_bTermMode)
                {
                    MessageBox.Show(@"コマンドモードではこの操作は行えません。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (isSmplModified() || pb_nWzdMoveCnt > 0)
                {
                    MessageBox.Show(@"編集中はこの操作はできません。", Text, MessageBoxButtons.OK);
                    return;
                }

                Form3 f = new Form3();
                f.ShowDialog(this);
                // Forms shown with ShowDialog are not disposed when closed, so the dialog is
                // disposed here.
                f.Dispose();

                // Either check below can clear this flag; it only decides whether the copy
                // question is asked, while the switch to the new folder happens in every case.
                bool bMyPathMoveAble = true;
                string myPathNow = AppOrg.GetMyPath();
                if (pv_sMyPath != myPathNow)
                {
                    // The added backslash stops sibling folders with a shared prefix from
                    // matching: with old C:\a, new C:\a\b matches and blocks the copy, but new
                    // C:\ab does not. A folder nested in the old one would be part of the tree
                    // being copied.
                    if (myPathNow.StartsWith(pv_sMyPath + @"\"))
                    {
                        MessageBox.Show("「マイ設定の保存先」が変更されました。\n\n新しい「マイ設定の保存先」として、元の「マイ設定の保存先」配下のフォルダが指定された為、自動で元の「マイ設定の保存先」のデータを新しい「マイ設定の保存先」に移すことは出来ません。\n元のデータを移す場合は、一度本ソフトウェアを終了し、手動で移動やコピー等を行った後で再度起動してください。", Text, MessageBoxButtons.OK);
                        bMyPathMoveAble = false;
                    }
                    else
                    {
                        // Any file at any depth in an existing new folder blocks the copy, so
                        // CopyDirectory never runs over existing content; a missing or empty
                        // folder allows it.
                        if (Directory.Exists(myPathNow) && Directory.GetFiles(myPathNow, "*", SearchOption.AllDirectories).Length > 0)
                        {
                            MessageBox.Show("「マイ設定の保存先」が変更されました。\n\n新しい「マイ設定の保存先」には既に何らかのファイルが存在しています。\nこれらを上書きしてしまう可能性がある為、自動で元の「マイ設定の保存先」のデータを新しい「マイ設定の保存先」に移すことは出来ません。\n元のデータを移す場合は、一度本ソフトウェアを終了し、手動で移動やコピー等を行った後で再度起動してください。", Text, MessageBoxButtons.OK);
                            bMyPathMoveAble = false;
                        }
                    }
                    if (bMyPathMoveAble && MessageBox.Show("「マイ設定の保存先」が変更されました。\n\n元の「マイ設定の保存先」の全データを、新しい「マイ設定の保存先」にコピーしますか？\n\n元のデータを移さないでよい場合や、手動で移す場合は、[いいえ] を選び、一度本ソフトウェアを終了し、手動で移動やコピー等を行った後で再度起動してください。\n\n\n※[はい] を選んだ場合も、元の「マイ設定の保存先」のデータは自動では削除されません。削除する場合は手動で行ってください。", Text, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Only copies; the old folder is left in place, as the prompt tells the
                        // user.
                        AppPub.CopyDirectory(pv_sMyPath, myPathNow);
                    }
                    // From here the new folder is used whether or not anything was copied: the
                    // list is reloaded from it, the modified state is reset, both tree selections
                    // are dropped and the sample pane is cleared so nothing from the old folder
                    // stays on screen.
                    pv_sMyPath = myPathNow;
                    LoadMySampleList();
                    initSmplModified();
                    treeViewMy.SelectedNode = null;
                    treeViewSample.SelectedNode = null; ;
                    ClearSample();
                    MessageBox.Show("新しい「マイ設定の保存先」からマイ設定を再読み込みしました。", Text, MessageBoxButtons.OK);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Shows AboutBox1 modally and disposes it afterwards; the click is ignored with a beep
        /// while pb_bExec is set.
        /// </summary>
        private void verToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                AboutBox1 f = new AboutBox1();
                f.ShowDialog();
                f.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The four mode buttons differ only in the number they pass to ModeChange, 0 through 3;
        /// each beeps and does nothing while pb_bExec is set, and any exception from ModeChange is
        /// swallowed.
        /// </summary>
        private void toolStripBtnGoSample_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                ModeChange(0);
            }
            catch
            {
            }
        }

        private void toolStripBtnGoWzd_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                ModeChange(1);
            }
            catch
            {
            }
        }

        private void toolStripBtnGoVoice_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                ModeChange(2);
            }
            catch
            {
            }
        }

        private void toolStripBtnGoTerm_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                ModeChange(3);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows a fixed information message about the maker-supplied samples: they cannot be
        /// overwritten, but an edited copy can be registered as a user setting.
        /// </summary>
        private void lblNChgHelp_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                MessageBox.Show("[メーカー提供 設定例]の内容を変更して上書きすること\nはできませんが、[メーカー提供 設定例]を元にして編集\nしたデータを、[マイ設定]として登録できます。", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes the COM port as the form closes; the empty catch keeps a port error from escaping
        /// the closing handler, so the form still closes.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                ComPortClose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Clicking this status label calls OpenAndConnect(true), unless pb_bExec is set.
        /// </summary>
        private void toolStripStatusLblCurrConn_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                OpenAndConnect(true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// ModifiedChanged fires both when Modified turns on and when it is reset, so each of the
        /// four box handlers calls showSmplModified only on the change to true; resetting Modified
        /// does not undo the marker here.
        /// </summary>
        private void tbSampleTtl_ModifiedChanged(object sender, EventArgs e)
        {
            try
            {
                if (tbSampleTtl.Modified)
                {
                    showSmplModified();
                }
            }
            catch
            {
            }
        }

        private void tbSampleKiki_ModifiedChanged(object sender, EventArgs e)
        {
            try
            {
                if (tbSampleKiki.Modified)
                {
                    showSmplModified();
                }
            }
            catch
            {
            }
        }

        private void tbSampleNotes_ModifiedChanged(object sender, EventArgs e)
        {
            try
            {
                if (tbSampleNotes.Modified)
                {
                    showSmplModified();
                }
            }
            catch
            {
            }
        }

        private void tbSampleCmds_ModifiedChanged(object sender, EventArgs e)
        {
            try
            {
                if (tbSampleCmds.Modified)
                {
                    showSmplModified();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keeps the single visible column as wide as the list control so the row text fills it; an
        /// exception, such as from a list with no columns, is swallowed.
        /// </summary>
        private void listViewSmplSel_Resize(object sender, EventArgs e)
        {
            try
            {
                listViewSmplSel.Columns[0].Width = listViewSmplSel.Width;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Writes the send list to a file the user chooses. An empty list is refused with a
        /// warning. Each row becomes one line holding a set tag, the name from SubItems[0], the
        /// device text from SubItems[1] and the stored command, each between its open and close tag
        /// constants, with the values inserted as they stand.
        /// </summary>
        private void toolStripBtnSaveSets_Click(object sender, EventArgs e)
        {
            try
            {
                int nRowCnt = listViewSmplSel.Items.Count;
                if (nRowCnt == 0)
                {
                    MessageBox.Show("「送る設定」がありません。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Rows and commands are paired by index, so a count mismatch means the pairing
                // cannot be trusted; the save is refused rather than writing records that do not
                // line up.
                if (nRowCnt != selectedSampleCommands.Count)
                {
                    MessageBox.Show("「送る設定」が正常に読み取れません。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The load handler finds records by searching for these same tag constants, so
                // changing any constant changes the file format for both saving and loading.
                string retStr = "";
                retStr += "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n";
                retStr += CMDS_SETS_TAG_ROOT + "\n";
                for (int i = 0; i < nRowCnt; i++)
                {
                    retStr += CMDS_SETS_TAG_SET;
                    retStr = retStr + CMDS_SETS_TAG_NM + listViewSmplSel.Items[i].SubItems[0].Text + CMDS_SETS_TAG_NM_E;
                    retStr = retStr + CMDS_SETS_TAG_KK + listViewSmplSel.Items[i].SubItems[1].Text + CMDS_SETS_TAG_KK_E;
                    retStr = retStr + CMDS_SETS_TAG_CMD + selectedSampleCommands[i].ToString() + CMDS_SETS_TAG_CMD_E;
                    retStr += CMDS_SETS_TAG_SET_E + "\n";
                }
                retStr += "</16607590SendSet>" + "\n";

                SaveFileDialog sfd = new SaveFileDialog();
                // GetLastDir(1) supplies the start folder; when it returns null or empty, the
                // user's Documents folder (SpecialFolder.Personal) is used, the same fallback the
                // load handler uses.
                string lastDir = GetLastDir(1);
                if (!String.IsNullOrEmpty(lastDir))
                {
                    sfd.InitialDirectory = lastDir;
                }
                else
                {
                    sfd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                sfd.Filter = "XML形式 ファイル (*xml)|*.xml";
                if (sfd.ShowDialog(this) == DialogResult.OK)
                {
                    string fileName = sfd.FileName;
                    if (fileName.Length > 0)
                    {
                        // File.WriteAllText with Encoding.UTF8 writes a byte order mark before the
                        // text. The chosen path is then stored in the per-user registry under the
                        // same value the load handler writes.
                        File.WriteAllText(fileName, retStr, System.Text.Encoding.UTF8);
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_LAST_OPN_FILE, fileName);
                    }
                }
                sfd.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Replaces the send list with the records read from a chosen file. Confirmation is asked
        /// only when the list already holds commands. A cancelled dialog leaves openFileName empty,
        /// so the method returns before touching the list.
        /// </summary>
        private void toolStripBtnLoadSets_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                if (selectedSampleCommands.Count > 0 && MessageBox.Show("この操作を行うと、現在の「本体に送る設定」は全てクリアされますがよろしいですか？", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }

                string openFileName = "";
                string sCmds = "";
                OpenFileDialog ofd = new OpenFileDialog();
                string lastDir = GetLastDir(1);
                if (!String.IsNullOrEmpty(lastDir))
                {
                    ofd.InitialDirectory = lastDir;
                }
                else
                {
                    ofd.InitialDirectory = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                ofd.Filter = "XML形式 ファイル (*xml)|*.xml";
                if (ofd.ShowDialog(this) == DialogResult.OK)
                {
                    openFileName = ofd.FileName;
                    if (openFileName.Length > 0)
                    {
                        sCmds = File.ReadAllText(openFileName, Encoding.UTF8);
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_LAST_OPN_FILE, openFileName);
                    }
                }
                ofd.Dispose();
                if (String.IsNullOrWhiteSpace(openFileName))
                {
                    return;
                }
                // A file that does not contain the root tag text anywhere is refused before the
                // list is cleared.
                if (sCmds.IndexOf(CMDS_SETS_TAG_ROOT) == -1)
                {
                    MessageBox.Show("ファイルから「送る設定」が正常に読み取れませんでした。\nファイルが壊れているか、このアプリケーション用のファイルではない可能性があります。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int nStartIdx = 0, nEndIdx;
                ArrayList nm = new ArrayList();
                ArrayList kk = new ArrayList();
                ArrayList cmds = new ArrayList();
                int nCnt = 0;
                string sNm = "", sKk = "", sCmds2 = "";
                // The list is cleared here, before the first record is checked, so any parse
                // failure below leaves it empty. Parsed values go into the three ArrayLists and
                // reach the list only after every record has parsed, so no half-loaded list is
                // shown.
                ClearSmplSel();
                // nEndIdx marks the end tag of the current set. Each record must contain the name,
                // device and command tags in that order, each ending at or before nEndIdx, and
                // each GetTagInStr call starts where the previous one stopped.
                nEndIdx = sCmds.IndexOf(CMDS_SETS_TAG_SET_E, nStartIdx);
                if (nEndIdx == -1)
                {
                    MessageBox.Show("ファイルから「送る設定」が正常に読み取れませんでした。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                while (nEndIdx >= 0)
                {
                    nStartIdx = GetTagInStr(sCmds, nStartIdx, nEndIdx, CMDS_SETS_TAG_NM, CMDS_SETS_TAG_NM_E, ref sNm);
                    if (nStartIdx == -1)
                    {
                        MessageBox.Show("ファイルから「送る設定」が正常に読み取れませんでした。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    nStartIdx = GetTagInStr(sCmds, nStartIdx, nEndIdx, CMDS_SETS_TAG_KK, CMDS_SETS_TAG_KK_E, ref sKk);
                    if (nStartIdx == -1)
                    {
                        MessageBox.Show("ファイルから「送る設定」が正常に読み取れませんでした。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    nStartIdx = GetTagInStr(sCmds, nStartIdx, nEndIdx, CMDS_SETS_TAG_CMD, CMDS_SETS_TAG_CMD_E, ref sCmds2);
                    if (nStartIdx == -1)
                    {
                        MessageBox.Show("ファイルから「送る設定」が正常に読み取れませんでした。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    nm.Add(sNm);
                    kk.Add(sKk);
                    cmds.Add(sCmds2);
                    nCnt++;

                    // The next end tag is searched from just past the current one, while nStartIdx
                    // stays just after the last command footer, so the next name search begins
                    // inside the next set; the loop stops when IndexOf returns -1.
                    nEndIdx = sCmds.IndexOf(CMDS_SETS_TAG_SET_E, nEndIdx + CMDS_SETS_TAG_SET_E.Length);
                }
                // One two-element array is reused for every row; the ListViewItem(string[])
                // constructor builds its subitems from the strings, so later changes to the array
                // do not alter rows already added.
                string[] aWk = new string[2];
                for (int i = 0; i < nCnt; i++)
                {
                    aWk[0] = nm[i].ToString();
                    aWk[1] = kk[i].ToString();
                    listViewSmplSel.Items.Add(new ListViewItem(aWk));
                    selectedSampleCommands.Add(cmds[i]);
                }
                // Selects and focuses the last row. The inner catch keeps a failure here from
                // being shown as a load error after the data has already been added.
                try
                {
                    listViewSmplSel.Items[listViewSmplSel.Items.Count - 1].Selected = true;
                    listViewSmplSel.Items[listViewSmplSel.Items.Count - 1].Focused = true;
                    listViewSmplSel.Focus();
                }
                catch
                {
                }
                MessageBox.Show("ファイルから「送る設定」を正常に読み込みました。", Text, MessageBoxButtons.OK, MessageBoxIcon.None);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Finds the first headTag at or after nStartIdx and the next footTag after it, puts the
        /// text between them in retStr and returns the index just past footTag. A negative nEndIdx
        /// means no bound; otherwise the match must end at or before nEndIdx. Any failure returns
        /// -1 with retStr empty, so callers can chain calls by passing each result back as
        /// nStartIdx. Example: searchStr "&lt;a&gt;x&lt;/a&gt;", tags "&lt;a&gt;" and "&lt;/a&gt;",
        /// start 0, end -1: the head is at 0, the text starts at 3, the foot is at 4, retStr is "x"
        /// and the result is 8.
        /// </summary>
        private int GetTagInStr(string searchStr, int nStartIdx, int nEndIdx, string headTag, string footTag, ref string retStr)
        {
            int errRet = -1;
            try
            {
                retStr = "";

                if (nStartIdx < 0)
                {
                    return -1;
                }
                // A start at or beyond the bound leaves no room for a match.
                if (nEndIdx >= 0 && nStartIdx >= nEndIdx)
                {
                    return -1;
                }
                int nHeadIdx = searchStr.IndexOf(headTag, nStartIdx);
                if (nHeadIdx == -1)
                {
                    return -1;
                }
                nHeadIdx = nHeadIdx + headTag.Length;
                int nFootIdx = searchStr.IndexOf(footTag, nHeadIdx);
                if (nFootIdx == -1)
                {
                    return -1;
                }
                int nRetIdx = nFootIdx + footTag.Length;
                // A footer ending exactly at nEndIdx is accepted; only a match that runs past it
                // fails, which keeps a record from taking a tag out of the next set.
                if (nEndIdx >= 0 && nRetIdx > nEndIdx)
                {
                    return -1;
                }
                retStr = searchStr.Substring(nHeadIdx, nFootIdx - nHeadIdx);

                return nRetIdx;
            }
            catch
            {
            }
            return errRet;
        }

        /// <summary>
        /// Removes every AT&amp;W0, AT&amp;W1, AT&amp;W, &amp;W0, &amp;W1 and &amp;W from the text
        /// and returns true if any of them was present. The longer forms are removed first so their
        /// digit goes with them: "ATZ AT&amp;W1" becomes "ATZ ", whereas removing "AT&amp;W" first
        /// would leave "ATZ 1". The bare &amp;W forms catch a save command chained onto another
        /// one, for example "ATE1&amp;W0" becomes "ATE1".
        /// </summary>
        private bool RemoveAndW(ref string sCmdTxt)
        {
            bool bRet = false;
            try
            {
                if (sCmdTxt.IndexOf("AT&W0") >= 0)
                {
                    sCmdTxt = sCmdTxt.Replace("AT&W0", "");
                    bRet = true;
                }
                if (sCmdTxt.IndexOf("AT&W1") >= 0)
                {
                    sCmdTxt = sCmdTxt.Replace("AT&W1", "");
                    bRet = true;
                }
                if (sCmdTxt.IndexOf("AT&W") >= 0)
                {
                    sCmdTxt = sCmdTxt.Replace("AT&W", "");
                    bRet = true;
                }
                if (sCmdTxt.IndexOf("&W0") >= 0)
                {
                    sCmdTxt = sCmdTxt.Replace("&W0", "");
                    bRet = true;
                }
                if (sCmdTxt.IndexOf("&W1") >= 0)
                {
                    sCmdTxt = sCmdTxt.Replace("&W1", "");
                    bRet = true;
                }
                if (sCmdTxt.IndexOf("&W") >= 0)
                {
                    sCmdTxt = sCmdTxt.Replace("&W", "");
                    bRet = true;
                }
            }
            catch
            {
            }
            return bRet;
        }

        /// <summary>
        /// Shared check for both write buttons. It refuses while pb_bExec is set or when the list
        /// is empty, clears any yellow highlight, and runs RemoveAndW on each stored command. The
        /// stripped text replaces the stored command, so the change stays in the list and a later
        /// save to file writes the stripped commands. It returns true only when all of this
        /// completes.
        /// </summary>
        private bool ChkWriBefore()
        {
            bool bRet = false;
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return false;
                }
                int nRowCnt = selectedSampleCommands.Count;
                if (nRowCnt == 0)
                {
                    MessageBox.Show("「送る設定」がありません。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                NormalSmplSel();
                string eWk;
                for (int i = 0; i < nRowCnt; i++)
                {
                    eWk = selectedSampleCommands[i].ToString();
                    if (RemoveAndW(ref eWk))
                    {
                        selectedSampleCommands[i] = eWk;
                    }
                }
                bRet = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRet;
        }

        /// <summary>
        /// Sends the list after confirmation. The two write handlers differ only in the first
        /// argument to DoWriteRealAll: false here, and true in toolStripBtnWri1_Click, whose prompt
        /// says a save command is sent at the end.
        /// </summary>
        private void toolStripBtnWri0_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ChkWriBefore())
                {
                    return;
                }
                if (MessageBox.Show("この操作では、設定を本体に送りますが、本体の設定保存は行いません。\nこの設定を本体に送りますか？\n\n\n(※ご注意事項)\n設定の中で、設定保存コマンド（AT&W）が指定されていても無視されます。\nTK-7590の場合は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。\nTK-1660でも CN10のコネクタ用途を変更する場合は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                DoWriteRealAll(false, true, "", "");
            }
            catch
            {
            }
        }

        private void toolStripBtnWri1_Click(object sender, EventArgs e)
        {
            try
            {
                if (!ChkWriBefore())
                {
                    return;
                }
                if (MessageBox.Show("この操作では、設定を本体に送った後、本体の設定保存を行います。\nこの設定を本体に書き込みますか？\n\n\n(※ご注意事項)\n設定の中で、設定保存コマンド（AT&W）が指定されていても無視されます。\nこの操作では、最後に自動的にAT&Wコマンドを送ります。\nTK-7590の場合は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。\nTK-1660でも CN10のコネクタ用途を変更する場合は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                DoWriteRealAll(true, true, "", "");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Text without "[" is returned unchanged with true. Otherwise the whole text goes to
        /// FormAsk.ShowMiniForm. A null or empty result counts as cancel and returns false; the
        /// literal "ERR" is its error signal and returns false after a message. Any other result
        /// replaces the command text. The help in label2_Click gives the syntax: AT&amp;Z0=[prompt]
        /// with the input 1234 becomes AT&amp;Z0=1234.
        /// </summary>
        private bool SetAskPart(ref string sCmdTxt)
        {
            bool bRet = false;
            try
            {
                if (sCmdTxt.IndexOf("[") == -1)
                {
                    return true;
                }

                string retStr = FormAsk.ShowMiniForm(sCmdTxt);
                if (String.IsNullOrEmpty(retStr))
                {
                    return false;
                }
                if (retStr == "ERR")
                {
                    MessageBox.Show("エラーが発生しました。\n正常に入力値を取得できませんでした。", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                sCmdTxt = retStr;
                return true;
            }
            catch
            {
            }
            return bRet;
        }

        /// <summary>
        /// Appends the current sample to the send list. GetSmplSaveData must succeed first. Bracket
        /// prompts are then resolved through SetAskPart, so the list stores the filled-in command
        /// and a cancelled prompt adds nothing. Title and device text form the row, and the command
        /// goes at the same index in selectedSampleCommands.
        /// </summary>
        private void toolStripBtnW_Click(object sender, EventArgs e)
        {
            try
            {
                string sNm = "", sTxt = "";
                if (!GetSmplSaveData(ref sNm, ref sTxt))
                {
                    return;
                }
                string sCmds;
                sCmds = tbSampleCmds.Text;
                if (!SetAskPart(ref sCmds))
                {
                    return;
                }
                NormalSmplSel();
                string[] aWk = new string[2];
                aWk[0] = tbSampleTtl.Text;
                aWk[1] = tbSampleKiki.Text;
                listViewSmplSel.Items.Add(new ListViewItem(aWk));
                selectedSampleCommands.Add(sCmds);
                try
                {
                    listViewSmplSel.Items[listViewSmplSel.Items.Count - 1].Selected = true;
                    listViewSmplSel.Items[listViewSmplSel.Items.Count - 1].Focused = true;
                    listViewSmplSel.Focus();
                }
                catch
                {
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("「送る設定」の操作でエラーが発生しました。\n「送る設定」は全クリアされます。\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Deletes the first selected row and the command at the same index, keeping the pairing;
        /// NormalSmplSel first removes any highlight.
        /// </summary>
        private void toolStripBtnDelRow_Click(object sender, EventArgs e)
        {
            try
            {
                NormalSmplSel();

                if (listViewSmplSel.SelectedIndices.Count > 0)
                {
                    int nIdx = listViewSmplSel.SelectedIndices[0];
                    listViewSmplSel.Items[nIdx].Remove();
                    selectedSampleCommands.RemoveAt(nIdx);
                }
                else
                {
                    MessageBox.Show("行が選択されていません。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("「送る設定」の操作でエラーが発生しました。\n「送る設定」は全クリアされます。\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Moves the selected row up one place. The row is cloned, removed and reinserted at
        /// nIdx-1, and its command is moved the same way. Example: rows A,B,C with B (index 1)
        /// selected: removing B gives A,C, inserting the copy at 0 gives B,A,C, and index 0 is
        /// selected. Row 0 stays where it is. On an error the whole list is cleared, because a
        /// half-finished move could leave rows and commands out of step.
        /// </summary>
        private void toolStripBtnUpRow_Click(object sender, EventArgs e)
        {
            try
            {
                NormalSmplSel();

                if (listViewSmplSel.SelectedIndices.Count > 0)
                {
                    int nIdx = listViewSmplSel.SelectedIndices[0];
                    if (nIdx == 0)
                    {
                        return;
                    }
                    ListViewItem lViewItem = (ListViewItem)listViewSmplSel.Items[nIdx].Clone();
                    listViewSmplSel.Items[nIdx].Remove();
                    listViewSmplSel.Items.Insert(nIdx - 1, lViewItem);
                    string sCmds = selectedSampleCommands[nIdx].ToString();
                    selectedSampleCommands.RemoveAt(nIdx);
                    selectedSampleCommands.Insert(nIdx - 1, sCmds);
                    listViewSmplSel.Items[nIdx - 1].Selected = true;
                }
                else
                {
                    MessageBox.Show("行が選択されていません。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("「送る設定」の操作でエラーが発生しました。\n「送る設定」は全クリアされます。\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ClearSmplSel();
            }
        }

        /// <summary>
        /// Moves the selected row down one place by inserting a copy two places ahead first and
        /// then removing the original. Example: A,B,C with A (index 0) selected: inserting at 2
        /// gives A,B,A,C, removing index 0 gives B,A,C, and index 1 is selected. When the row is
        /// second to last, the copy is appended instead: B (index 1) gives A,B,C,B and then A,C,B.
        /// The last row stays where it is.
        /// </summary>
        private void toolStripBtnDownRow_Click(object sender, EventArgs e)
        {
            try
            {
                NormalSmplSel();

                if (listViewSmplSel.SelectedIndices.Count > 0)
                {
                    int nIdx = listViewSmplSel.SelectedIndices[0];
                    if (nIdx == listViewSmplSel.Items.Count - 1)
                    {
                        return;
                    }
                    ListViewItem lViewItem = (ListViewItem)listViewSmplSel.Items[nIdx].Clone();
                    string sCmds = selectedSampleCommands[nIdx].ToString();
                    if (nIdx + 1 == listViewSmplSel.Items.Count - 1)
                    {
                        listViewSmplSel.Items.Add(lViewItem);
                        selectedSampleCommands.Add(sCmds);
                    }
                    else
                    {
                        listViewSmplSel.Items.Insert(nIdx + 2, lViewItem);
                        selectedSampleCommands.Insert(nIdx + 2, sCmds);
                    }
                    listViewSmplSel.Items[nIdx].Remove();
                    selectedSampleCommands.RemoveAt(nIdx);
                    listViewSmplSel.Items[nIdx + 1].Selected = true;
                }
                else
                {
                    MessageBox.Show("行が選択されていません。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("「送る設定」の操作でエラーが発生しました。\n「送る設定」は全クリアされます。\n\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ClearSmplSel();
            }
        }

        private void toolStripBtnClrRow_Click(object sender, EventArgs e)
        {
            try
            {
                ClearSmplSel();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Empties the rows and the stored commands together; the clear button, the load handler
        /// and the move handlers' error paths use it.
        /// </summary>
        private void ClearSmplSel()
        {
            try
            {
                listViewSmplSel.Items.Clear();
                selectedSampleCommands.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Paints the rows at the given indexes yellow and sets pb_bAlertSmplSel, so NormalSmplSel
        /// knows there is a highlight to remove.
        /// </summary>
        private void AlertSmplSel(int[] idxAry)
        {
            try
            {
                foreach (int i in idxAry)
                {
                    listViewSmplSel.Items[i].BackColor = Color.Yellow;
                }
                pb_bAlertSmplSel = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Does nothing unless pb_bAlertSmplSel is set; otherwise it repaints every row white and
        /// clears the flag. The add, delete, move and write paths call it before changing the list.
        /// </summary>
        private void NormalSmplSel()
        {
            try
            {
                if (!pb_bAlertSmplSel)
                {
                    return;
                }
                foreach (ListViewItem i in listViewSmplSel.Items)
                {
                    i.BackColor = Color.White;
                }
                pb_bAlertSmplSel = false;
            }
            catch
            {
            }
        }

        /// <summary>
        /// F2 opens the same view as a double-click; that handler does not use its arguments, so
        /// nulls are passed.
        /// </summary>
        private void listViewSmplSel_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.F2)
                {
                    listViewSmplSel_DoubleClick(null, null);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows in Form4 the command stored for the first selected row, found through the index
        /// pairing with selectedSampleCommands.
        /// </summary>
        private void listViewSmplSel_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (listViewSmplSel.SelectedIndices.Count > 0)
                {
                    Form4.ShowMiniForm(selectedSampleCommands[listViewSmplSel.SelectedIndices[0]].ToString());
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each manual and guide menu item passes a fixed web address to Process.Start, which hands
        /// it to the shell to open; a failure such as no registered handler is swallowed.
        /// </summary>
        private void manu2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.devicemaker.example/manual/TK-1660.pdf");
            }
            catch
            {
            }
        }

        private void Manu1toolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.devicemaker.example/manual/TK-1660ref.pdf");
            }
            catch
            {
            }
        }

        private void manu3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.devicemaker.example/manual/TK-7590.pdf");
            }
            catch
            {
            }
        }

        private void manu5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.devicemaker.example/manual/TK-7590G.pdf");
            }
            catch
            {
            }
        }

        private void manu4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.devicemaker.example/manual/TK-7590ref.pdf");
            }
            catch
            {
            }
        }

        private void onhelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start("http://www.devicemaker.example/Guide_1660Set/index.html");
            }
            catch
            {
            }
        }

        /// <summary>
        /// Shows fixed help text on the bracket prompt syntax that SetAskPart handles.
        /// </summary>
        private void label2_Click(object sender, EventArgs e)
        {
            try
            {
                MessageBox.Show("コマンド欄で、「値の対話入力」を指定する為には、“[”と“]” で囲みます。\n例えば\nAT&Z0=[あなたの電話番号]\nと記述しておけば、「あなたの電話番号 を指定してください。」という文言と入力欄が表示され、ユーザーが任意の値を指定することができます。\n仮に 1234 と入力されたとすると、 [あなたの電話番号] の部分と置き換わって、コマンドは\nAT&Z0=1234\nとなります。", Text, MessageBoxButtons.OK);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checks that a sound file path is entered, that the voice number is between 0 and 99 and
        /// that the user confirms. It then calls LoadHisWav on the path and passes the number, the
        /// path and the play-afterwards check box to DoWriteOrClrVoice.
        /// </summary>
        private void btnRecWav_Click(object sender, EventArgs e)
        {
            try
            {
                string fPath = tbSelWav.Text;
                if (String.IsNullOrWhiteSpace(fPath))
                {
                    MessageBox.Show(@"音声ファイルが指定されていません。", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // NumericUpDown.Value is a decimal; a value outside the short range makes this
                // cast throw, and the empty catch below swallows that with no message.
                short nNo = (short)numboxRecWav.Value;
                if (nNo < 0 || nNo > 99)
                {
                    MessageBox.Show("音声No. は 0 から 99 の間で指定してください。", Text, MessageBoxButtons.OK);
                    return;
                }
                if (MessageBox.Show("音声No." + nNo.ToString() + " に音声データを保存しますか？\n\n\n(※ご注意事項)\n音声データは送信完了時に自動的に保存されます。\n実行時に「VOICE TABLE MISS MATCH」の応答が出る場合は、一度「全音声データの消去」を行って下さい。\nTK-7590の場合は、ディップスイッチの No.3 と No.4 をオンにしておく必要があります。", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                LoadHisWav(fPath);
                DoWriteOrClrVoice(1, nNo, fPath, cbPlayAfout.Checked);
            }
            catch
            {
            }
        }
    }
}
