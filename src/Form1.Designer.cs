namespace Set1660
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exchgHexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exptHexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imptHexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.xchgWavToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.upFirmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comOToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.opToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Manu1toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manu2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manu3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manu4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manu5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.onhelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.verToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnGoSample = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnGoWzd = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnGoVoice = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnGoTerm = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripComboComPort = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripBtnReCompt = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLblCurrConn = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLblLastKiki = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLblLastVer = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLbl1770Usb = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLblChkNew = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLblUpNew = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLblHttpErr = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripLog = new System.Windows.Forms.ToolStrip();
            this.toolStripTBSendTxt = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripBtnSendTxt = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnClear = new System.Windows.Forms.ToolStripButton();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.toolStripInfoDisp = new System.Windows.Forms.ToolStrip();
            this.toolStripLblInfoDisp = new System.Windows.Forms.ToolStripLabel();
            this.panelL = new System.Windows.Forms.Panel();
            this.panelLSmpl = new System.Windows.Forms.Panel();
            this.splitContainerL = new System.Windows.Forms.SplitContainer();
            this.treeViewSample = new System.Windows.Forms.TreeView();
            this.lblLSample = new System.Windows.Forms.Label();
            this.treeViewMy = new System.Windows.Forms.TreeView();
            this.lblLMy = new System.Windows.Forms.Label();
            this.panelLWzd = new System.Windows.Forms.Panel();
            this.treeViewWz = new System.Windows.Forms.TreeView();
            this.lblLWzd = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelSmpl = new System.Windows.Forms.Panel();
            this.panelSmplEdit = new System.Windows.Forms.Panel();
            this.lblToMaker = new System.Windows.Forms.Label();
            this.lblNChgHelp = new System.Windows.Forms.Label();
            this.tbSampleCmds = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblSmplCmds = new System.Windows.Forms.Label();
            this.tbSampleNotes = new System.Windows.Forms.TextBox();
            this.lblSmplNotes = new System.Windows.Forms.Label();
            this.lblEditing = new System.Windows.Forms.Label();
            this.btnEditSmpl = new System.Windows.Forms.Button();
            this.tbSampleKiki = new System.Windows.Forms.TextBox();
            this.lblSmplKiki = new System.Windows.Forms.Label();
            this.tbSampleTtl = new System.Windows.Forms.TextBox();
            this.lblSmplTtl = new System.Windows.Forms.Label();
            this.toolStripSmpl = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnSaveSmpl = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnReSaveSmpl = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnDelSmpl = new System.Windows.Forms.ToolStripButton();
            this.lblSmplBar = new System.Windows.Forms.Label();
            this.panelSmplSel = new System.Windows.Forms.Panel();
            this.listViewSmplSel = new System.Windows.Forms.ListView();
            this.columnHeader1 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader2 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.toolStripSmplSel = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnDelRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnUpRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnDownRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnClrRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnSaveSets = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnLoadSets = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnWri0 = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnWri1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSmplW = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripBtnW = new System.Windows.Forms.ToolStripButton();
            this.panelWzd = new System.Windows.Forms.Panel();
            this.panelWzdInpBase = new System.Windows.Forms.Panel();
            this.panelWzdInp = new System.Windows.Forms.Panel();
            this.panelWzdBtn = new System.Windows.Forms.Panel();
            this.panelGaiyoBase = new System.Windows.Forms.Panel();
            this.notesTextBox = new System.Windows.Forms.TextBox();
            this.panelWzdTop = new System.Windows.Forms.Panel();
            this.kikiTextBox = new System.Windows.Forms.TextBox();
            this.lblWzdKikiT = new System.Windows.Forms.Label();
            this.lblWzdPage = new System.Windows.Forms.Label();
            this.lblWzdPageT = new System.Windows.Forms.Label();
            this.lblWzdTitle = new System.Windows.Forms.Label();
            this.panelVoice = new System.Windows.Forms.Panel();
            this.grpVoiDl = new System.Windows.Forms.GroupBox();
            this.lblAboutVoiFile = new System.Windows.Forms.Label();
            this.lblSetVoiToDef = new System.Windows.Forms.Label();
            this.btnVoiToWav = new System.Windows.Forms.Button();
            this.ckVoiFolder = new System.Windows.Forms.CheckBox();
            this.lblVoiToHelp = new System.Windows.Forms.Label();
            this.cbSmplBit = new System.Windows.Forms.ComboBox();
            this.lblVoiDlBit = new System.Windows.Forms.Label();
            this.cbFileType = new System.Windows.Forms.ComboBox();
            this.lblVoiDlType = new System.Windows.Forms.Label();
            this.numboxVoiToWav2 = new System.Windows.Forms.NumericUpDown();
            this.lblVoiDlTo = new System.Windows.Forms.Label();
            this.numboxVoiToWav = new System.Windows.Forms.NumericUpDown();
            this.lblVoiDlNo = new System.Windows.Forms.Label();
            this.grpVoiDel = new System.Windows.Forms.GroupBox();
            this.btnDelVoi = new System.Windows.Forms.Button();
            this.lblVoiDelAll = new System.Windows.Forms.Label();
            this.numboxDelVoi = new System.Windows.Forms.NumericUpDown();
            this.lblVoiDelNo = new System.Windows.Forms.Label();
            this.grpVoiRec = new System.Windows.Forms.GroupBox();
            this.listBoxHisWav = new System.Windows.Forms.ListBox();
            this.btnShowWavExt = new System.Windows.Forms.Button();
            this.progressBarWavW = new System.Windows.Forms.ProgressBar();
            this.lblWavW = new System.Windows.Forms.Label();
            this.btnRecWav = new System.Windows.Forms.Button();
            this.cbPlayAfout = new System.Windows.Forms.CheckBox();
            this.numboxRecWav = new System.Windows.Forms.NumericUpDown();
            this.lblVoiRecNo = new System.Windows.Forms.Label();
            this.btnSelWav = new System.Windows.Forms.Button();
            this.lblShowHisWav = new System.Windows.Forms.Label();
            this.tbSelWav = new System.Windows.Forms.TextBox();
            this.lblVoiRecFile = new System.Windows.Forms.Label();
            this.panelTerm = new System.Windows.Forms.Panel();
            this.richTbTerm = new System.Windows.Forms.RichTextBox();
            this.statusStripTerm = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLblViewMd = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLblTermClr = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLblSelAll = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripTerm = new System.Windows.Forms.ToolStrip();
            this.toolStripSplitBtnTmMode = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItemTm1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTm2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTm3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtnTermIntel = new System.Windows.Forms.ToolStripButton();
            this.toolStripBtnTermFile = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripProgBarTerm = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripLblTermBar = new System.Windows.Forms.ToolStripLabel();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.toolStripLog.SuspendLayout();
            this.toolStripInfoDisp.SuspendLayout();
            this.panelL.SuspendLayout();
            this.panelLSmpl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerL)).BeginInit();
            this.splitContainerL.Panel1.SuspendLayout();
            this.splitContainerL.Panel2.SuspendLayout();
            this.splitContainerL.SuspendLayout();
            this.panelLWzd.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.panelSmpl.SuspendLayout();
            this.panelSmplEdit.SuspendLayout();
            this.toolStripSmpl.SuspendLayout();
            this.panelSmplSel.SuspendLayout();
            this.toolStripSmplSel.SuspendLayout();
            this.toolStripSmplW.SuspendLayout();
            this.panelWzd.SuspendLayout();
            this.panelWzdInpBase.SuspendLayout();
            this.panelGaiyoBase.SuspendLayout();
            this.panelWzdTop.SuspendLayout();
            this.panelVoice.SuspendLayout();
            this.grpVoiDl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numboxVoiToWav2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numboxVoiToWav)).BeginInit();
            this.grpVoiDel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numboxDelVoi)).BeginInit();
            this.grpVoiRec.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numboxRecWav)).BeginInit();
            this.panelTerm.SuspendLayout();
            this.statusStripTerm.SuspendLayout();
            this.toolStripTerm.SuspendLayout();
            this.SuspendLayout();
            // 
            // serialPort1
            // 
            this.serialPort1.ErrorReceived += new System.IO.Ports.SerialErrorReceivedEventHandler(this.serialPort1_ErrorReceived);
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.comToolStripMenuItem,
            this.toolToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exchgHexToolStripMenuItem,
            this.exptHexToolStripMenuItem,
            this.imptHexToolStripMenuItem,
            this.toolStripSeparator1,
            this.xchgWavToolStripMenuItem,
            this.upFirmToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(67, 20);
            this.fileToolStripMenuItem.Text = "ファイル(&F)";
            // 
            // exchgHexToolStripMenuItem
            // 
            this.exchgHexToolStripMenuItem.Name = "exchgHexToolStripMenuItem";
            this.exchgHexToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.exchgHexToolStripMenuItem.Text = "設定をIntel HEX形式に変換...";
            this.exchgHexToolStripMenuItem.Click += new System.EventHandler(this.exchgHexToolStripMenuItem_Click);
            // 
            // exptHexToolStripMenuItem
            // 
            this.exptHexToolStripMenuItem.Name = "exptHexToolStripMenuItem";
            this.exptHexToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.exptHexToolStripMenuItem.Text = "本体の設定をファイルに保存...";
            this.exptHexToolStripMenuItem.Click += new System.EventHandler(this.exptHexToolStripMenuItem_Click);
            // 
            // imptHexToolStripMenuItem
            // 
            this.imptHexToolStripMenuItem.Name = "imptHexToolStripMenuItem";
            this.imptHexToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.imptHexToolStripMenuItem.Text = "ファイルの設定を本体に書き込む...";
            this.imptHexToolStripMenuItem.Click += new System.EventHandler(this.imptHexToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(247, 6);
            // 
            // xchgWavToolStripMenuItem
            // 
            this.xchgWavToolStripMenuItem.Name = "xchgWavToolStripMenuItem";
            this.xchgWavToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.xchgWavToolStripMenuItem.Text = "音声ファイルの変換...";
            this.xchgWavToolStripMenuItem.Click += new System.EventHandler(this.xchgWavToolStripMenuItem_Click);
            // 
            // upFirmToolStripMenuItem
            // 
            this.upFirmToolStripMenuItem.Name = "upFirmToolStripMenuItem";
            this.upFirmToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.upFirmToolStripMenuItem.Text = "ファームウェアの更新...";
            this.upFirmToolStripMenuItem.Click += new System.EventHandler(this.upFirmToolStripMenuItem_Click);
            // 
            // comToolStripMenuItem
            // 
            this.comToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comOToolStripMenuItem,
            this.comXToolStripMenuItem});
            this.comToolStripMenuItem.Name = "comToolStripMenuItem";
            this.comToolStripMenuItem.Size = new System.Drawing.Size(90, 20);
            this.comToolStripMenuItem.Text = "COMポート(&C)";
            // 
            // comOToolStripMenuItem
            // 
            this.comOToolStripMenuItem.Name = "comOToolStripMenuItem";
            this.comOToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.comOToolStripMenuItem.Text = "開く";
            this.comOToolStripMenuItem.Click += new System.EventHandler(this.comOToolStripMenuItem_Click);
            // 
            // comXToolStripMenuItem
            // 
            this.comXToolStripMenuItem.Name = "comXToolStripMenuItem";
            this.comXToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.comXToolStripMenuItem.Text = "閉じる";
            this.comXToolStripMenuItem.Click += new System.EventHandler(this.comXToolStripMenuItem_Click);
            // 
            // toolToolStripMenuItem
            // 
            this.toolToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.opToolStripMenuItem});
            this.toolToolStripMenuItem.Name = "toolToolStripMenuItem";
            this.toolToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.toolToolStripMenuItem.Text = "ツール(&T)";
            // 
            // opToolStripMenuItem
            // 
            this.opToolStripMenuItem.Name = "opToolStripMenuItem";
            this.opToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.opToolStripMenuItem.Text = "オプション...";
            this.opToolStripMenuItem.Click += new System.EventHandler(this.opToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Manu1toolStripMenuItem,
            this.manu2ToolStripMenuItem,
            this.manu3ToolStripMenuItem,
            this.manu4ToolStripMenuItem,
            this.manu5ToolStripMenuItem,
            this.toolStripSeparator2,
            this.onhelToolStripMenuItem,
            this.toolStripSeparator3,
            this.verToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(65, 20);
            this.helpToolStripMenuItem.Text = "ヘルプ(&H)";
            // 
            // Manu1toolStripMenuItem
            // 
            this.Manu1toolStripMenuItem.Name = "Manu1toolStripMenuItem";
            this.Manu1toolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.Manu1toolStripMenuItem.Text = "TK-1660 コマンドリファレンス";
            this.Manu1toolStripMenuItem.Click += new System.EventHandler(this.Manu1toolStripMenuItem_Click);
            // 
            // manu2ToolStripMenuItem
            // 
            this.manu2ToolStripMenuItem.Name = "manu2ToolStripMenuItem";
            this.manu2ToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.manu2ToolStripMenuItem.Text = "TK-1660 取扱説明書";
            this.manu2ToolStripMenuItem.Click += new System.EventHandler(this.manu2ToolStripMenuItem_Click);
            // 
            // manu3ToolStripMenuItem
            // 
            this.manu3ToolStripMenuItem.Name = "manu3ToolStripMenuItem";
            this.manu3ToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.manu3ToolStripMenuItem.Text = "TK-7590 取扱説明書";
            this.manu3ToolStripMenuItem.Click += new System.EventHandler(this.manu3ToolStripMenuItem_Click);
            // 
            // manu4ToolStripMenuItem
            // 
            this.manu4ToolStripMenuItem.Name = "manu4ToolStripMenuItem";
            this.manu4ToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.manu4ToolStripMenuItem.Text = "TK-7590 コマンドリファレンス";
            this.manu4ToolStripMenuItem.Click += new System.EventHandler(this.manu4ToolStripMenuItem_Click);
            // 
            // manu5ToolStripMenuItem
            // 
            this.manu5ToolStripMenuItem.Name = "manu5ToolStripMenuItem";
            this.manu5ToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.manu5ToolStripMenuItem.Text = "TK-7590G 取扱説明書";
            this.manu5ToolStripMenuItem.Click += new System.EventHandler(this.manu5ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(247, 6);
            // 
            // onhelToolStripMenuItem
            // 
            this.onhelToolStripMenuItem.Name = "onhelToolStripMenuItem";
            this.onhelToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.onhelToolStripMenuItem.Text = "オンラインヘルプ";
            this.onhelToolStripMenuItem.Click += new System.EventHandler(this.onhelToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(247, 6);
            // 
            // verToolStripMenuItem
            // 
            this.verToolStripMenuItem.Name = "verToolStripMenuItem";
            this.verToolStripMenuItem.Size = new System.Drawing.Size(250, 22);
            this.verToolStripMenuItem.Text = "バージョン情報...";
            this.verToolStripMenuItem.Click += new System.EventHandler(this.verToolStripMenuItem_Click);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnGoSample,
            this.toolStripBtnGoWzd,
            this.toolStripBtnGoVoice,
            this.toolStripBtnGoTerm,
            this.toolStripSeparator4,
            this.toolStripLabel1,
            this.toolStripComboComPort,
            this.toolStripBtnReCompt});
            this.toolStrip1.Location = new System.Drawing.Point(0, 24);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1000, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripBtnGoSample
            // 
            this.toolStripBtnGoSample.Checked = true;
            this.toolStripBtnGoSample.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripBtnGoSample.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnGoSample.Name = "toolStripBtnGoSample";
            this.toolStripBtnGoSample.Size = new System.Drawing.Size(47, 22);
            this.toolStripBtnGoSample.Text = "設定例";
            this.toolStripBtnGoSample.Click += new System.EventHandler(this.toolStripBtnGoSample_Click);
            // 
            // toolStripBtnGoWzd
            // 
            this.toolStripBtnGoWzd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnGoWzd.Name = "toolStripBtnGoWzd";
            this.toolStripBtnGoWzd.Size = new System.Drawing.Size(59, 22);
            this.toolStripBtnGoWzd.Text = "ウィザード";
            this.toolStripBtnGoWzd.Click += new System.EventHandler(this.toolStripBtnGoWzd_Click);
            // 
            // toolStripBtnGoVoice
            // 
            this.toolStripBtnGoVoice.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnGoVoice.Name = "toolStripBtnGoVoice";
            this.toolStripBtnGoVoice.Size = new System.Drawing.Size(35, 22);
            this.toolStripBtnGoVoice.Text = "音声";
            this.toolStripBtnGoVoice.Click += new System.EventHandler(this.toolStripBtnGoVoice_Click);
            // 
            // toolStripBtnGoTerm
            // 
            this.toolStripBtnGoTerm.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnGoTerm.Name = "toolStripBtnGoTerm";
            this.toolStripBtnGoTerm.Size = new System.Drawing.Size(47, 22);
            this.toolStripBtnGoTerm.Text = "コマンド";
            this.toolStripBtnGoTerm.Click += new System.EventHandler(this.toolStripBtnGoTerm_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(59, 22);
            this.toolStripLabel1.Text = "COMポート";
            // 
            // toolStripComboComPort
            // 
            this.toolStripComboComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboComPort.Name = "toolStripComboComPort";
            this.toolStripComboComPort.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStripBtnReCompt
            // 
            this.toolStripBtnReCompt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnReCompt.Name = "toolStripBtnReCompt";
            this.toolStripBtnReCompt.Size = new System.Drawing.Size(35, 22);
            this.toolStripBtnReCompt.Text = "更新";
            this.toolStripBtnReCompt.ToolTipText = "COMポートの一覧を更新";
            this.toolStripBtnReCompt.Click += new System.EventHandler(this.toolStripBtnReCompt_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLblCurrConn,
            this.toolStripStatusLblLastKiki,
            this.toolStripStatusLblLastVer,
            this.toolStripStatusLbl1770Usb,
            this.toolStripStatusLblChkNew,
            this.toolStripStatusLblUpNew,
            this.toolStripStatusLblHttpErr});
            this.statusStrip1.Location = new System.Drawing.Point(0, 678);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1000, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLblCurrConn
            // 
            this.toolStripStatusLblCurrConn.IsLink = true;
            this.toolStripStatusLblCurrConn.Name = "toolStripStatusLblCurrConn";
            this.toolStripStatusLblCurrConn.Size = new System.Drawing.Size(53, 17);
            this.toolStripStatusLblCurrConn.Text = "接続確認";
            this.toolStripStatusLblCurrConn.ToolTipText = "COMポートに接続されている機器を確認します";
            this.toolStripStatusLblCurrConn.Click += new System.EventHandler(this.toolStripStatusLblCurrConn_Click);
            // 
            // toolStripStatusLblLastKiki
            // 
            this.toolStripStatusLblLastKiki.Name = "toolStripStatusLblLastKiki";
            this.toolStripStatusLblLastKiki.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLblLastVer
            // 
            this.toolStripStatusLblLastVer.Name = "toolStripStatusLblLastVer";
            this.toolStripStatusLblLastVer.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLbl1770Usb
            // 
            this.toolStripStatusLbl1770Usb.Name = "toolStripStatusLbl1770Usb";
            this.toolStripStatusLbl1770Usb.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLblChkNew
            // 
            this.toolStripStatusLblChkNew.Name = "toolStripStatusLblChkNew";
            this.toolStripStatusLblChkNew.Size = new System.Drawing.Size(760, 17);
            this.toolStripStatusLblChkNew.Spring = true;
            this.toolStripStatusLblChkNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLblUpNew
            // 
            this.toolStripStatusLblUpNew.IsLink = true;
            this.toolStripStatusLblUpNew.Name = "toolStripStatusLblUpNew";
            this.toolStripStatusLblUpNew.Size = new System.Drawing.Size(113, 17);
            this.toolStripStatusLblUpNew.Text = "ダウンロードして更新";
            this.toolStripStatusLblUpNew.ToolTipText = "最新の設定例とウィザードをダウンロードします";
            this.toolStripStatusLblUpNew.Click += new System.EventHandler(this.toolStripStatusLblUpNew_Click);
            // 
            // toolStripStatusLblHttpErr
            // 
            this.toolStripStatusLblHttpErr.IsLink = true;
            this.toolStripStatusLblHttpErr.Name = "toolStripStatusLblHttpErr";
            this.toolStripStatusLblHttpErr.Size = new System.Drawing.Size(59, 17);
            this.toolStripStatusLblHttpErr.Text = "エラー詳細";
            this.toolStripStatusLblHttpErr.Visible = false;
            this.toolStripStatusLblHttpErr.Click += new System.EventHandler(this.toolStripStatusLblHttpErr_Click);
            // 
            // toolStripLog
            // 
            this.toolStripLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripLog.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTBSendTxt,
            this.toolStripBtnSendTxt,
            this.toolStripBtnClear});
            this.toolStripLog.Location = new System.Drawing.Point(0, 653);
            this.toolStripLog.Name = "toolStripLog";
            this.toolStripLog.Size = new System.Drawing.Size(1000, 25);
            this.toolStripLog.TabIndex = 6;
            this.toolStripLog.Text = "toolStripLog";
            // 
            // toolStripTBSendTxt
            // 
            this.toolStripTBSendTxt.Name = "toolStripTBSendTxt";
            this.toolStripTBSendTxt.Size = new System.Drawing.Size(400, 25);
            this.toolStripTBSendTxt.TextBox.MinimumSize = new System.Drawing.Size(400, 0); // Mono はToolStripTextBoxの幅をSizeでなく文字列から決めるため
            this.toolStripTBSendTxt.ToolTipText = "COMポートに送るコマンド";
            this.toolStripTBSendTxt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTBSendTxt_KeyDown);
            this.toolStripTBSendTxt.KeyUp += new System.Windows.Forms.KeyEventHandler(this.toolStripTBSendTxt_KeyUp);
            // 
            // toolStripBtnSendTxt
            // 
            this.toolStripBtnSendTxt.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnSendTxt.Name = "toolStripBtnSendTxt";
            this.toolStripBtnSendTxt.Size = new System.Drawing.Size(35, 22);
            this.toolStripBtnSendTxt.Text = "送信";
            this.toolStripBtnSendTxt.Click += new System.EventHandler(this.toolStripBtnSendTxt_Click);
            // 
            // toolStripBtnClear
            // 
            this.toolStripBtnClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnClear.Name = "toolStripBtnClear";
            this.toolStripBtnClear.Size = new System.Drawing.Size(41, 22);
            this.toolStripBtnClear.Text = "クリア";
            this.toolStripBtnClear.ToolTipText = "ログをクリア";
            this.toolStripBtnClear.Click += new System.EventHandler(this.toolStripBtnClear_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.richTextBox1.Location = new System.Drawing.Point(0, 533);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.Size = new System.Drawing.Size(1000, 120);
            this.richTextBox1.TabIndex = 5;
            this.richTextBox1.Text = "";
            // 
            // toolStripInfoDisp
            // 
            this.toolStripInfoDisp.BackColor = System.Drawing.Color.LightYellow;
            this.toolStripInfoDisp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripInfoDisp.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripInfoDisp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLblInfoDisp});
            this.toolStripInfoDisp.Location = new System.Drawing.Point(0, 508);
            this.toolStripInfoDisp.Name = "toolStripInfoDisp";
            this.toolStripInfoDisp.Size = new System.Drawing.Size(1000, 25);
            this.toolStripInfoDisp.TabIndex = 4;
            this.toolStripInfoDisp.Visible = false;
            // 
            // toolStripLblInfoDisp
            // 
            this.toolStripLblInfoDisp.ForeColor = System.Drawing.Color.Red;
            this.toolStripLblInfoDisp.Name = "toolStripLblInfoDisp";
            this.toolStripLblInfoDisp.Size = new System.Drawing.Size(0, 22);
            // 
            // panelL
            // 
            this.panelL.Controls.Add(this.panelLSmpl);
            this.panelL.Controls.Add(this.panelLWzd);
            this.panelL.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelL.Location = new System.Drawing.Point(0, 49);
            this.panelL.Name = "panelL";
            this.panelL.Size = new System.Drawing.Size(230, 484);
            this.panelL.TabIndex = 2;
            // 
            // panelLSmpl
            // 
            this.panelLSmpl.Controls.Add(this.splitContainerL);
            this.panelLSmpl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLSmpl.Location = new System.Drawing.Point(0, 0);
            this.panelLSmpl.Name = "panelLSmpl";
            this.panelLSmpl.Size = new System.Drawing.Size(230, 484);
            this.panelLSmpl.TabIndex = 0;
            // 
            // splitContainerL
            // 
            this.splitContainerL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerL.Location = new System.Drawing.Point(0, 0);
            this.splitContainerL.Name = "splitContainerL";
            this.splitContainerL.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerL.Panel1
            // 
            this.splitContainerL.Panel1.Controls.Add(this.treeViewSample);
            this.splitContainerL.Panel1.Controls.Add(this.lblLSample);
            // 
            // splitContainerL.Panel2
            // 
            this.splitContainerL.Panel2.Controls.Add(this.treeViewMy);
            this.splitContainerL.Panel2.Controls.Add(this.lblLMy);
            this.splitContainerL.Size = new System.Drawing.Size(230, 484);
            this.splitContainerL.SplitterDistance = 280;
            this.splitContainerL.TabIndex = 0;
            // 
            // treeViewSample
            // 
            this.treeViewSample.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewSample.HideSelection = false;
            this.treeViewSample.Location = new System.Drawing.Point(0, 20);
            this.treeViewSample.Name = "treeViewSample";
            this.treeViewSample.Size = new System.Drawing.Size(230, 260);
            this.treeViewSample.TabIndex = 1;
            this.treeViewSample.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewSample_AfterSelect);
            // 
            // lblLSample
            // 
            this.lblLSample.BackColor = System.Drawing.Color.SteelBlue;
            this.lblLSample.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLSample.ForeColor = System.Drawing.Color.White;
            this.lblLSample.Location = new System.Drawing.Point(0, 0);
            this.lblLSample.Name = "lblLSample";
            this.lblLSample.Size = new System.Drawing.Size(230, 20);
            this.lblLSample.TabIndex = 0;
            this.lblLSample.Text = " メーカー提供 設定例";
            this.lblLSample.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // treeViewMy
            // 
            this.treeViewMy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewMy.HideSelection = false;
            this.treeViewMy.Location = new System.Drawing.Point(0, 20);
            this.treeViewMy.Name = "treeViewMy";
            this.treeViewMy.Size = new System.Drawing.Size(230, 180);
            this.treeViewMy.TabIndex = 1;
            this.treeViewMy.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewMy_AfterSelect);
            // 
            // lblLMy
            // 
            this.lblLMy.BackColor = System.Drawing.Color.SteelBlue;
            this.lblLMy.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLMy.ForeColor = System.Drawing.Color.White;
            this.lblLMy.Location = new System.Drawing.Point(0, 0);
            this.lblLMy.Name = "lblLMy";
            this.lblLMy.Size = new System.Drawing.Size(230, 20);
            this.lblLMy.TabIndex = 0;
            this.lblLMy.Text = " マイ設定";
            this.lblLMy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelLWzd
            // 
            this.panelLWzd.Controls.Add(this.treeViewWz);
            this.panelLWzd.Controls.Add(this.lblLWzd);
            this.panelLWzd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLWzd.Location = new System.Drawing.Point(0, 0);
            this.panelLWzd.Name = "panelLWzd";
            this.panelLWzd.Size = new System.Drawing.Size(230, 484);
            this.panelLWzd.TabIndex = 1;
            this.panelLWzd.Visible = false;
            // 
            // treeViewWz
            // 
            this.treeViewWz.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewWz.HideSelection = false;
            this.treeViewWz.Location = new System.Drawing.Point(0, 20);
            this.treeViewWz.Name = "treeViewWz";
            this.treeViewWz.Size = new System.Drawing.Size(230, 464);
            this.treeViewWz.TabIndex = 1;
            this.treeViewWz.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewWz_AfterSelect);
            // 
            // lblLWzd
            // 
            this.lblLWzd.BackColor = System.Drawing.Color.SteelBlue;
            this.lblLWzd.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblLWzd.ForeColor = System.Drawing.Color.White;
            this.lblLWzd.Location = new System.Drawing.Point(0, 0);
            this.lblLWzd.Name = "lblLWzd";
            this.lblLWzd.Size = new System.Drawing.Size(230, 20);
            this.lblLWzd.TabIndex = 0;
            this.lblLWzd.Text = " ウィザード";
            this.lblLWzd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelSmpl);
            this.panelMain.Controls.Add(this.panelWzd);
            this.panelMain.Controls.Add(this.panelVoice);
            this.panelMain.Controls.Add(this.panelTerm);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(230, 49);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(770, 484);
            this.panelMain.TabIndex = 3;
            // 
            // panelSmpl
            // 
            this.panelSmpl.Controls.Add(this.panelSmplEdit);
            this.panelSmpl.Controls.Add(this.panelSmplSel);
            this.panelSmpl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSmpl.Location = new System.Drawing.Point(0, 0);
            this.panelSmpl.Name = "panelSmpl";
            this.panelSmpl.Size = new System.Drawing.Size(770, 484);
            this.panelSmpl.TabIndex = 0;
            // 
            // panelSmplEdit
            // 
            this.panelSmplEdit.Controls.Add(this.lblToMaker);
            this.panelSmplEdit.Controls.Add(this.lblNChgHelp);
            this.panelSmplEdit.Controls.Add(this.tbSampleCmds);
            this.panelSmplEdit.Controls.Add(this.label2);
            this.panelSmplEdit.Controls.Add(this.lblSmplCmds);
            this.panelSmplEdit.Controls.Add(this.tbSampleNotes);
            this.panelSmplEdit.Controls.Add(this.lblSmplNotes);
            this.panelSmplEdit.Controls.Add(this.lblEditing);
            this.panelSmplEdit.Controls.Add(this.btnEditSmpl);
            this.panelSmplEdit.Controls.Add(this.tbSampleKiki);
            this.panelSmplEdit.Controls.Add(this.lblSmplKiki);
            this.panelSmplEdit.Controls.Add(this.tbSampleTtl);
            this.panelSmplEdit.Controls.Add(this.lblSmplTtl);
            this.panelSmplEdit.Controls.Add(this.toolStripSmpl);
            this.panelSmplEdit.Controls.Add(this.lblSmplBar);
            this.panelSmplEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSmplEdit.Location = new System.Drawing.Point(0, 0);
            this.panelSmplEdit.Name = "panelSmplEdit";
            this.panelSmplEdit.Size = new System.Drawing.Size(770, 284);
            this.panelSmplEdit.TabIndex = 0;
            // 
            // lblToMaker
            // 
            this.lblToMaker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblToMaker.AutoSize = true;
            this.lblToMaker.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblToMaker.ForeColor = System.Drawing.Color.Blue;
            this.lblToMaker.Location = new System.Drawing.Point(604, 264);
            this.lblToMaker.Name = "lblToMaker";
            this.lblToMaker.Size = new System.Drawing.Size(155, 12);
            this.lblToMaker.TabIndex = 14;
            this.lblToMaker.Text = "メーカー提供設定として保存...";
            this.lblToMaker.Click += new System.EventHandler(this.lblToMaker_Click);
            // 
            // lblNChgHelp
            // 
            this.lblNChgHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNChgHelp.AutoSize = true;
            this.lblNChgHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblNChgHelp.ForeColor = System.Drawing.Color.Blue;
            this.lblNChgHelp.Location = new System.Drawing.Point(64, 264);
            this.lblNChgHelp.Name = "lblNChgHelp";
            this.lblNChgHelp.Size = new System.Drawing.Size(221, 12);
            this.lblNChgHelp.TabIndex = 13;
            this.lblNChgHelp.Text = "※メーカー提供 設定例を変更するには？";
            this.lblNChgHelp.Click += new System.EventHandler(this.lblNChgHelp_Click);
            // 
            // tbSampleCmds
            // 
            this.tbSampleCmds.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSampleCmds.BackColor = System.Drawing.SystemColors.Window;
            this.tbSampleCmds.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbSampleCmds.Location = new System.Drawing.Point(64, 125);
            this.tbSampleCmds.Multiline = true;
            this.tbSampleCmds.Name = "tbSampleCmds";
            this.tbSampleCmds.ReadOnly = true;
            this.tbSampleCmds.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbSampleCmds.Size = new System.Drawing.Size(696, 134);
            this.tbSampleCmds.TabIndex = 12;
            this.tbSampleCmds.WordWrap = false;
            this.tbSampleCmds.ModifiedChanged += new System.EventHandler(this.tbSampleCmds_ModifiedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(6, 146);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 24);
            this.label2.TabIndex = 11;
            this.label2.Text = "[ ]入力\r\nについて";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // lblSmplCmds
            // 
            this.lblSmplCmds.AutoSize = true;
            this.lblSmplCmds.Location = new System.Drawing.Point(6, 128);
            this.lblSmplCmds.Name = "lblSmplCmds";
            this.lblSmplCmds.Size = new System.Drawing.Size(44, 12);
            this.lblSmplCmds.TabIndex = 10;
            this.lblSmplCmds.Text = "コマンド";
            // 
            // tbSampleNotes
            // 
            this.tbSampleNotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSampleNotes.BackColor = System.Drawing.SystemColors.Window;
            this.tbSampleNotes.Location = new System.Drawing.Point(64, 75);
            this.tbSampleNotes.Multiline = true;
            this.tbSampleNotes.Name = "tbSampleNotes";
            this.tbSampleNotes.ReadOnly = true;
            this.tbSampleNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSampleNotes.Size = new System.Drawing.Size(696, 44);
            this.tbSampleNotes.TabIndex = 9;
            this.tbSampleNotes.ModifiedChanged += new System.EventHandler(this.tbSampleNotes_ModifiedChanged);
            // 
            // lblSmplNotes
            // 
            this.lblSmplNotes.AutoSize = true;
            this.lblSmplNotes.Location = new System.Drawing.Point(6, 78);
            this.lblSmplNotes.Name = "lblSmplNotes";
            this.lblSmplNotes.Size = new System.Drawing.Size(29, 12);
            this.lblSmplNotes.TabIndex = 8;
            this.lblSmplNotes.Text = "説明";
            // 
            // lblEditing
            // 
            this.lblEditing.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEditing.AutoSize = true;
            this.lblEditing.ForeColor = System.Drawing.Color.Red;
            this.lblEditing.Location = new System.Drawing.Point(716, 54);
            this.lblEditing.Name = "lblEditing";
            this.lblEditing.Size = new System.Drawing.Size(41, 12);
            this.lblEditing.TabIndex = 7;
            this.lblEditing.Text = "編集中";
            this.lblEditing.Visible = false;
            // 
            // btnEditSmpl
            // 
            this.btnEditSmpl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditSmpl.Location = new System.Drawing.Point(628, 48);
            this.btnEditSmpl.Name = "btnEditSmpl";
            this.btnEditSmpl.Size = new System.Drawing.Size(80, 23);
            this.btnEditSmpl.TabIndex = 6;
            this.btnEditSmpl.Text = "編集する";
            this.btnEditSmpl.UseVisualStyleBackColor = true;
            this.btnEditSmpl.Click += new System.EventHandler(this.btnEditSmpl_Click);
            // 
            // tbSampleKiki
            // 
            this.tbSampleKiki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSampleKiki.BackColor = System.Drawing.SystemColors.Window;
            this.tbSampleKiki.Location = new System.Drawing.Point(500, 50);
            this.tbSampleKiki.Name = "tbSampleKiki";
            this.tbSampleKiki.ReadOnly = true;
            this.tbSampleKiki.Size = new System.Drawing.Size(116, 19);
            this.tbSampleKiki.TabIndex = 5;
            this.tbSampleKiki.ModifiedChanged += new System.EventHandler(this.tbSampleKiki_ModifiedChanged);
            // 
            // lblSmplKiki
            // 
            this.lblSmplKiki.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSmplKiki.AutoSize = true;
            this.lblSmplKiki.Location = new System.Drawing.Point(444, 54);
            this.lblSmplKiki.Name = "lblSmplKiki";
            this.lblSmplKiki.Size = new System.Drawing.Size(53, 12);
            this.lblSmplKiki.TabIndex = 4;
            this.lblSmplKiki.Text = "対象機器";
            // 
            // tbSampleTtl
            // 
            this.tbSampleTtl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSampleTtl.BackColor = System.Drawing.SystemColors.Window;
            this.tbSampleTtl.Location = new System.Drawing.Point(64, 50);
            this.tbSampleTtl.Name = "tbSampleTtl";
            this.tbSampleTtl.ReadOnly = true;
            this.tbSampleTtl.Size = new System.Drawing.Size(370, 19);
            this.tbSampleTtl.TabIndex = 3;
            this.tbSampleTtl.ModifiedChanged += new System.EventHandler(this.tbSampleTtl_ModifiedChanged);
            // 
            // lblSmplTtl
            // 
            this.lblSmplTtl.AutoSize = true;
            this.lblSmplTtl.Location = new System.Drawing.Point(6, 54);
            this.lblSmplTtl.Name = "lblSmplTtl";
            this.lblSmplTtl.Size = new System.Drawing.Size(41, 12);
            this.lblSmplTtl.TabIndex = 2;
            this.lblSmplTtl.Text = "設定名";
            // 
            // toolStripSmpl
            // 
            this.toolStripSmpl.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSmpl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnSaveSmpl,
            this.toolStripBtnReSaveSmpl,
            this.toolStripBtnDelSmpl});
            this.toolStripSmpl.Location = new System.Drawing.Point(0, 20);
            this.toolStripSmpl.Name = "toolStripSmpl";
            this.toolStripSmpl.Size = new System.Drawing.Size(770, 25);
            this.toolStripSmpl.TabIndex = 1;
            this.toolStripSmpl.Text = "toolStripSmpl";
            // 
            // toolStripBtnSaveSmpl
            // 
            this.toolStripBtnSaveSmpl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnSaveSmpl.Name = "toolStripBtnSaveSmpl";
            this.toolStripBtnSaveSmpl.Size = new System.Drawing.Size(95, 22);
            this.toolStripBtnSaveSmpl.Text = "マイ設定に保存";
            this.toolStripBtnSaveSmpl.Click += new System.EventHandler(this.toolStripBtnSaveSmpl_Click);
            // 
            // toolStripBtnReSaveSmpl
            // 
            this.toolStripBtnReSaveSmpl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnReSaveSmpl.Enabled = false;
            this.toolStripBtnReSaveSmpl.Name = "toolStripBtnReSaveSmpl";
            this.toolStripBtnReSaveSmpl.Size = new System.Drawing.Size(71, 22);
            this.toolStripBtnReSaveSmpl.Text = "上書き保存";
            this.toolStripBtnReSaveSmpl.Click += new System.EventHandler(this.toolStripBtnReSaveSmpl_Click);
            // 
            // toolStripBtnDelSmpl
            // 
            this.toolStripBtnDelSmpl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnDelSmpl.Enabled = false;
            this.toolStripBtnDelSmpl.Name = "toolStripBtnDelSmpl";
            this.toolStripBtnDelSmpl.Size = new System.Drawing.Size(35, 22);
            this.toolStripBtnDelSmpl.Text = "削除";
            this.toolStripBtnDelSmpl.Click += new System.EventHandler(this.toolStripBtnDelSmpl_Click);
            // 
            // lblSmplBar
            // 
            this.lblSmplBar.BackColor = System.Drawing.Color.SteelBlue;
            this.lblSmplBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblSmplBar.ForeColor = System.Drawing.Color.White;
            this.lblSmplBar.Location = new System.Drawing.Point(0, 0);
            this.lblSmplBar.Name = "lblSmplBar";
            this.lblSmplBar.Size = new System.Drawing.Size(770, 20);
            this.lblSmplBar.TabIndex = 0;
            this.lblSmplBar.Text = " 設定例の内容";
            this.lblSmplBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelSmplSel
            // 
            this.panelSmplSel.Controls.Add(this.listViewSmplSel);
            this.panelSmplSel.Controls.Add(this.toolStripSmplSel);
            this.panelSmplSel.Controls.Add(this.toolStripSmplW);
            this.panelSmplSel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelSmplSel.Location = new System.Drawing.Point(0, 284);
            this.panelSmplSel.Name = "panelSmplSel";
            this.panelSmplSel.Size = new System.Drawing.Size(770, 200);
            this.panelSmplSel.TabIndex = 1;
            // 
            // listViewSmplSel
            // 
            this.listViewSmplSel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.listViewSmplSel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewSmplSel.FullRowSelect = true;
            this.listViewSmplSel.GridLines = true;
            this.listViewSmplSel.HideSelection = false;
            this.listViewSmplSel.Location = new System.Drawing.Point(0, 25);
            this.listViewSmplSel.MultiSelect = false;
            this.listViewSmplSel.Name = "listViewSmplSel";
            this.listViewSmplSel.Size = new System.Drawing.Size(770, 150);
            this.listViewSmplSel.TabIndex = 1;
            this.listViewSmplSel.UseCompatibleStateImageBehavior = false;
            this.listViewSmplSel.View = System.Windows.Forms.View.Details;
            this.listViewSmplSel.DoubleClick += new System.EventHandler(this.listViewSmplSel_DoubleClick);
            this.listViewSmplSel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listViewSmplSel_KeyUp);
            this.listViewSmplSel.Resize += new System.EventHandler(this.listViewSmplSel_Resize);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "設定名";
            this.columnHeader1.Width = 560;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "対象機器";
            this.columnHeader2.Width = 120;
            // 
            // toolStripSmplSel
            // 
            this.toolStripSmplSel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolStripSmplSel.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSmplSel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnDelRow,
            this.toolStripBtnUpRow,
            this.toolStripBtnDownRow,
            this.toolStripBtnClrRow,
            this.toolStripSeparator5,
            this.toolStripBtnSaveSets,
            this.toolStripBtnLoadSets,
            this.toolStripSeparator6,
            this.toolStripBtnWri0,
            this.toolStripBtnWri1});
            this.toolStripSmplSel.Location = new System.Drawing.Point(0, 175);
            this.toolStripSmplSel.Name = "toolStripSmplSel";
            this.toolStripSmplSel.Size = new System.Drawing.Size(770, 25);
            this.toolStripSmplSel.TabIndex = 2;
            this.toolStripSmplSel.Text = "toolStripSmplSel";
            // 
            // toolStripBtnDelRow
            // 
            this.toolStripBtnDelRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnDelRow.Name = "toolStripBtnDelRow";
            this.toolStripBtnDelRow.Size = new System.Drawing.Size(47, 22);
            this.toolStripBtnDelRow.Text = "行削除";
            this.toolStripBtnDelRow.Click += new System.EventHandler(this.toolStripBtnDelRow_Click);
            // 
            // toolStripBtnUpRow
            // 
            this.toolStripBtnUpRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnUpRow.Name = "toolStripBtnUpRow";
            this.toolStripBtnUpRow.Size = new System.Drawing.Size(35, 22);
            this.toolStripBtnUpRow.Text = "上へ";
            this.toolStripBtnUpRow.Click += new System.EventHandler(this.toolStripBtnUpRow_Click);
            // 
            // toolStripBtnDownRow
            // 
            this.toolStripBtnDownRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnDownRow.Name = "toolStripBtnDownRow";
            this.toolStripBtnDownRow.Size = new System.Drawing.Size(35, 22);
            this.toolStripBtnDownRow.Text = "下へ";
            this.toolStripBtnDownRow.Click += new System.EventHandler(this.toolStripBtnDownRow_Click);
            // 
            // toolStripBtnClrRow
            // 
            this.toolStripBtnClrRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnClrRow.Name = "toolStripBtnClrRow";
            this.toolStripBtnClrRow.Size = new System.Drawing.Size(53, 22);
            this.toolStripBtnClrRow.Text = "全クリア";
            this.toolStripBtnClrRow.Click += new System.EventHandler(this.toolStripBtnClrRow_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtnSaveSets
            // 
            this.toolStripBtnSaveSets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnSaveSets.Name = "toolStripBtnSaveSets";
            this.toolStripBtnSaveSets.Size = new System.Drawing.Size(95, 22);
            this.toolStripBtnSaveSets.Text = "ファイルに保存...";
            this.toolStripBtnSaveSets.Click += new System.EventHandler(this.toolStripBtnSaveSets_Click);
            // 
            // toolStripBtnLoadSets
            // 
            this.toolStripBtnLoadSets.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnLoadSets.Name = "toolStripBtnLoadSets";
            this.toolStripBtnLoadSets.Size = new System.Drawing.Size(107, 22);
            this.toolStripBtnLoadSets.Text = "ファイルから読込...";
            this.toolStripBtnLoadSets.Click += new System.EventHandler(this.toolStripBtnLoadSets_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtnWri0
            // 
            this.toolStripBtnWri0.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnWri0.Name = "toolStripBtnWri0";
            this.toolStripBtnWri0.Size = new System.Drawing.Size(71, 22);
            this.toolStripBtnWri0.Text = "本体に送る";
            this.toolStripBtnWri0.Click += new System.EventHandler(this.toolStripBtnWri0_Click);
            // 
            // toolStripBtnWri1
            // 
            this.toolStripBtnWri1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnWri1.Name = "toolStripBtnWri1";
            this.toolStripBtnWri1.Size = new System.Drawing.Size(95, 22);
            this.toolStripBtnWri1.Text = "本体に書き込む";
            this.toolStripBtnWri1.Click += new System.EventHandler(this.toolStripBtnWri1_Click);
            // 
            // toolStripSmplW
            // 
            this.toolStripSmplW.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSmplW.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.toolStripBtnW});
            this.toolStripSmplW.Location = new System.Drawing.Point(0, 0);
            this.toolStripSmplW.Name = "toolStripSmplW";
            this.toolStripSmplW.Size = new System.Drawing.Size(770, 25);
            this.toolStripSmplW.TabIndex = 0;
            this.toolStripSmplW.Text = "toolStripSmplW";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(89, 22);
            this.toolStripLabel2.Text = "本体に送る設定";
            // 
            // toolStripBtnW
            // 
            this.toolStripBtnW.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnW.Name = "toolStripBtnW";
            this.toolStripBtnW.Size = new System.Drawing.Size(95, 22);
            this.toolStripBtnW.Text = "送る設定に追加";
            this.toolStripBtnW.Click += new System.EventHandler(this.toolStripBtnW_Click);
            // 
            // panelWzd
            // 
            this.panelWzd.Controls.Add(this.panelWzdInpBase);
            this.panelWzd.Controls.Add(this.panelWzdBtn);
            this.panelWzd.Controls.Add(this.panelGaiyoBase);
            this.panelWzd.Controls.Add(this.panelWzdTop);
            this.panelWzd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWzd.Location = new System.Drawing.Point(0, 0);
            this.panelWzd.Name = "panelWzd";
            this.panelWzd.Size = new System.Drawing.Size(770, 484);
            this.panelWzd.TabIndex = 1;
            this.panelWzd.Visible = false;
            // 
            // panelWzdInpBase
            // 
            this.panelWzdInpBase.Controls.Add(this.panelWzdInp);
            this.panelWzdInpBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWzdInpBase.Location = new System.Drawing.Point(0, 128);
            this.panelWzdInpBase.Name = "panelWzdInpBase";
            this.panelWzdInpBase.Size = new System.Drawing.Size(770, 322);
            this.panelWzdInpBase.TabIndex = 2;
            // 
            // panelWzdInp
            // 
            this.panelWzdInp.AutoScroll = true;
            this.panelWzdInp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelWzdInp.Location = new System.Drawing.Point(0, 0);
            this.panelWzdInp.Name = "panelWzdInp";
            this.panelWzdInp.Size = new System.Drawing.Size(770, 322);
            this.panelWzdInp.TabIndex = 0;
            // 
            // panelWzdBtn
            // 
            this.panelWzdBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelWzdBtn.Location = new System.Drawing.Point(0, 450);
            this.panelWzdBtn.Name = "panelWzdBtn";
            this.panelWzdBtn.Size = new System.Drawing.Size(770, 34);
            this.panelWzdBtn.TabIndex = 1;
            // 
            // panelGaiyoBase
            // 
            this.panelGaiyoBase.Controls.Add(this.notesTextBox);
            this.panelGaiyoBase.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGaiyoBase.Location = new System.Drawing.Point(0, 52);
            this.panelGaiyoBase.Name = "panelGaiyoBase";
            this.panelGaiyoBase.Size = new System.Drawing.Size(770, 76);
            this.panelGaiyoBase.TabIndex = 1;
            // 
            // notesTextBox
            // 
            this.notesTextBox.BackColor = System.Drawing.Color.Gainsboro;
            this.notesTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notesTextBox.Location = new System.Drawing.Point(0, 0);
            this.notesTextBox.Multiline = true;
            this.notesTextBox.Name = "notesTextBox";
            this.notesTextBox.ReadOnly = true;
            this.notesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.notesTextBox.Size = new System.Drawing.Size(770, 76);
            this.notesTextBox.TabIndex = 0;
            this.notesTextBox.TabStop = false;
            // 
            // panelWzdTop
            // 
            this.panelWzdTop.Controls.Add(this.kikiTextBox);
            this.panelWzdTop.Controls.Add(this.lblWzdKikiT);
            this.panelWzdTop.Controls.Add(this.lblWzdPage);
            this.panelWzdTop.Controls.Add(this.lblWzdPageT);
            this.panelWzdTop.Controls.Add(this.lblWzdTitle);
            this.panelWzdTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelWzdTop.Location = new System.Drawing.Point(0, 0);
            this.panelWzdTop.Name = "panelWzdTop";
            this.panelWzdTop.Size = new System.Drawing.Size(770, 52);
            this.panelWzdTop.TabIndex = 0;
            // 
            // kikiTextBox
            // 
            this.kikiTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.kikiTextBox.Location = new System.Drawing.Point(164, 28);
            this.kikiTextBox.Name = "kikiTextBox";
            this.kikiTextBox.ReadOnly = true;
            this.kikiTextBox.Size = new System.Drawing.Size(120, 19);
            this.kikiTextBox.TabIndex = 4;
            this.kikiTextBox.TabStop = false;
            // 
            // lblWzdKikiT
            // 
            this.lblWzdKikiT.AutoSize = true;
            this.lblWzdKikiT.Location = new System.Drawing.Point(108, 31);
            this.lblWzdKikiT.Name = "lblWzdKikiT";
            this.lblWzdKikiT.Size = new System.Drawing.Size(53, 12);
            this.lblWzdKikiT.TabIndex = 3;
            this.lblWzdKikiT.Text = "対象機器";
            // 
            // lblWzdPage
            // 
            this.lblWzdPage.AutoSize = true;
            this.lblWzdPage.Location = new System.Drawing.Point(50, 31);
            this.lblWzdPage.Name = "lblWzdPage";
            this.lblWzdPage.Size = new System.Drawing.Size(0, 12);
            this.lblWzdPage.TabIndex = 2;
            // 
            // lblWzdPageT
            // 
            this.lblWzdPageT.AutoSize = true;
            this.lblWzdPageT.Location = new System.Drawing.Point(8, 31);
            this.lblWzdPageT.Name = "lblWzdPageT";
            this.lblWzdPageT.Size = new System.Drawing.Size(37, 12);
            this.lblWzdPageT.TabIndex = 1;
            this.lblWzdPageT.Text = "ページ";
            // 
            // lblWzdTitle
            // 
            this.lblWzdTitle.AutoSize = true;
            this.lblWzdTitle.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblWzdTitle.Location = new System.Drawing.Point(6, 6);
            this.lblWzdTitle.Name = "lblWzdTitle";
            this.lblWzdTitle.Size = new System.Drawing.Size(232, 15);
            this.lblWzdTitle.TabIndex = 0;
            this.lblWzdTitle.Text = "ウィザードが選択されていません";
            // 
            // panelVoice
            // 
            this.panelVoice.AutoScroll = true;
            this.panelVoice.Controls.Add(this.grpVoiDl);
            this.panelVoice.Controls.Add(this.grpVoiDel);
            this.panelVoice.Controls.Add(this.grpVoiRec);
            this.panelVoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelVoice.Location = new System.Drawing.Point(0, 0);
            this.panelVoice.Name = "panelVoice";
            this.panelVoice.Size = new System.Drawing.Size(770, 484);
            this.panelVoice.TabIndex = 2;
            this.panelVoice.Visible = false;
            // 
            // grpVoiDl
            // 
            this.grpVoiDl.Controls.Add(this.lblAboutVoiFile);
            this.grpVoiDl.Controls.Add(this.lblSetVoiToDef);
            this.grpVoiDl.Controls.Add(this.btnVoiToWav);
            this.grpVoiDl.Controls.Add(this.ckVoiFolder);
            this.grpVoiDl.Controls.Add(this.lblVoiToHelp);
            this.grpVoiDl.Controls.Add(this.cbSmplBit);
            this.grpVoiDl.Controls.Add(this.lblVoiDlBit);
            this.grpVoiDl.Controls.Add(this.cbFileType);
            this.grpVoiDl.Controls.Add(this.lblVoiDlType);
            this.grpVoiDl.Controls.Add(this.numboxVoiToWav2);
            this.grpVoiDl.Controls.Add(this.lblVoiDlTo);
            this.grpVoiDl.Controls.Add(this.numboxVoiToWav);
            this.grpVoiDl.Controls.Add(this.lblVoiDlNo);
            this.grpVoiDl.Location = new System.Drawing.Point(8, 202);
            this.grpVoiDl.Name = "grpVoiDl";
            this.grpVoiDl.Size = new System.Drawing.Size(600, 106);
            this.grpVoiDl.TabIndex = 2;
            this.grpVoiDl.TabStop = false;
            this.grpVoiDl.Text = "音声データのダウンロード";
            // 
            // lblAboutVoiFile
            // 
            this.lblAboutVoiFile.AutoSize = true;
            this.lblAboutVoiFile.Location = new System.Drawing.Point(12, 82);
            this.lblAboutVoiFile.Name = "lblAboutVoiFile";
            this.lblAboutVoiFile.Size = new System.Drawing.Size(353, 12);
            this.lblAboutVoiFile.TabIndex = 12;
            this.lblAboutVoiFile.Text = "※デスクトップに「Voi音声番号_日時」のファイル名で保存します。";
            // 
            // lblSetVoiToDef
            // 
            this.lblSetVoiToDef.AutoSize = true;
            this.lblSetVoiToDef.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblSetVoiToDef.ForeColor = System.Drawing.Color.Blue;
            this.lblSetVoiToDef.Location = new System.Drawing.Point(340, 55);
            this.lblSetVoiToDef.Name = "lblSetVoiToDef";
            this.lblSetVoiToDef.Size = new System.Drawing.Size(89, 12);
            this.lblSetVoiToDef.TabIndex = 11;
            this.lblSetVoiToDef.Text = "入力値を記憶する";
            this.lblSetVoiToDef.Click += new System.EventHandler(this.lblSetVoiToDef_Click);
            // 
            // btnVoiToWav
            // 
            this.btnVoiToWav.Location = new System.Drawing.Point(230, 50);
            this.btnVoiToWav.Name = "btnVoiToWav";
            this.btnVoiToWav.Size = new System.Drawing.Size(100, 23);
            this.btnVoiToWav.TabIndex = 10;
            this.btnVoiToWav.Text = "ダウンロード";
            this.btnVoiToWav.UseVisualStyleBackColor = true;
            this.btnVoiToWav.Click += new System.EventHandler(this.btnVoiToWav_Click);
            // 
            // ckVoiFolder
            // 
            this.ckVoiFolder.AutoSize = true;
            this.ckVoiFolder.Location = new System.Drawing.Point(90, 54);
            this.ckVoiFolder.Name = "ckVoiFolder";
            this.ckVoiFolder.Size = new System.Drawing.Size(113, 16);
            this.ckVoiFolder.TabIndex = 9;
            this.ckVoiFolder.Text = "フォルダに保存する";
            this.ckVoiFolder.UseVisualStyleBackColor = true;
            this.ckVoiFolder.CheckedChanged += new System.EventHandler(this.ckVoiFolder_CheckedChanged);
            // 
            // lblVoiToHelp
            // 
            this.lblVoiToHelp.AutoSize = true;
            this.lblVoiToHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblVoiToHelp.ForeColor = System.Drawing.Color.Blue;
            this.lblVoiToHelp.Location = new System.Drawing.Point(446, 24);
            this.lblVoiToHelp.Name = "lblVoiToHelp";
            this.lblVoiToHelp.Size = new System.Drawing.Size(29, 12);
            this.lblVoiToHelp.TabIndex = 8;
            this.lblVoiToHelp.Text = "(？)";
            this.lblVoiToHelp.Click += new System.EventHandler(this.lblVoiToHelp_Click);
            // 
            // cbSmplBit
            // 
            this.cbSmplBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSmplBit.FormattingEnabled = true;
            this.cbSmplBit.Items.AddRange(new object[] {
            "自動",
            "8bit",
            "16bit"});
            this.cbSmplBit.Location = new System.Drawing.Point(368, 20);
            this.cbSmplBit.Name = "cbSmplBit";
            this.cbSmplBit.Size = new System.Drawing.Size(66, 20);
            this.cbSmplBit.TabIndex = 7;
            // 
            // lblVoiDlBit
            // 
            this.lblVoiDlBit.AutoSize = true;
            this.lblVoiDlBit.Location = new System.Drawing.Point(330, 24);
            this.lblVoiDlBit.Name = "lblVoiDlBit";
            this.lblVoiDlBit.Size = new System.Drawing.Size(33, 12);
            this.lblVoiDlBit.TabIndex = 6;
            this.lblVoiDlBit.Text = "ビット";
            // 
            // cbFileType
            // 
            this.cbFileType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFileType.FormattingEnabled = true;
            this.cbFileType.Items.AddRange(new object[] {
            "WAV",
            "MP3",
            "AAC"});
            this.cbFileType.Location = new System.Drawing.Point(260, 20);
            this.cbFileType.Name = "cbFileType";
            this.cbFileType.Size = new System.Drawing.Size(60, 20);
            this.cbFileType.TabIndex = 5;
            // 
            // lblVoiDlType
            // 
            this.lblVoiDlType.AutoSize = true;
            this.lblVoiDlType.Location = new System.Drawing.Point(226, 24);
            this.lblVoiDlType.Name = "lblVoiDlType";
            this.lblVoiDlType.Size = new System.Drawing.Size(29, 12);
            this.lblVoiDlType.TabIndex = 4;
            this.lblVoiDlType.Text = "形式";
            // 
            // numboxVoiToWav2
            // 
            this.numboxVoiToWav2.Location = new System.Drawing.Point(162, 20);
            this.numboxVoiToWav2.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numboxVoiToWav2.Name = "numboxVoiToWav2";
            this.numboxVoiToWav2.Size = new System.Drawing.Size(50, 19);
            this.numboxVoiToWav2.TabIndex = 3;
            // 
            // lblVoiDlTo
            // 
            this.lblVoiDlTo.AutoSize = true;
            this.lblVoiDlTo.Location = new System.Drawing.Point(144, 24);
            this.lblVoiDlTo.Name = "lblVoiDlTo";
            this.lblVoiDlTo.Size = new System.Drawing.Size(17, 12);
            this.lblVoiDlTo.TabIndex = 2;
            this.lblVoiDlTo.Text = "～";
            // 
            // numboxVoiToWav
            // 
            this.numboxVoiToWav.Location = new System.Drawing.Point(90, 20);
            this.numboxVoiToWav.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numboxVoiToWav.Name = "numboxVoiToWav";
            this.numboxVoiToWav.Size = new System.Drawing.Size(50, 19);
            this.numboxVoiToWav.TabIndex = 1;
            // 
            // lblVoiDlNo
            // 
            this.lblVoiDlNo.AutoSize = true;
            this.lblVoiDlNo.Location = new System.Drawing.Point(12, 24);
            this.lblVoiDlNo.Name = "lblVoiDlNo";
            this.lblVoiDlNo.Size = new System.Drawing.Size(47, 12);
            this.lblVoiDlNo.TabIndex = 0;
            this.lblVoiDlNo.Text = "音声No.";
            // 
            // grpVoiDel
            // 
            this.grpVoiDel.Controls.Add(this.btnDelVoi);
            this.grpVoiDel.Controls.Add(this.lblVoiDelAll);
            this.grpVoiDel.Controls.Add(this.numboxDelVoi);
            this.grpVoiDel.Controls.Add(this.lblVoiDelNo);
            this.grpVoiDel.Location = new System.Drawing.Point(8, 132);
            this.grpVoiDel.Name = "grpVoiDel";
            this.grpVoiDel.Size = new System.Drawing.Size(600, 60);
            this.grpVoiDel.TabIndex = 1;
            this.grpVoiDel.TabStop = false;
            this.grpVoiDel.Text = "音声データの消去";
            // 
            // btnDelVoi
            // 
            this.btnDelVoi.Location = new System.Drawing.Point(230, 20);
            this.btnDelVoi.Name = "btnDelVoi";
            this.btnDelVoi.Size = new System.Drawing.Size(100, 23);
            this.btnDelVoi.TabIndex = 3;
            this.btnDelVoi.Text = "消去する";
            this.btnDelVoi.UseVisualStyleBackColor = true;
            this.btnDelVoi.Click += new System.EventHandler(this.btnDelVoi_Click);
            // 
            // lblVoiDelAll
            // 
            this.lblVoiDelAll.AutoSize = true;
            this.lblVoiDelAll.Location = new System.Drawing.Point(144, 26);
            this.lblVoiDelAll.Name = "lblVoiDelAll";
            this.lblVoiDelAll.Size = new System.Drawing.Size(71, 12);
            this.lblVoiDelAll.TabIndex = 2;
            this.lblVoiDelAll.Text = "（100：全て）";
            // 
            // numboxDelVoi
            // 
            this.numboxDelVoi.Location = new System.Drawing.Point(90, 22);
            this.numboxDelVoi.Name = "numboxDelVoi";
            this.numboxDelVoi.Size = new System.Drawing.Size(50, 19);
            this.numboxDelVoi.TabIndex = 1;
            // 
            // lblVoiDelNo
            // 
            this.lblVoiDelNo.AutoSize = true;
            this.lblVoiDelNo.Location = new System.Drawing.Point(12, 26);
            this.lblVoiDelNo.Name = "lblVoiDelNo";
            this.lblVoiDelNo.Size = new System.Drawing.Size(47, 12);
            this.lblVoiDelNo.TabIndex = 0;
            this.lblVoiDelNo.Text = "音声No.";
            // 
            // grpVoiRec
            // 
            this.grpVoiRec.Controls.Add(this.listBoxHisWav);
            this.grpVoiRec.Controls.Add(this.btnShowWavExt);
            this.grpVoiRec.Controls.Add(this.progressBarWavW);
            this.grpVoiRec.Controls.Add(this.lblWavW);
            this.grpVoiRec.Controls.Add(this.btnRecWav);
            this.grpVoiRec.Controls.Add(this.cbPlayAfout);
            this.grpVoiRec.Controls.Add(this.numboxRecWav);
            this.grpVoiRec.Controls.Add(this.lblVoiRecNo);
            this.grpVoiRec.Controls.Add(this.btnSelWav);
            this.grpVoiRec.Controls.Add(this.lblShowHisWav);
            this.grpVoiRec.Controls.Add(this.tbSelWav);
            this.grpVoiRec.Controls.Add(this.lblVoiRecFile);
            this.grpVoiRec.Location = new System.Drawing.Point(8, 8);
            this.grpVoiRec.Name = "grpVoiRec";
            this.grpVoiRec.Size = new System.Drawing.Size(600, 116);
            this.grpVoiRec.TabIndex = 0;
            this.grpVoiRec.TabStop = false;
            this.grpVoiRec.Text = "音声データの書き込み";
            // 
            // listBoxHisWav
            // 
            this.listBoxHisWav.FormattingEnabled = true;
            this.listBoxHisWav.HorizontalScrollbar = true;
            this.listBoxHisWav.ItemHeight = 12;
            this.listBoxHisWav.Location = new System.Drawing.Point(90, 40);
            this.listBoxHisWav.Name = "listBoxHisWav";
            this.listBoxHisWav.Size = new System.Drawing.Size(400, 64);
            this.listBoxHisWav.TabIndex = 11;
            this.listBoxHisWav.Visible = false;
            this.listBoxHisWav.Click += new System.EventHandler(this.listBoxHisWav_Click);
            this.listBoxHisWav.VisibleChanged += new System.EventHandler(this.listBoxHisWav_VisibleChanged);
            this.listBoxHisWav.KeyUp += new System.Windows.Forms.KeyEventHandler(this.listBoxHisWav_KeyUp);
            this.listBoxHisWav.Leave += new System.EventHandler(this.listBoxHisWav_Leave);
            this.listBoxHisWav.MouseHover += new System.EventHandler(this.listBoxHisWav_MouseHover);
            // 
            // btnShowWavExt
            // 
            this.btnShowWavExt.Location = new System.Drawing.Point(440, 48);
            this.btnShowWavExt.Name = "btnShowWavExt";
            this.btnShowWavExt.Size = new System.Drawing.Size(146, 23);
            this.btnShowWavExt.TabIndex = 10;
            this.btnShowWavExt.Text = "音声ファイルの変換...";
            this.btnShowWavExt.UseVisualStyleBackColor = true;
            this.btnShowWavExt.Click += new System.EventHandler(this.btnShowWavExt_Click);
            // 
            // progressBarWavW
            // 
            this.progressBarWavW.Location = new System.Drawing.Point(90, 82);
            this.progressBarWavW.Name = "progressBarWavW";
            this.progressBarWavW.Size = new System.Drawing.Size(400, 18);
            this.progressBarWavW.TabIndex = 9;
            this.progressBarWavW.Visible = false;
            // 
            // lblWavW
            // 
            this.lblWavW.AutoSize = true;
            this.lblWavW.Location = new System.Drawing.Point(12, 85);
            this.lblWavW.Name = "lblWavW";
            this.lblWavW.Size = new System.Drawing.Size(59, 12);
            this.lblWavW.TabIndex = 8;
            this.lblWavW.Text = "転送中 ...";
            this.lblWavW.Visible = false;
            // 
            // btnRecWav
            // 
            this.btnRecWav.Location = new System.Drawing.Point(230, 48);
            this.btnRecWav.Name = "btnRecWav";
            this.btnRecWav.Size = new System.Drawing.Size(100, 23);
            this.btnRecWav.TabIndex = 7;
            this.btnRecWav.Text = "書き込む";
            this.btnRecWav.UseVisualStyleBackColor = true;
            this.btnRecWav.Click += new System.EventHandler(this.btnRecWav_Click);
            // 
            // cbPlayAfout
            // 
            this.cbPlayAfout.AutoSize = true;
            this.cbPlayAfout.Location = new System.Drawing.Point(150, 52);
            this.cbPlayAfout.Name = "cbPlayAfout";
            this.cbPlayAfout.Size = new System.Drawing.Size(59, 16);
            this.cbPlayAfout.TabIndex = 6;
            this.cbPlayAfout.Text = "AFOUT";
            this.cbPlayAfout.UseVisualStyleBackColor = true;
            // 
            // numboxRecWav
            // 
            this.numboxRecWav.Location = new System.Drawing.Point(90, 50);
            this.numboxRecWav.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numboxRecWav.Name = "numboxRecWav";
            this.numboxRecWav.Size = new System.Drawing.Size(50, 19);
            this.numboxRecWav.TabIndex = 5;
            this.numboxRecWav.ValueChanged += new System.EventHandler(this.numboxRecWav_ValueChanged);
            // 
            // lblVoiRecNo
            // 
            this.lblVoiRecNo.AutoSize = true;
            this.lblVoiRecNo.Location = new System.Drawing.Point(12, 54);
            this.lblVoiRecNo.Name = "lblVoiRecNo";
            this.lblVoiRecNo.Size = new System.Drawing.Size(47, 12);
            this.lblVoiRecNo.TabIndex = 4;
            this.lblVoiRecNo.Text = "音声No.";
            // 
            // btnSelWav
            // 
            this.btnSelWav.Location = new System.Drawing.Point(512, 18);
            this.btnSelWav.Name = "btnSelWav";
            this.btnSelWav.Size = new System.Drawing.Size(74, 23);
            this.btnSelWav.TabIndex = 3;
            this.btnSelWav.Text = "参照...";
            this.btnSelWav.UseVisualStyleBackColor = true;
            this.btnSelWav.Click += new System.EventHandler(this.btnSelWav_Click);
            // 
            // lblShowHisWav
            // 
            this.lblShowHisWav.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblShowHisWav.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShowHisWav.Location = new System.Drawing.Point(490, 21);
            this.lblShowHisWav.Name = "lblShowHisWav";
            this.lblShowHisWav.Size = new System.Drawing.Size(18, 19);
            this.lblShowHisWav.TabIndex = 2;
            this.lblShowHisWav.Text = "▼";
            this.lblShowHisWav.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblShowHisWav.Click += new System.EventHandler(this.lblShowHisWav_Click);
            // 
            // tbSelWav
            // 
            this.tbSelWav.Location = new System.Drawing.Point(90, 21);
            this.tbSelWav.Name = "tbSelWav";
            this.tbSelWav.Size = new System.Drawing.Size(400, 19);
            this.tbSelWav.TabIndex = 1;
            // 
            // lblVoiRecFile
            // 
            this.lblVoiRecFile.AutoSize = true;
            this.lblVoiRecFile.Location = new System.Drawing.Point(12, 24);
            this.lblVoiRecFile.Name = "lblVoiRecFile";
            this.lblVoiRecFile.Size = new System.Drawing.Size(66, 12);
            this.lblVoiRecFile.TabIndex = 0;
            this.lblVoiRecFile.Text = "WAVファイル";
            // 
            // panelTerm
            // 
            this.panelTerm.Controls.Add(this.richTbTerm);
            this.panelTerm.Controls.Add(this.statusStripTerm);
            this.panelTerm.Controls.Add(this.toolStripTerm);
            this.panelTerm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTerm.Location = new System.Drawing.Point(0, 0);
            this.panelTerm.Name = "panelTerm";
            this.panelTerm.Size = new System.Drawing.Size(770, 484);
            this.panelTerm.TabIndex = 3;
            this.panelTerm.Visible = false;
            // 
            // richTbTerm
            // 
            this.richTbTerm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTbTerm.Font = new System.Drawing.Font("ＭＳ ゴシック", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.richTbTerm.Location = new System.Drawing.Point(0, 25);
            this.richTbTerm.Name = "richTbTerm";
            this.richTbTerm.Size = new System.Drawing.Size(770, 437);
            this.richTbTerm.TabIndex = 1;
            this.richTbTerm.Text = "";
            this.richTbTerm.KeyDown += new System.Windows.Forms.KeyEventHandler(this.richTbTerm_KeyDown);
            this.richTbTerm.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.richTbTerm_KeyPress);
            this.richTbTerm.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.richTbTerm_MouseDoubleClick);
            // 
            // statusStripTerm
            // 
            this.statusStripTerm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLblViewMd,
            this.toolStripStatusLblTermClr,
            this.toolStripStatusLblSelAll});
            this.statusStripTerm.Location = new System.Drawing.Point(0, 462);
            this.statusStripTerm.Name = "statusStripTerm";
            this.statusStripTerm.Size = new System.Drawing.Size(770, 22);
            this.statusStripTerm.SizingGrip = false;
            this.statusStripTerm.TabIndex = 2;
            this.statusStripTerm.Text = "statusStripTerm";
            // 
            // toolStripStatusLblViewMd
            // 
            this.toolStripStatusLblViewMd.Name = "toolStripStatusLblViewMd";
            this.toolStripStatusLblViewMd.Size = new System.Drawing.Size(659, 17);
            this.toolStripStatusLblViewMd.Spring = true;
            this.toolStripStatusLblViewMd.Text = "テキスト表示";
            this.toolStripStatusLblViewMd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLblTermClr
            // 
            this.toolStripStatusLblTermClr.IsLink = true;
            this.toolStripStatusLblTermClr.Name = "toolStripStatusLblTermClr";
            this.toolStripStatusLblTermClr.Size = new System.Drawing.Size(38, 17);
            this.toolStripStatusLblTermClr.Text = "クリア";
            this.toolStripStatusLblTermClr.Click += new System.EventHandler(this.toolStripStatusLblTermClr_Click);
            // 
            // toolStripStatusLblSelAll
            // 
            this.toolStripStatusLblSelAll.IsLink = true;
            this.toolStripStatusLblSelAll.Name = "toolStripStatusLblSelAll";
            this.toolStripStatusLblSelAll.Size = new System.Drawing.Size(41, 17);
            this.toolStripStatusLblSelAll.Text = "全選択";
            this.toolStripStatusLblSelAll.Click += new System.EventHandler(this.toolStripStatusLblSelAll_Click);
            // 
            // toolStripTerm
            // 
            this.toolStripTerm.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTerm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSplitBtnTmMode,
            this.toolStripSeparator7,
            this.toolStripBtnTermIntel,
            this.toolStripBtnTermFile,
            this.toolStripSeparator8,
            this.toolStripProgBarTerm,
            this.toolStripLblTermBar});
            this.toolStripTerm.Location = new System.Drawing.Point(0, 0);
            this.toolStripTerm.Name = "toolStripTerm";
            this.toolStripTerm.Size = new System.Drawing.Size(770, 25);
            this.toolStripTerm.TabIndex = 0;
            this.toolStripTerm.Text = "toolStripTerm";
            // 
            // toolStripSplitBtnTmMode
            // 
            this.toolStripSplitBtnTmMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripSplitBtnTmMode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemTm1,
            this.toolStripMenuItemTm2,
            this.toolStripMenuItemTm3});
            this.toolStripSplitBtnTmMode.Name = "toolStripSplitBtnTmMode";
            this.toolStripSplitBtnTmMode.Size = new System.Drawing.Size(71, 22);
            this.toolStripSplitBtnTmMode.Text = "表示切替";
            this.toolStripSplitBtnTmMode.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripSplitBtnTmMode_DropDownItemClicked);
            // 
            // toolStripMenuItemTm1
            // 
            this.toolStripMenuItemTm1.Checked = true;
            this.toolStripMenuItemTm1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemTm1.Name = "toolStripMenuItemTm1";
            this.toolStripMenuItemTm1.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemTm1.Text = "テキスト表示";
            // 
            // toolStripMenuItemTm2
            // 
            this.toolStripMenuItemTm2.Name = "toolStripMenuItemTm2";
            this.toolStripMenuItemTm2.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemTm2.Text = "HEX表示";
            // 
            // toolStripMenuItemTm3
            // 
            this.toolStripMenuItemTm3.Name = "toolStripMenuItemTm3";
            this.toolStripMenuItemTm3.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemTm3.Text = "HEX表示+ログ保存";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripBtnTermIntel
            // 
            this.toolStripBtnTermIntel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnTermIntel.Name = "toolStripBtnTermIntel";
            this.toolStripBtnTermIntel.Size = new System.Drawing.Size(131, 22);
            this.toolStripBtnTermIntel.Text = "Intel HEXファイル送信...";
            this.toolStripBtnTermIntel.Click += new System.EventHandler(this.toolStripBtnTermIntel_Click);
            // 
            // toolStripBtnTermFile
            // 
            this.toolStripBtnTermFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripBtnTermFile.Name = "toolStripBtnTermFile";
            this.toolStripBtnTermFile.Size = new System.Drawing.Size(83, 22);
            this.toolStripBtnTermFile.Text = "ファイル送信...";
            this.toolStripBtnTermFile.Click += new System.EventHandler(this.toolStripBtnTermFile_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripProgBarTerm
            // 
            this.toolStripProgBarTerm.Name = "toolStripProgBarTerm";
            this.toolStripProgBarTerm.Size = new System.Drawing.Size(150, 22);
            this.toolStripProgBarTerm.Visible = false;
            // 
            // toolStripLblTermBar
            // 
            this.toolStripLblTermBar.Name = "toolStripLblTermBar";
            this.toolStripLblTermBar.Size = new System.Drawing.Size(53, 22);
            this.toolStripLblTermBar.Text = "書込中...";
            this.toolStripLblTermBar.Visible = false;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.panelL);
            this.Controls.Add(this.toolStripInfoDisp);
            this.Controls.Add(this.richTextBox1);
            this.Controls.Add(this.toolStripLog);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TK-1660/TK-7590 設定ツール";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.toolStripLog.ResumeLayout(false);
            this.toolStripLog.PerformLayout();
            this.toolStripInfoDisp.ResumeLayout(false);
            this.toolStripInfoDisp.PerformLayout();
            this.panelL.ResumeLayout(false);
            this.panelLSmpl.ResumeLayout(false);
            this.splitContainerL.Panel1.ResumeLayout(false);
            this.splitContainerL.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerL)).EndInit();
            this.splitContainerL.ResumeLayout(false);
            this.panelLWzd.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.panelSmpl.ResumeLayout(false);
            this.panelSmplEdit.ResumeLayout(false);
            this.panelSmplEdit.PerformLayout();
            this.toolStripSmpl.ResumeLayout(false);
            this.toolStripSmpl.PerformLayout();
            this.panelSmplSel.ResumeLayout(false);
            this.panelSmplSel.PerformLayout();
            this.toolStripSmplSel.ResumeLayout(false);
            this.toolStripSmplSel.PerformLayout();
            this.toolStripSmplW.ResumeLayout(false);
            this.toolStripSmplW.PerformLayout();
            this.panelWzd.ResumeLayout(false);
            this.panelWzdInpBase.ResumeLayout(false);
            this.panelGaiyoBase.ResumeLayout(false);
            this.panelGaiyoBase.PerformLayout();
            this.panelWzdTop.ResumeLayout(false);
            this.panelWzdTop.PerformLayout();
            this.panelVoice.ResumeLayout(false);
            this.grpVoiDl.ResumeLayout(false);
            this.grpVoiDl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numboxVoiToWav2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numboxVoiToWav)).EndInit();
            this.grpVoiDel.ResumeLayout(false);
            this.grpVoiDel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numboxDelVoi)).EndInit();
            this.grpVoiRec.ResumeLayout(false);
            this.grpVoiRec.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numboxRecWav)).EndInit();
            this.panelTerm.ResumeLayout(false);
            this.panelTerm.PerformLayout();
            this.statusStripTerm.ResumeLayout(false);
            this.statusStripTerm.PerformLayout();
            this.toolStripTerm.ResumeLayout(false);
            this.toolStripTerm.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.IO.Ports.SerialPort serialPort1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exchgHexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exptHexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imptHexToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem xchgWavToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem upFirmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comOToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem comXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem opToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem Manu1toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manu2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manu3ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manu4ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manu5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem onhelToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem verToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripBtnGoSample;
        private System.Windows.Forms.ToolStripButton toolStripBtnGoWzd;
        private System.Windows.Forms.ToolStripButton toolStripBtnGoVoice;
        private System.Windows.Forms.ToolStripButton toolStripBtnGoTerm;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox toolStripComboComPort;
        private System.Windows.Forms.ToolStripButton toolStripBtnReCompt;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLblCurrConn;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLblLastKiki;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLblLastVer;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLbl1770Usb;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLblChkNew;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLblUpNew;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLblHttpErr;
        private System.Windows.Forms.ToolStrip toolStripLog;
        private System.Windows.Forms.ToolStripTextBox toolStripTBSendTxt;
        private System.Windows.Forms.ToolStripButton toolStripBtnSendTxt;
        private System.Windows.Forms.ToolStripButton toolStripBtnClear;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ToolStrip toolStripInfoDisp;
        private System.Windows.Forms.ToolStripLabel toolStripLblInfoDisp;
        private System.Windows.Forms.Panel panelL;
        private System.Windows.Forms.Panel panelLSmpl;
        private System.Windows.Forms.SplitContainer splitContainerL;
        private System.Windows.Forms.TreeView treeViewSample;
        private System.Windows.Forms.Label lblLSample;
        private System.Windows.Forms.TreeView treeViewMy;
        private System.Windows.Forms.Label lblLMy;
        private System.Windows.Forms.Panel panelLWzd;
        private System.Windows.Forms.TreeView treeViewWz;
        private System.Windows.Forms.Label lblLWzd;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelSmpl;
        private System.Windows.Forms.Panel panelSmplEdit;
        private System.Windows.Forms.Label lblToMaker;
        private System.Windows.Forms.Label lblNChgHelp;
        private System.Windows.Forms.TextBox tbSampleCmds;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblSmplCmds;
        private System.Windows.Forms.Label lblSmplNotes;
        private System.Windows.Forms.Label lblEditing;
        private System.Windows.Forms.Button btnEditSmpl;
        private System.Windows.Forms.TextBox tbSampleKiki;
        private System.Windows.Forms.Label lblSmplKiki;
        private System.Windows.Forms.TextBox tbSampleTtl;
        private System.Windows.Forms.Label lblSmplTtl;
        private System.Windows.Forms.ToolStrip toolStripSmpl;
        private System.Windows.Forms.ToolStripButton toolStripBtnSaveSmpl;
        private System.Windows.Forms.ToolStripButton toolStripBtnReSaveSmpl;
        private System.Windows.Forms.ToolStripButton toolStripBtnDelSmpl;
        private System.Windows.Forms.Label lblSmplBar;
        private System.Windows.Forms.Panel panelSmplSel;
        private System.Windows.Forms.ListView listViewSmplSel;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolStrip toolStripSmplSel;
        private System.Windows.Forms.ToolStripButton toolStripBtnDelRow;
        private System.Windows.Forms.ToolStripButton toolStripBtnUpRow;
        private System.Windows.Forms.ToolStripButton toolStripBtnDownRow;
        private System.Windows.Forms.ToolStripButton toolStripBtnClrRow;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripBtnSaveSets;
        private System.Windows.Forms.ToolStripButton toolStripBtnLoadSets;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripBtnWri0;
        private System.Windows.Forms.ToolStripButton toolStripBtnWri1;
        private System.Windows.Forms.ToolStrip toolStripSmplW;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton toolStripBtnW;
        private System.Windows.Forms.Panel panelWzd;
        private System.Windows.Forms.Panel panelWzdInpBase;
        private System.Windows.Forms.Panel panelWzdInp;
        private System.Windows.Forms.Panel panelWzdBtn;
        private System.Windows.Forms.Panel panelGaiyoBase;
        private System.Windows.Forms.TextBox notesTextBox;
        private System.Windows.Forms.Panel panelWzdTop;
        private System.Windows.Forms.TextBox kikiTextBox;
        private System.Windows.Forms.Label lblWzdKikiT;
        private System.Windows.Forms.Label lblWzdPage;
        private System.Windows.Forms.Label lblWzdPageT;
        private System.Windows.Forms.Label lblWzdTitle;
        private System.Windows.Forms.Panel panelVoice;
        private System.Windows.Forms.GroupBox grpVoiDl;
        private System.Windows.Forms.Label lblAboutVoiFile;
        private System.Windows.Forms.Label lblSetVoiToDef;
        private System.Windows.Forms.Button btnVoiToWav;
        private System.Windows.Forms.CheckBox ckVoiFolder;
        private System.Windows.Forms.Label lblVoiToHelp;
        private System.Windows.Forms.ComboBox cbSmplBit;
        private System.Windows.Forms.Label lblVoiDlBit;
        private System.Windows.Forms.ComboBox cbFileType;
        private System.Windows.Forms.Label lblVoiDlType;
        private System.Windows.Forms.NumericUpDown numboxVoiToWav2;
        private System.Windows.Forms.Label lblVoiDlTo;
        private System.Windows.Forms.NumericUpDown numboxVoiToWav;
        private System.Windows.Forms.Label lblVoiDlNo;
        private System.Windows.Forms.GroupBox grpVoiDel;
        private System.Windows.Forms.Button btnDelVoi;
        private System.Windows.Forms.Label lblVoiDelAll;
        private System.Windows.Forms.NumericUpDown numboxDelVoi;
        private System.Windows.Forms.Label lblVoiDelNo;
        private System.Windows.Forms.GroupBox grpVoiRec;
        private System.Windows.Forms.ListBox listBoxHisWav;
        private System.Windows.Forms.Button btnShowWavExt;
        private System.Windows.Forms.ProgressBar progressBarWavW;
        private System.Windows.Forms.Label lblWavW;
        private System.Windows.Forms.Button btnRecWav;
        private System.Windows.Forms.CheckBox cbPlayAfout;
        private System.Windows.Forms.NumericUpDown numboxRecWav;
        private System.Windows.Forms.Label lblVoiRecNo;
        private System.Windows.Forms.Button btnSelWav;
        private System.Windows.Forms.Label lblShowHisWav;
        private System.Windows.Forms.TextBox tbSelWav;
        private System.Windows.Forms.Label lblVoiRecFile;
        private System.Windows.Forms.Panel panelTerm;
        private System.Windows.Forms.RichTextBox richTbTerm;
        private System.Windows.Forms.StatusStrip statusStripTerm;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLblViewMd;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLblTermClr;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLblSelAll;
        private System.Windows.Forms.ToolStrip toolStripTerm;
        private System.Windows.Forms.ToolStripSplitButton toolStripSplitBtnTmMode;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTm1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTm2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTm3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton toolStripBtnTermIntel;
        private System.Windows.Forms.ToolStripButton toolStripBtnTermFile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgBarTerm;
        private System.Windows.Forms.ToolStripLabel toolStripLblTermBar;
    }
}
