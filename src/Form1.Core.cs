/*
 * Sets up the main window and handles choosing, editing, saving and deleting setting samples. At
 * load it creates the sample, wizard and personal folders, fills the trees, restores the COM port
 * and voice-download defaults from the registry, and opens panel mode 0. Tree selections pass
 * through SelectSmplNode, which asks before throwing away unsaved edits. Personal settings are
 * saved as Shift_JIS text files, after which their tree is rebuilt and the saved node reselected.
 * Helper methods read files as bytes, parse WAV chunks and write Intel Hex text. Under Mono, a
 * background thread polls the serial port, and a shared generation counter retires older polling
 * threads.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Set1660
{
    public partial class Form1 : Form
    {
        #region 定数
        private readonly string DleString = "\x10";          //DLE
        private readonly string EtxString = "\x03";          //ETX
        private readonly string APPMSG_DLE_EXHG = "<DLE>";   //ログ表示用のDLE
        private readonly string APPMSG_ETX_EXHG = "<ETX>";   //ログ表示用のETX
        private const string APPMSG_BGN_TAG = "<< ";
        private const string APPMSG_END_TAG = " >>";

        //送る設定の保存用XMLタグ
        private const string CMDS_SETS_TAG_ROOT = "<16607590SendSet>";
        private const string CMDS_SETS_TAG_SET = "<SendSet>";
        private const string CMDS_SETS_TAG_SET_E = "</SendSet>";
        private const string CMDS_SETS_TAG_NM = "<Name>";
        private const string CMDS_SETS_TAG_NM_E = "</Name>";
        private const string CMDS_SETS_TAG_KK = "<Kiki>";
        private const string CMDS_SETS_TAG_KK_E = "</Kiki>";
        private const string CMDS_SETS_TAG_CMD = "<Cmds>";
        private const string CMDS_SETS_TAG_CMD_E = "</Cmds>";

        //更新データ一覧のタグ
        private const string HTTP_TAG_CHK = "#SET1660_LIST";
        private const string HTTP_TAG_SAMPLE_PATH = "SMPL:";
        private const string HTTP_TAG_WIZARD_PATH = "WIZD:";
        private const string HTTP_TAG_FILE_DT = "?DT=";
        private const string HTTP_TAG_MAX_DT = "MAXDT=";
        private const int N_DT_LEN = 14;                     //yyyyMMddHHmmss
        #endregion

        #region 変数
        /// <summary>
        /// While this is true, the save, overwrite and delete buttons only beep and do nothing
        /// else.
        /// </summary>
        private bool pb_bExec = false;              //処理実行中
        private bool pb_bStopReq = false;           //停止要求
        private bool pb_bTermMode = false;          //コマンドモード
        private byte pb_btTermView = 0;             //0:テキスト表示、1:バイナリ表示、2:バイナリ表示+ログファイル
        private string pb_binLogFile = "";          //バイナリ受信ログファイル
        private bool pb_bHidden = false;            //受信データを表示しない
        private bool pb_bUsb = false;
        private bool pb_bCustomFirm = false;
        private byte pb_FirmID1 = 0;
        private byte pb_FirmID2 = 0;
        private string pb_sMiniOkKikiNm = "";
        private string DeviceName = "";
        private string DeviceVersion = "";
        private string pb_sWaitString = "";         //待っている応答
        private byte pb_btMatchType = AppOrg.MATCH_NML; //一致方法
        private int pb_nOverResults = 0;            //待ちを終える応答コード
        private short pb_nWaitNum = -1;
        private string pb_sNum = "";
        private bool pb_bHexWait = false;
        private bool waitingDtmf28 = false;
        private string dtmf28Value = "";
        private bool pb_bKeepStr = false;
        private string pb_sKeep = "";
        private bool pb_bWaitKikiNm = false;
        private bool pb_bWaitKikiVer = false;
        private int pb_nWaitVoice = 0;              //1:音声受信待ち、2:受信中、3:受信完了
        private string pb_Voicefile = "";
        private bool pb_bNoRec = false;
        private bool pb_bNoRcvTimeoutMsg = false;
        private byte pb_RecStartChk = 0;            //1:消去開始確認、2:録音開始確認
        private bool pb_bRecStartOk = false;
        private bool pb_OnRecStartChk_RcvOk = false;
        private bool pb_SerialBinStop = false;
        private bool pb_bFirmUpAfter = false;
        private string pb_sErrDatail = "";
        private bool pb_bAlertSmplSel = false;
        private ArrayList selectedSampleCommands = new ArrayList();
        private ArrayList pb_alWzdPages = new ArrayList();
        private int pb_nCurrPageIdx = 0;
        private int pb_nSkipTo = 0;
        private int pb_nWzdMoveCnt = 0;
        private string pv_sSamplePath = "";
        private string pv_sWizardPath = "";
        private string pv_sMyPath = "";
        private bool pv_bShacho = false;
        private string pv_sSamplePathForShacho = "";
        private string pv_curDelMySmpl = "";
        /// <summary>
        /// ReadFileBin returns this shared empty array on every failure. Callers get a non-null
        /// result, so they must check nStatus to tell a missing file from an empty one.
        /// </summary>
        private byte[] zeroBytes = new byte[0];
        /// <summary>
        /// Each StartMonoReceive call increments this counter. A polling thread stops once the
        /// counter differs from the value it captured, so starting a new thread retires the old
        /// one. It is volatile so the background thread sees the increment made on the UI thread.
        /// </summary>
        private volatile int pv_nMonoRcvGen = 0;       //Mono用受信スレッドの世代

        private delegate void AddRecievedDataDelegate(string data);
        private delegate void AddTermRcvDataDelegate(string data);
        #endregion

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The steps are ordered: paths are set first, the folders are created next, and only then
        /// are the lists loaded from them. pv_bShacho is true only when the Sample_MM_I47 folder
        /// exists beside the executable. Any exception jumps to the message box and skips every
        /// remaining step, including ModeChange(0).
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                pv_sSamplePath = Application.StartupPath + "\\Sample";
                pv_sWizardPath = Application.StartupPath + "\\Wizard";
                pv_sSamplePathForShacho = Application.StartupPath + "\\Sample_MM_I47";
                pv_bShacho = Directory.Exists(pv_sSamplePathForShacho);
                pv_sMyPath = AppOrg.GetMyPath();
                Directory.CreateDirectory(pv_sSamplePath);
                Directory.CreateDirectory(pv_sWizardPath);
                Directory.CreateDirectory(pv_sMyPath);

                LoadSampleList();
                LoadMySampleList();
                LoadWizardList();
                ClearSample();
                ClearWizard();

                RefreshComListAndSel(AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_COMPORT));
                LoadHisWav("");

                //音声ダウンロードの既定値
                int n;
                // TryParse keeps the designer default when the registry value is missing or not a
                // number.
                if (int.TryParse(AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_VOIDL_DEF1), out n)) numboxVoiToWav.Value = n;
                if (int.TryParse(AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_VOIDL_DEF2), out n)) numboxVoiToWav2.Value = n;
                // A missing or non-numeric stored type falls back to index 0, which is the first
                // entry, WAV.
                cbFileType.SelectedIndex = int.TryParse(AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_VOI_TYPE), out n) ? n : 0;
                cbSmplBit.SelectedIndex = 0;
                // The box is checked only when the stored string is exactly "1".
                ckVoiFolder.Checked = AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_VOIDIR_USE) == "1";
                chgAboutVoiFileLbl();

                ModeChange(0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 画面モードの切替（0:設定例、1:ウィザード、2:音声、3:コマンド）
        /// </summary>
        private void ModeChange(int nMode)
        {
            try
            {
                // Exactly one of the four main panels is shown for modes 0 to 3, and any other
                // value hides all of them. The left tree column is shown only for modes 0 and 1,
                // together with the matching sample or wizard sub-panel.
                panelSmpl.Visible = (nMode == 0);
                panelWzd.Visible = (nMode == 1);
                panelVoice.Visible = (nMode == 2);
                panelTerm.Visible = (nMode == 3);
                panelLSmpl.Visible = (nMode == 0);
                panelLWzd.Visible = (nMode == 1);
                panelL.Visible = (nMode <= 1);
                toolStripBtnGoSample.Checked = (nMode == 0);
                toolStripBtnGoWzd.Checked = (nMode == 1);
                toolStripBtnGoVoice.Checked = (nMode == 2);
                toolStripBtnGoTerm.Checked = (nMode == 3);
                // Records whether command mode is active, and in that mode moves the keyboard
                // focus to the terminal box.
                pb_bTermMode = (nMode == 3);
                if (pb_bTermMode)
                {
                    richTbTerm.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 直前に開いたファイルのフォルダ（1:ファイル、2:WAV、3:ファーム、4:コマンドモードのファイル）
        /// </summary>
        private string GetLastDir(int nType)
        {
            string sDir = "";
            try
            {
                // Entry 0 is a blank placeholder so that nType values 1 to 4 index their registry
                // names directly. For example, nType 2 reads the last WAV path, and a stored path
                // "C:\a\b.wav" gives "C:\a". An out-of-range nType, or any other failure, ends in
                // the empty catch and returns "".
                string[] sRegVal = { "", AppOrg.ST_REGVAL_LAST_OPN_FILE, AppOrg.ST_REGVAL_LAST_OPN_WAV, AppOrg.ST_REGVAL_LAST_OPN_FIRM, AppOrg.ST_REGVAL_LAST_OPN_TERM };
                string sPath = AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, sRegVal[nType]);
                if (!string.IsNullOrEmpty(sPath))
                {
                    sDir = Path.GetDirectoryName(sPath);
                }
            }
            catch
            {
            }
            return sDir;
        }

        /// <summary>
        /// ファイルをバイナリで読み込む（nStatus 1:正常、0:ファイルなし、-1:読込エラー）
        /// </summary>
        private byte[] ReadFileBin(string sPath, ref short nStatus)
        {
            // nStatus stays 0 for a missing file. It becomes 1 only after the whole file has been
            // read, and -1 if the read throws.
            nStatus = 0;
            try
            {
                if (!File.Exists(sPath))
                {
                    return zeroBytes;
                }
                byte[] btData = File.ReadAllBytes(sPath);
                nStatus = 1;
                return btData;
            }
            catch
            {
                nStatus = -1;
            }
            return zeroBytes;
        }

        /// <summary>
        /// WAVファイルのヘッダを読み込む（nRtn 1:正常、0:ファイルなし、-1:WAVファイルではない）
        /// </summary>
        private WaveHeaderObj ReadWaveHeader(string sPath, ref short nRtn)
        {
            // nRtn stays 0 for a missing file and changes to -1 once the file exists. It becomes 1
            // only if both the "fmt " and "data" chunks were found and bytePerSec is positive. A
            // header that is not RIFF/WAVE leaves -1.
            WaveHeaderObj obj = new WaveHeaderObj();
            nRtn = 0;
            try
            {
                if (!File.Exists(sPath))
                {
                    return obj;
                }
                nRtn = -1;
                using (BinaryReader br = new BinaryReader(File.OpenRead(sPath)))
                {
                    obj.riffHeader = Encoding.ASCII.GetString(br.ReadBytes(4));
                    obj.fileSize = br.ReadInt32();
                    obj.waveHeader = Encoding.ASCII.GetString(br.ReadBytes(4));
                    if (obj.riffHeader != "RIFF" || obj.waveHeader != "WAVE")
                    {
                        return obj;
                    }
                    //チャンクを順に読み、fmt と data を取得
                    while (br.BaseStream.Position + 8 <= br.BaseStream.Length)
                    {
                        string sChunk = Encoding.ASCII.GetString(br.ReadBytes(4));
                        int nSize = br.ReadInt32();
                        if (sChunk == "fmt ")
                        {
                            obj.fmtChank = sChunk;
                            obj.fmtChankSize = nSize;
                            obj.formatID = br.ReadInt16();
                            obj.channel = br.ReadInt16();
                            obj.sampleRate = br.ReadInt32();
                            obj.bytePerSec = br.ReadInt32();
                            obj.blockSize = br.ReadInt16();
                            obj.bitPerSample = br.ReadInt16();
                            // The fields just read take 16 bytes, so only the rest of the fmt body
                            // is skipped. For example, nSize 18 skips 2 bytes and nSize 16 skips
                            // none.
                            br.BaseStream.Seek(nSize - 16 + (nSize & 1), SeekOrigin.Current);
                        }
                        else if (sChunk == "data")
                        {
                            obj.dataChank = sChunk;
                            obj.dataChankSize = nSize;
                            // Reading stops at the data chunk header, so any chunk placed after
                            // it, including a late "fmt ", is never seen.
                            break;
                        }
                        else
                        {
                            br.BaseStream.Seek(nSize + (nSize & 1), SeekOrigin.Current);
                        }
                    }
                }
                if (obj.fmtChank == "fmt " && obj.dataChank == "data" && obj.bytePerSec > 0)
                {
                    // The multiplication is done in long so it cannot overflow. For example,
                    // 1,000,000 data bytes at 16,000 bytes/s gives 1,000,000 × 1000 / 16,000 =
                    // 62,500 ms.
                    obj.PlayTimeMs = (int)((long)obj.dataChankSize * 1000 / obj.bytePerSec);
                    nRtn = 1;
                }
            }
            catch
            {
                // A truncated file makes BinaryReader throw, and that ends here as -1.
                nRtn = -1;
            }
            return obj;
        }

        /// <summary>
        /// WAVファイルのフォーマットが指定通りかチェック
        /// </summary>
        private bool ChkWaveHeader(WaveHeaderObj obj, short nChannel, short nFormatID, int nSampleRate, short nBitPerSample)
        {
            // Only channel count, format ID, sample rate and bit depth must match exactly. Block
            // size and byte rate are not compared.
            return obj.channel == nChannel && obj.formatID == nFormatID && obj.sampleRate == nSampleRate && obj.bitPerSample == nBitPerSample;
        }

        /// <summary>
        /// Intel Hex形式データをファイルに保存
        /// </summary>
        private void SaveHexFile(string sHexText)
        {
            try
            {
                // The dialog opens in the folder of the last file of type 1 if there is one, and
                // otherwise in the Personal folder.
                SaveFileDialog sfd = new SaveFileDialog();
                string sLastDir = GetLastDir(1);
                if (!string.IsNullOrEmpty(sLastDir))
                {
                    sfd.InitialDirectory = sLastDir;
                }
                else
                {
                    sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                sfd.Filter = "Intel Hex形式 ファイル (*hex)|*.hex";
                if (sfd.ShowDialog(this) == DialogResult.OK && sfd.FileName.Length > 0)
                {
                    // The file is written as UTF-8. Its full path is stored so that GetLastDir(1)
                    // offers the same folder next time.
                    File.WriteAllText(sfd.FileName, sHexText, Encoding.UTF8);
                    AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_LAST_OPN_FILE, sfd.FileName);
                }
                sfd.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// COMポート一覧を更新し、指定ポートを選択（見つからなければfalse）
        /// </summary>
        private bool RefreshComListAndSel(string sPort)
        {
            bool bRtn = false;
            try
            {
                // The list is rebuilt from GetComPortAry. IndexOf needs an exact string match, so
                // a port that is not found leaves nothing selected and returns false.
                toolStripComboComPort.Items.Clear();
                toolStripComboComPort.Items.AddRange(GetComPortAry());
                int nIdx = toolStripComboComPort.Items.IndexOf(sPort);
                if (nIdx >= 0)
                {
                    toolStripComboComPort.SelectedIndex = nIdx;
                    bRtn = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRtn;
        }

        /// <summary>
        /// Monoでは DataReceived が発生しないため、ポートが開いている間は受信処理を自前で呼ぶ
        /// </summary>
        private void StartMonoReceive()
        {
            // The type "Mono.Runtime" exists only under Mono. On .NET the method returns at once,
            // and reception relies on the DataReceived handler wired in the designer.
            if (Type.GetType("Mono.Runtime") == null)
            {
                return;
            }
            SerialPort sp = serialPort1;
            // The port and the new generation number are captured so that this thread keeps
            // comparing against its own generation.
            int nGen = ++pv_nMonoRcvGen;
            Thread th = new Thread(() =>
            {
                try
                {
                    while (sp.IsOpen && nGen == pv_nMonoRcvGen)
                    {
                        // The handler is called on this background thread with null event args,
                        // and the thread sleeps 10 ms whenever nothing is waiting. Any exception
                        // ends the loop silently.
                        if (sp.BytesToRead > 0) serialPort1_DataReceived(sp, null);
                        else Thread.Sleep(10);
                    }
                }
                catch
                {
                }
            });
            // Marked as a background thread so it cannot keep the process alive after the form
            // closes.
            th.IsBackground = true;
            th.Start();
        }

        #region 設定例の編集状態
        /// <summary>
        /// showSmplModified appends this mark only when the bar text does not already end with it.
        /// initSmplModified removes it with Replace.
        /// </summary>
        private const string SMPL_MODIFIED_MARK = "（変更あり）";

        private void chgSmplBarTxt(string sText)
        {
            lblSmplBar.Text = sText;
        }

        private bool isSmplModified()
        {
            // The Modified flags are set by user edits and cleared only by initSmplModified, so
            // after a save this returns false.
            return tbSampleTtl.Modified || tbSampleKiki.Modified || tbSampleNotes.Modified || tbSampleCmds.Modified;
        }

        private void initSmplModified()
        {
            tbSampleTtl.Modified = false;
            tbSampleKiki.Modified = false;
            tbSampleNotes.Modified = false;
            tbSampleCmds.Modified = false;
            lblSmplBar.Text = lblSmplBar.Text.Replace(SMPL_MODIFIED_MARK, "");
        }

        private void showSmplModified()
        {
            if (!lblSmplBar.Text.EndsWith(SMPL_MODIFIED_MARK))
            {
                lblSmplBar.Text += SMPL_MODIFIED_MARK;
            }
        }

        /// <summary>
        /// 編集中の設定を破棄してよいか確認（続行してよければtrue）
        /// </summary>
        private bool chkSmplModified()
        {
            if (!isSmplModified())
            {
                return true;
            }
            return MessageBox.Show("編集中の設定は保存されていません。\n編集内容を破棄してよろしいですか？", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// 入力中のウィザードを破棄してよいか確認（続行してよければtrue）
        /// </summary>
        private bool chkWzdModified()
        {
            // A move count of zero or less means no wizard input is at risk, so switching goes
            // ahead without asking.
            if (pb_nWzdMoveCnt <= 0)
            {
                return true;
            }
            return MessageBox.Show("ウィザードの入力内容は破棄されます。\nよろしいですか？", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
        #endregion

        #region 設定例・マイ設定・ウィザードの選択と保存
        private void treeViewSample_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // When the alternate sample folder exists, maker samples are read from it instead. The
            // other tree is passed in so that its selection can be cleared.
            SelectSmplNode(e.Node, pv_bShacho ? pv_sSamplePathForShacho : pv_sSamplePath, false, treeViewMy);
        }

        private void treeViewMy_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectSmplNode(e.Node, pv_sMyPath, true, treeViewSample);
        }

        /// <summary>
        /// ツリーで選択された設定を表示（フォルダは何もしない）
        /// </summary>
        private void SelectSmplNode(TreeNode node, string sRoot, bool bMy, TreeView tvOther)
        {
            try
            {
                // FullPath joins node texts with the tree's separator, so node "A\B" maps to
                // root\A\B.txt. Folder nodes have no matching .txt file, so they return here
                // without any prompt.
                string sFile = sRoot + "\\" + node.FullPath + ".txt";
                if (!File.Exists(sFile))
                {
                    return;
                }
                if (!chkSmplModified())
                {
                    // If the user keeps the edits, the selection in this tree is removed and the
                    // edited sample stays on screen.
                    node.TreeView.SelectedNode = null;
                    return;
                }
                // Clearing the other tree's selection means only one tree ever shows the displayed
                // sample as selected.
                tvOther.SelectedNode = null;
                ShowSample(sFile, bMy);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void treeViewWz_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                string sFile = pv_sWizardPath + "\\" + e.Node.FullPath + ".txt";
                // The discard question is asked only when a real wizard file was clicked.
                if (File.Exists(sFile) && chkWzdModified())
                {
                    ShowWizard(sFile);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnEditSmpl_Click(object sender, EventArgs e)
        {
            try
            {
                // The argument toggles the lock: a read-only title box passes false, and an
                // editable one passes true.
                SetSampleLock(!tbSampleTtl.ReadOnly, 255, 255);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 表示中の設定をマイ設定として新規保存
        /// </summary>
        private void toolStripBtnSaveSmpl_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                string sNm = "", sTxt = "";
                // GetSmplSaveData supplies the name and file text, and returns false to abort the
                // save.
                if (!GetSmplSaveData(ref sNm, ref sTxt))
                {
                    return;
                }
                // A name that contains '\' puts the file in a subfolder, which SaveMySmpl creates.
                string sFile = pv_sMyPath + "\\" + sNm + ".txt";
                // The user is asked only when the file already exists. Any answer other than Yes
                // leaves the file untouched.
                if (File.Exists(sFile) && MessageBox.Show("同じ名前のマイ設定「" + sNm + "」が既にあります。\n上書きしますか？", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                SaveMySmpl(sFile, sTxt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 表示中のマイ設定を上書き保存
        /// </summary>
        private void toolStripBtnReSaveSmpl_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                string sNm = "", sTxt = "";
                // Overwriting needs a personal setting to be shown. The returned name is ignored
                // and the file keeps its current path.
                if (string.IsNullOrEmpty(pv_curDelMySmpl) || !GetSmplSaveData(ref sNm, ref sTxt))
                {
                    return;
                }
                if (MessageBox.Show("マイ設定「" + Path.GetFileNameWithoutExtension(pv_curDelMySmpl) + "」に上書き保存しますか？", Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                SaveMySmpl(pv_curDelMySmpl, sTxt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// マイ設定を保存し、マイ設定のツリーを読み直して保存した設定を表示
        /// </summary>
        private void SaveMySmpl(string sFile, string sTxt)
        {
            // The folder is created first so that names with subfolders can be written. The
            // modified flags are cleared before the tree is reloaded and the sample shown, so no
            // discard prompt appears.
            Directory.CreateDirectory(Path.GetDirectoryName(sFile));
            File.WriteAllText(sFile, sTxt, Encoding.GetEncoding("shift_jis"));
            initSmplModified();
            LoadMySampleList();
            treeViewSample.SelectedNode = null;
            ShowSample(sFile, true);
            //保存した設定をマイ設定のツリーで選択
            TreeNodeCollection tnc = treeViewMy.Nodes;
            TreeNode tnSel = null;
            // Removes the personal folder path plus "\" from the front and ".txt" (4 chars) from
            // the end. For example, with pv_sMyPath "C:\M" and sFile "C:\M\A\B.txt", Substring(5,
            // 3) gives "A\B", which splits into A and B.
            foreach (string sPart in sFile.Substring(pv_sMyPath.Length + 1, sFile.Length - pv_sMyPath.Length - 5).Split('\\'))
            {
                tnSel = null;
                foreach (TreeNode tn in tnc)
                {
                    // Each level is matched by node text, and if texts repeat, the last match
                    // wins.
                    if (tn.Text == sPart) tnSel = tn;
                }
                // If a level has no match, tnSel is null, so the tree ends up with no selection.
                if (tnSel == null) break;
                tnc = tnSel.Nodes;
            }
            // Setting SelectedNode raises AfterSelect, so SelectSmplNode shows the file again.
            // Because the flags were reset, no prompt appears.
            treeViewMy.SelectedNode = tnSel;
        }

        /// <summary>
        /// 表示中のマイ設定を削除
        /// </summary>
        private void toolStripBtnDelSmpl_Click(object sender, EventArgs e)
        {
            try
            {
                if (pb_bExec)
                {
                    SystemSounds.Beep.Play();
                    return;
                }
                if (string.IsNullOrEmpty(pv_curDelMySmpl))
                {
                    return;
                }
                if (MessageBox.Show("マイ設定「" + Path.GetFileNameWithoutExtension(pv_curDelMySmpl) + "」を削除しますか？", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // Once the user confirms, the file is deleted and the tree rebuilt. The display is
                // then cleared and editing locked.
                File.Delete(pv_curDelMySmpl);
                LoadMySampleList();
                ClearSample();
                SetSampleLock(true, 255, 255);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion
    }
}
