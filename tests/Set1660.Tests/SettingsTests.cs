/*
 * Drives the setting trees, the setting editor, the send list, XML send-list files, the wizard and
 * the options dialog through real files on disk. Setting files are Shift-JIS text: the first line
 * is #model, lines starting with ; are notes, and the rest are commands. Tests write them into a
 * 設定テスト folder under the maker Sample folder or the My folder before creating the form, so the
 * trees load them, and delete those folders in finally. Small helpers walk trees by backslash
 * paths, mark edits as typed and flatten the send list into strings for comparison. The wizard is
 * tested both end to end against a Device and by feeding hand-written page text to its private
 * parser and command builder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Set1660.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// Setting files are written and read back in Shift-JIS, so the text compared matches what
        /// the form loads.
        /// </summary>
        static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");
        /// <summary>
        /// Sample and My are shared by several tests, each of which deletes the whole folder in
        /// finally; xUnit runs the tests of one class one after another, so they do not collide.
        /// </summary>
        static readonly string Sample = Path.Combine(Application.StartupPath, "Sample", "設定テスト");
        static readonly string My = Path.Combine(AppOrg.GetMyPath(), "設定テスト");

        /// <summary>
        /// Creates the parent folder first and returns the path, so the call can be nested as an
        /// argument.
        /// </summary>
        static string Write(string sFile, string sText)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(sFile));
            File.WriteAllText(sFile, sText, Sjis);
            return sFile;
        }

        /// <summary>
        /// Matches each backslash-separated segment against node Text one level at a time. It
        /// returns null at the first missing segment and otherwise the last node matched. A setting
        /// file shows as its name without .txt, so 設定テスト\着信\呼出 finds 着信\呼出.txt.
        /// </summary>
        static TreeNode Node(Form1 f, string sTree, string sPath)
        {
            TreeNode tn = null;
            TreeNodeCollection tnc = Ui.Get<TreeView>(f, sTree).Nodes;
            foreach (string s in sPath.Split('\\'))
            {
                tn = tnc.Cast<TreeNode>().FirstOrDefault(n => n.Text == s);
                if (tn == null) return null;
                tnc = tn.Nodes;
            }
            return tn;
        }

        /// <summary>
        /// Assigns SelectedNode rather than clicking, which raises the tree's selection events; the
        /// answers go to Ui.Answer together with that assignment for any prompt it raises.
        /// </summary>
        static List<string> Select(Form1 f, string sTree, string sPath, params object[] answers)
        {
            return Ui.Answer(() => Ui.Get<TreeView>(f, sTree).SelectedNode = Node(f, sTree, sPath), answers);
        }

        /// <summary>
        /// Order is title, model, notes, commands; assertions compare whole arrays in this order.
        /// </summary>
        static string[] Shown(Form1 f)
        {
            return new[] { "tbSampleTtl", "tbSampleKiki", "tbSampleNotes", "tbSampleCmds" }.Select(s => Ui.Get<TextBox>(f, s).Text).ToArray();
        }

        /// <summary>
        /// Assigning Text from code clears Modified in WinForms, so it is set back to true to make
        /// the form treat the change as typed.
        /// </summary>
        static void Edit(Form1 f, string sBox, string sText)
        {
            TextBox tb = Ui.Get<TextBox>(f, sBox);
            tb.Text = sText;
            tb.Modified = true;
        }

        /// <summary>
        /// Gives one title|model|commands string per row, pairing row i with entry i of
        /// selectedSampleCommands, so the list and the array must stay in step.
        /// </summary>
        static string[] Rows(Form1 f)
        {
            ArrayList al = Ui.Get<ArrayList>(f, "selectedSampleCommands");
            return Ui.Get<ListView>(f, "listViewSmplSel").Items.Cast<ListViewItem>().Select((r, i) => r.Text + "|" + r.SubItems[1].Text + "|" + al[i]).ToArray();
        }

        [Fact]
        public void MakerAndMySettingsInSubFoldersShowTheirContents()
        {
            // Note lines lose their ; and are joined with \r\n in the notes box, while the # line
            // fills the model box.
            Write(Path.Combine(Sample, "着信", "呼出.txt"), "#TK-1660\r\n;メモ1\r\n;メモ2\r\nATS100=3\r\nATS101=1\r\n");
            Write(Path.Combine(My, "私の.txt"), "#TK-7590\r\nATS10=5\r\n");
            Form1 f = Ui.NewForm1();
            try
            {
                Select(f, "treeViewSample", "設定テスト\\着信\\呼出");
                Assert.Equal(new[] { "呼出", "TK-1660", "メモ1\r\nメモ2", "ATS100=3\r\nATS101=1" }, Shown(f));
                // A maker setting cannot be deleted, whereas a My setting enables delete and
                // re-save. Selecting in the My tree clears the maker tree's selection.
                Assert.False(Ui.Get<ToolStripButton>(f, "toolStripBtnDelSmpl").Enabled);
                Select(f, "treeViewMy", "設定テスト\\私の");
                Assert.Equal(new[] { "私の", "TK-7590", "", "ATS10=5" }, Shown(f));
                Assert.True(Ui.Get<ToolStripButton>(f, "toolStripBtnDelSmpl").Enabled && Ui.Get<ToolStripButton>(f, "toolStripBtnReSaveSmpl").Enabled);
                Assert.Null(Ui.Get<TreeView>(f, "treeViewSample").SelectedNode);
                // Selecting a folder node leaves the last setting's contents shown.
                Select(f, "treeViewMy", "設定テスト");
                Assert.Equal("私の", Shown(f)[0]);
            }
            finally
            {
                f.Close();
                Directory.Delete(Sample, true);
                Directory.Delete(My, true);
            }
        }

        [Fact]
        public void EditedSettingIsSavedAsMySettingReSavedAndDeleted()
        {
            Write(Path.Combine(Sample, "元.txt"), "#TK-1660\r\n;メモ\r\nATS100=3\r\n");
            Form1 f = Ui.NewForm1();
            string sMy = Path.Combine(AppOrg.GetMyPath(), "編集テスト.txt");
            try
            {
                Select(f, "treeViewSample", "設定テスト\\元");
                // Editing unlocks the command box and relabels the edit button as a lock button.
                Ui.Click(f, "btnEditSmpl_Click");
                Assert.False(Ui.Get<TextBox>(f, "tbSampleCmds").ReadOnly);
                Assert.Equal("編集ロック", Ui.Get<Button>(f, "btnEditSmpl").Text);
                // Each bad case gives exactly one message: a blank title, a title with a slash, a
                // ;-line among the commands, and commands that are only whitespace.
                foreach (string[] c in new[] { new[] { " ", "ATS1=1", "設定名がありません。" }, new[] { "a/b", "ATS1=1", "設定名には「ファイル名" },
                    new[] { "x", "ATS1=1\r\n;ATS2=1", "コマンド欄では、" }, new[] { "x", " \r\n", "コマンドが1件も" } })
                {
                    Edit(f, "tbSampleTtl", c[0]);
                    Edit(f, "tbSampleCmds", c[1]);
                    Assert.StartsWith(c[2], Ui.Answer(() => Ui.Click(f, "toolStripBtnSaveSmpl_Click")).Single());
                }
                Edit(f, "tbSampleTtl", "編集テスト");
                Edit(f, "tbSampleCmds", "ATS100=5");
                Ui.Click(f, "toolStripBtnSaveSmpl_Click");
                // The new My file takes its name from the title and keeps the model and notes of
                // the setting it was edited from; only the commands change.
                Assert.Equal("#TK-1660\r\n;メモ\r\nATS100=5\r\n", File.ReadAllText(sMy, Sjis));
                Assert.Equal("編集テスト", Ui.Get<TreeView>(f, "treeViewMy").SelectedNode.Text);
                Assert.Equal(new[] { "編集テスト", "TK-1660", "メモ", "ATS100=5" }, Shown(f));
                // Saving selects the new node in the My tree and locks the editor again.
                Assert.True(Ui.Get<TextBox>(f, "tbSampleCmds").ReadOnly);

                Ui.Click(f, "btnEditSmpl_Click");
                Edit(f, "tbSampleCmds", "ATS100=7");
                // Leaving an unsaved edit asks first; with No the edited text stays and the maker
                // node is not selected.
                Assert.StartsWith("編集中の設定は保存されていません。", Select(f, "treeViewSample", "設定テスト\\元", DialogResult.No).Single());
                Assert.Equal("ATS100=7", Shown(f)[3]);
                Assert.Null(Ui.Get<TreeView>(f, "treeViewSample").SelectedNode);
                // Saving again under a title that already exists asks first; No leaves the file
                // with the earlier commands.
                Assert.StartsWith("同じ名前のマイ設定「編集テスト」", Ui.Answer(() => Ui.Click(f, "toolStripBtnSaveSmpl_Click"), DialogResult.No).Single());
                Assert.Contains("ATS100=5", File.ReadAllText(sMy, Sjis));
                // Re-save with Yes writes the current edit over the selected My setting.
                Ui.Answer(() => Ui.Click(f, "toolStripBtnReSaveSmpl_Click"), DialogResult.Yes);
                Assert.Equal("#TK-1660\r\n;メモ\r\nATS100=7\r\n", File.ReadAllText(sMy, Sjis));

                // Deleting with Yes removes the file and its node and empties all four boxes.
                Ui.Answer(() => Ui.Click(f, "toolStripBtnDelSmpl_Click"), DialogResult.Yes);
                Assert.False(File.Exists(sMy));
                Assert.Null(Node(f, "treeViewMy", "編集テスト"));
                Assert.Equal(new[] { "", "", "", "" }, Shown(f));
            }
            finally
            {
                f.Close();
                Directory.Delete(Sample, true);
                File.Delete(sMy);
            }
        }

        [Fact]
        public void SettingIsSavedAsMakerSettingForItsDeviceAndTheMakerTreeReloads()
        {
            // Maker settings live in per-model folders under Sample_MM_I47; the TK-1660 folder
            // shows as a top node of the maker tree.
            string sShacho = Path.Combine(Application.StartupPath, "Sample_MM_I47");
            string sNew = Path.Combine(sShacho, "TK-1660", "新規.txt");
            Write(Path.Combine(sShacho, "TK-1660", "元.txt"), "#TK-1660\r\nATS100=3\r\n");
            Form1 f = Ui.NewForm1();
            try
            {
                Select(f, "treeViewSample", "TK-1660\\元");
                Ui.Click(f, "btnEditSmpl_Click");
                Edit(f, "tbSampleKiki", "TK-9999");
                // A model outside TK-7590, TK-1660 and TK-1770 is refused with one listing message
                // before anything is written.
                Assert.Contains("[対象機器] に「TK-7590」か「TK-1660」か「TK-1770」を指定してください。", Ui.Answer(() => Ui.Click(f, "lblToMaker_Click")).Last());
                Edit(f, "tbSampleKiki", "TK-1660");
                Edit(f, "tbSampleTtl", "新規");
                // Yes confirms, and sNew answers the save dialog. The written file holds the model
                // and commands but not the title, and the maker tree reloads so the new node
                // appears.
                Ui.Answer(() => Ui.Click(f, "lblToMaker_Click"), DialogResult.Yes, sNew);
                Assert.Equal("#TK-1660\r\nATS100=3\r\n", File.ReadAllText(sNew, Sjis));
                Assert.NotNull(Node(f, "treeViewSample", "TK-1660\\新規"));
            }
            finally
            {
                f.Close();
                Directory.Delete(sShacho, true);
            }
        }

        [Fact]
        public void SendListAddsAskedValuesViewsMovesDeletesAndClearsRows()
        {
            // The bracketed label in this setting's commands is asked for when the row is added.
            Write(Path.Combine(Sample, "通知先.txt"), "#TK-1660\r\nAT&Z0=[あなたの電話番号]\r\nATS100=3\r\n");
            Write(Path.Combine(Sample, "呼出.txt"), "#TK-7590\r\nATS10=5\r\n");
            Form1 f = Ui.NewForm1();
            string sSeen = null;
            Action<Form> view = form => { sSeen = Ui.Control<TextBox>(form, "tbCmds").Text; form.Close(); };
            ListView lv = Ui.Get<ListView>(f, "listViewSmplSel");
            try
            {
                Select(f, "treeViewSample", "設定テスト\\通知先");
                // Cancelling the ask dialog adds no row.
                Ui.Answer(() => Ui.Click(f, "toolStripBtnW_Click"), (Action<Form>)(form => ((Button)form.CancelButton).PerformClick()));
                Assert.Empty(Rows(f));
                Ui.Answer(() => Ui.Click(f, "toolStripBtnW_Click"), (Action<Form>)(form =>
                {
                    // The ask form's single text box takes the answer, which replaces the
                    // bracketed label in the stored commands, as sA shows.
                    Ui.Find<TextBox>(form).Single().Text = "0312345678";
                    ((Button)form.AcceptButton).PerformClick();
                }));
                Select(f, "treeViewSample", "設定テスト\\呼出");
                Ui.Click(f, "toolStripBtnW_Click");
                string sA = "通知先|TK-1660|AT&Z0=0312345678\r\nATS100=3", sB = "呼出|TK-7590|ATS10=5";
                Assert.Equal(new[] { sA, sB }, Rows(f));

                // Up moves the selected row, the one added last, and the selection follows it to
                // index 0.
                Ui.Click(f, "toolStripBtnUpRow_Click");
                Assert.Equal(new[] { sB, sA }, Rows(f));
                Assert.Equal(0, lv.SelectedIndices[0]);
                // Double-click and F2 both open a viewer of the selected row's commands; view
                // reads them from tbCmds and closes it.
                Ui.Answer(() => Ui.Click(f, "listViewSmplSel_DoubleClick"), view);
                Assert.Equal("ATS10=5", sSeen);
                Ui.Click(f, "toolStripBtnDownRow_Click");
                Assert.Equal(new[] { sA, sB }, Rows(f));
                Ui.Answer(() => Ui.Call(f, "listViewSmplSel_KeyUp", null, new KeyEventArgs(Keys.F2)), view);
                Assert.Equal("ATS10=5", sSeen);
                // After Down the selected row is sB at index 1, so deleting it leaves only sA.
                Ui.Click(f, "toolStripBtnDelRow_Click");
                Assert.Equal(new[] { sA }, Rows(f));

                // With no row selected after the delete, each of these buttons shows the same
                // single message instead of acting.
                foreach (string s in new[] { "toolStripBtnDelRow_Click", "toolStripBtnUpRow_Click", "toolStripBtnDownRow_Click" })
                {
                    Assert.Equal(new[] { "行が選択されていません。" }, Ui.Answer(() => Ui.Click(f, s)));
                }
                // Clearing needs no selection and empties the list.
                Ui.Click(f, "toolStripBtnClrRow_Click");
                Assert.Empty(Rows(f));
            }
            finally
            {
                f.Close();
                Directory.Delete(Sample, true);
            }
        }

        [Fact]
        public void SendListIsSavedToXmlAndLoadedBack()
        {
            string sDir = Ui.TempDir(), sXml = Path.Combine(sDir, "送る設定.xml"), sOther = Path.Combine(sDir, "other.xml");
            // The file is well-formed XML but not in the send-list format, so loading it must be
            // refused.
            File.WriteAllText(sOther, "<?xml version=\"1.0\"?>\n<root><Name>x</Name></root>\n");
            Form1 f = Ui.NewForm1();
            try
            {
                // Rows are put in directly, the second with an empty model, to see that empty
                // fields survive the round trip.
                Ui.Get<ListView>(f, "listViewSmplSel").Items.AddRange(new[] { new ListViewItem(new[] { "通知先", "TK-1660" }), new ListViewItem(new[] { "呼出", "" }) });
                Ui.Get<ArrayList>(f, "selectedSampleCommands").AddRange(new[] { "AT&Z0=0312345678\r\nATS100=3", "ATS10=5" });
                string[] saRows = Rows(f);
                Ui.Answer(() => Ui.Click(f, "toolStripBtnSaveSets_Click"), sXml);
                Ui.Click(f, "toolStripBtnClrRow_Click");
                // Loading after a clear shows exactly one success message and gives back identical
                // rows.
                Assert.Equal(new[] { "ファイルから「送る設定」を正常に読み込みました。" }, Ui.Answer(() => Ui.Click(f, "toolStripBtnLoadSets_Click"), sXml));
                Assert.Equal(saRows, Rows(f));
                // With Yes first and then the path, the foreign file is refused and the rows
                // already shown stay as they were.
                Assert.Contains("このアプリケーション用のファイルではない", Ui.Answer(() => Ui.Click(f, "toolStripBtnLoadSets_Click"), DialogResult.Yes, sOther).Last());
                Assert.Equal(saRows, Rows(f));
            }
            finally
            {
                f.Close();
                Directory.Delete(sDir, true);
            }
        }

        [Fact]
        public void WizardRunsToItsEndAndTheDeviceHoldsItsCommands()
        {
            string sWz = Path.Combine(Application.StartupPath, "Wizard", "設定テスト");
            Directory.CreateDirectory(sWz);
            // The wizard file comes from the update-server stub data, five folders above the
            // startup path, and is copied into a test folder of the Wizard tree.
            File.Copy(Path.Combine(Application.StartupPath, "..", "..", "..", "..", "..", "stubs", "updateserver", "data", "Wizard", "TK-1660", "留守番電話設定.txt"),
                Path.Combine(sWz, "留守番電話設定.txt"));
            using (Device d = new Device("TK-1660AV 1.72"))
            {
                Form1 f = Ui.NewForm1();
                Panel pnlInp = Ui.Get<Panel>(f, "panelWzdInp"), pnlBtn = Ui.Get<Panel>(f, "panelWzdBtn");
                Func<string> page = () => Ui.Get<Label>(f, "lblWzdPage").Text;
                // Clicks the wizard button whose text is s and passes the given answers along.
                List<string> Press(string s, params object[] a) => Ui.Answer(() => Ui.Find<Button>(pnlBtn).First(b => b.Text == s).PerformClick(), a);
                try
                {
                    d.Select(f);
                    Ui.Click(f, "toolStripBtnGoWzd_Click");
                    Select(f, "treeViewWz", "設定テスト\\留守番電話設定");
                    // A required field left empty keeps the wizard on page 1 with one message.
                    Assert.Equal(new[] { "必須項目に未入力があります。" }, Press("次へ"));
                    Assert.Equal("1", page());
                    Ui.Find<TextBox>(pnlInp).Single().Text = "0312345678";
                    Press("次へ");
                    // The next page's combo box starts at index 1, and going back keeps the typed
                    // number.
                    Assert.Equal(1, Ui.Find<ComboBox>(pnlInp).Single().SelectedIndex);
                    Press("戻る");
                    Assert.Equal("0312345678", Ui.Find<TextBox>(pnlInp).Single().Text);
                    Press("次へ");
                    Ui.Find<ComboBox>(pnlInp).Single().SelectedIndex = 2;
                    // Answering No to cancelling keeps page 2 with the changed choice.
                    Assert.Equal(new[] { "このウィザードをキャンセルして終了しますか？" }, Press("キャンセル", DialogResult.No));
                    Assert.Equal("2", page());
                    Press("次へ");
                    Ui.Find<CheckBox>(pnlInp).Single().Checked = false;
                    // With the box unchecked, this button lands on page 5, passing over page 4.
                    Press("録音時間を省略");
                    Assert.Equal("5", page());
                    // Finishing sends to the device after Yes; afterwards only the back and exit
                    // buttons stay visible.
                    Assert.Contains("正常に書き込みました。", Press("完了して本体に送信", DialogResult.Yes));
                    Assert.Equal(new[] { "戻る", "終了" }, Ui.Find<Button>(pnlBtn).Where(b => b.Visible).Select(b => b.Text));

                    RichTextBox rtb = Ui.Get<RichTextBox>(f, "richTextBox1");
                    rtb.Clear();
                    // The query goes out through the send box. The loop polls up to 100 times at
                    // 50 ms, pumping messages with DoEvents so the form can take in the device's
                    // reply, until OK shows.
                    Ui.Get<ToolStripTextBox>(f, "toolStripTBSendTxt").Text = "ATS100?S101?S102?S109?";
                    Ui.Click(f, "toolStripBtnSendTxt_Click");
                    for (int i = 0; i < 100 && !rtb.Text.Contains("OK"); i++)
                    {
                        Thread.Sleep(50);
                        Application.DoEvents();
                    }
                    // Joining the non-empty lines with spaces makes the check independent of line
                    // breaks; the four values are those the wizard run left in S100, S101, S102
                    // and S109.
                    Assert.EndsWith("S109? 10 0 30 1 OK", string.Join(" ", rtb.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)));
                }
                finally
                {
                    f.Close();
                    Directory.Delete(sWz, true);
                }
            }
        }

        [Fact]
        public void OptionsMoveTheMyFolderCopyingItsDataAndReloadTheTree()
        {
            Write(Path.Combine(My, "移動.txt"), "ATS1=1\r\n");
            string sNew = Ui.TempDir();
            Form1 f = Ui.NewForm1();
            try
            {
                // The options dialog gets the new path and OK. The first message asks about
                // copying to the new folder, and Yes copies; the second reports the reload.
                List<string> msgs = Ui.Answer(() => Ui.Click(f, "opToolStripMenuItem_Click"), (Action<Form>)(form =>
                {
                    Ui.Control<TextBox>(form, "tbMyPath").Text = sNew;
                    ((Button)form.AcceptButton).PerformClick();
                }), DialogResult.Yes);
                Assert.Contains("新しい「マイ設定の保存先」にコピーしますか？", msgs[0]);
                Assert.Equal("新しい「マイ設定の保存先」からマイ設定を再読み込みしました。", msgs[1]);
                // pv_sMyPath now holds the new folder, and the copied file keeps its subfolder,
                // which the reloaded My tree shows.
                Assert.Equal(sNew, Ui.Get<string>(f, "pv_sMyPath"));
                Assert.True(File.Exists(Path.Combine(sNew, "設定テスト", "移動.txt")));
                Assert.NotNull(Node(f, "treeViewMy", "設定テスト\\移動"));
            }
            finally
            {
                // Clears the stored My path in the user registry key, so later tests and runs use
                // the default again.
                AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_MYPATH, "");
                f.Close();
                // My still names the old folder, since it was fixed when the class loaded.
                Directory.Delete(My, true);
                Directory.Delete(sNew, true);
            }
        }

        [Fact]
        public void WizardFileParserReadsPagesAndControlMarkupAndRefusesMalformedLines()
        {
            string sDir = Ui.TempDir();
            Form1 f = Ui.NewForm1();
            Panel pnlInp = Ui.Get<Panel>(f, "panelWzdInp");
            try
            {
                // The model line heads the file and @@@3 starts page 3, with ; giving notes.
                // [label<Need><Size:S>] is a required text box, [CK:...] a check box with Yes and
                // No commands, and [CB:...] a combo of text:value items. {..} lines hold buttons,
                // and @@@4 starts a second page.
                string sOk = Write(Path.Combine(sDir, "ok.txt"), "#TK-1660\r\n前置き\r\n@@@3\r\n;説明\r\nATS1=[番号<Need><Size:S>]\r\n"
                    + "[CK:使う<Yes:ATS2=1><No:ATS2=0><Def:Yes>]ATS3=[CB:回数<Val:1回:1><Val:3回:3><Def:1>]\r\n{BK:戻る}{@@@4:飛ぶ}{NX:次へ}\r\n@@@4\r\n{FN:完了}\r\n");
                Assert.True((bool)Ui.Call(f, "ShowWizard", sOk));
                ArrayList pages = Ui.Get<ArrayList>(f, "pb_alWzdPages");
                Assert.Equal(2, pages.Count);
                // Page and model come from the markup, and the notes begin with a line break
                // before 説明.
                Assert.Equal(new[] { "TK-1660", "3", "\r\n説明" }, new[] { "kikiTextBox", "lblWzdPage", "notesTextBox" }.Select(s => Ui.Get<Control>(f, s).Text));
                TextBox tb = Ui.Find<TextBox>(pnlInp).Single();
                // Size:S gives width 100, and Need adds * to the label.
                Assert.Equal(100, tb.Width);
                Assert.Contains(Ui.Find<Label>(pnlInp), l => l.Text == "番号*");
                // Def:Yes checks the box, and the combo's Def:1 selects by index, so 3回 is chosen
                // although the first value is 1.
                Assert.True(Ui.Find<CheckBox>(pnlInp).Single().Checked);
                ComboBox cb = Ui.Find<ComboBox>(pnlInp).Single();
                Assert.Equal(new[] { "1回", "3回" }, cb.Items.Cast<string>());
                Assert.Equal(1, cb.SelectedIndex);
                Assert.Equal(new[] { "戻る", "飛ぶ", "次へ" }, Ui.Find<Button>(Ui.Get<Panel>(f, "panelWzdBtn")).Select(b => b.Text));
                // The {@@@4:...} button stores 4 as the page it jumps to.
                Assert.Equal(4, Ui.Get<int>(f, "pb_nSkipTo"));
                // Each input in the page text gains <Ctrl:name><Inpt:> naming the control built
                // for it; GetWizardCommands later reads this.
                Assert.Contains("<Ctrl:" + tb.Name + "><Inpt:>]", (string)pages[0]);
                Assert.Contains("<Ctrl:" + cb.Name + "><Inpt:>]", (string)pages[0]);

                Ui.Click(f, "toolStripBtnGoWzd_Click");
                // The {@@@2:...} and {@@@3:...} buttons jump straight to the page numbered in
                // them.
                Assert.True((bool)Ui.Call(f, "ShowWizard", Write(Path.Combine(sDir, "jump.txt"), "@@@1\r\n{@@@2:二へ}{@@@3:三へ}\r\n@@@2\r\n{FN:完了}\r\n@@@3\r\n{FN:完了}\r\n")));
                Ui.Find<Button>(Ui.Get<Panel>(f, "panelWzdBtn")).First(b => b.Text == "二へ").PerformClick();
                Assert.Equal("2", Ui.Get<Label>(f, "lblWzdPage").Text);

                // The malformed cases are a non-numeric page number, a combo without Val items, a
                // field already carrying Ctrl and Inpt, and an unclosed button brace. For each,
                // ShowWizard returns false with one message and leaves no input controls.
                foreach (string s in new[] { "@@@x\r\n", "@@@1\r\nATS1=[CB:回数<Def:0>]\r\n", "@@@1\r\nATS1=[番号<Ctrl:><Inpt:>]\r\n", "@@@1\r\n{NX:次へ\r\n" })
                {
                    List<string> msgs = Ui.Answer(() => Assert.False((bool)Ui.Call(f, "ShowWizard", Write(Path.Combine(sDir, "ng.txt"), s))));
                    Assert.StartsWith("ウィザード・データを正常に読み取れませんでした。", msgs.Single());
                    Assert.Empty(pnlInp.Controls);
                }
            }
            finally
            {
                f.Close();
                Directory.Delete(sDir, true);
            }
        }

        /// <summary>
        /// Loads the pages and calls GetWizardCommands with a short slot preset to 9, which the
        /// method overwrites with a status. It returns that status, a colon, and the commands
        /// joined by |.
        /// </summary>
        static string WizardCommands(Form1 f, params string[] pages)
        {
            Ui.Set(f, "pb_alWzdPages", new ArrayList(pages));
            object[] a = { (short)9 };
            string[] cmds = (string[])Ui.Call(f, "GetWizardCommands", a);
            return a[0] + ":" + string.Join("|", cmds);
        }

        [Fact]
        public void WizardCommandsTakeComboValuesCheckBoxYesNoAndStopAtMissingRequiredFields()
        {
            Form1 f = Ui.NewForm1();
            try
            {
                const string CB = "ATS1=[CB:回数<Val:1回:1><Val:3回:3><Ctrl:c><Inpt:1>]\r\n";
                const string CK = "[CK:使う<Yes:ATS2=1><No:ATS2=0><Ctrl:k><Inpt:{0}>]\r\n";
                // On page 1 the combo's stored input 1 is an index, giving value 3, and No gives
                // ATS2=0, while notes and button lines add nothing. On page 2 the required field
                // holds 0312, and [x<Def:7>] has no Ctrl, so it uses its default 7. Status 1 means
                // complete.
                Assert.Equal("1:ATS1=3|ATS2=0|AT&Z0=0312|ATS5=7", WizardCommands(f, "@@@1\r\n;メモ\r\n" + CB + string.Format(CK, "No") + "{NX:次へ}\r\n",
                    "@@@2\r\nAT&Z0=[番号<Need><Ctrl:t><Inpt:0312>]\r\nATS5=[x<Def:7>]\r\n"));
                // A lower-case yes counts as Yes.
                Assert.Equal("1:ATS2=1", WizardCommands(f, "@@@1\r\n" + string.Format(CK, "yes")));
                // An empty required field gives status 0 and no commands, even with a valid first
                // page.
                Assert.Equal("0:", WizardCommands(f, "@@@1\r\n" + CB, "@@@2\r\nAT&Z0=[番号<Need><Ctrl:t><Inpt:>]\r\n"));
                Assert.Equal("0:", WizardCommands(f, "@@@1\r\n" + string.Format(CK, "")));
                // Index 2 is past the two combo items, and maybe is neither Yes nor No; each gives
                // -1 and no commands.
                Assert.Equal("-1:", WizardCommands(f, "@@@1\r\n" + CB.Replace("Inpt:1", "Inpt:2")));
                Assert.Equal("-1:", WizardCommands(f, "@@@1\r\n" + string.Format(CK, "maybe")));
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void GetTagInStrFindsATagOnlyWithinItsRange()
        {
            Form1 f = Ui.NewForm1();
            try
            {
                // Offsets in S: the first <Name> is at 9 and its </Name> ends at 23, <Kiki></Kiki>
                // spans 23 to 36, and the second <Name> is at 55 with its </Name> ending at 69,
                // the end of S.
                const string S = "<SendSet><Name>A</Name><Kiki></Kiki></SendSet><SendSet><Name>B</Name>";
                // Passes start, end, opening tag, closing tag and a preset x. GetTagInStr returns
                // the index just past the closing tag and puts the enclosed text in a[5];
                // otherwise it returns -1 and empties a[5].
                Func<int, int, string, string> tag = (nS, nE, sTag) =>
                {
                    object[] a = { S, nS, nE, "<" + sTag + ">", "</" + sTag + ">", "x" };
                    return Ui.Call(f, "GetTagInStr", a) + ":" + a[5];
                };
                Assert.Equal("23:A", tag(0, 36, "Name"));
                // A closing tag ending exactly at the end index still counts, and an empty element
                // gives an empty value.
                Assert.Equal("36:", tag(23, 36, "Kiki"));
                // An end of -1 searches to the end of S. A tag past the end index, an empty range,
                // a missing tag, or a start after the tag (60 is past <Kiki>) each give -1.
                Assert.Equal("69:B", tag(23, -1, "Name"));
                Assert.Equal("-1:", tag(23, 36, "Name"));
                Assert.Equal("-1:", tag(36, 36, "Name"));
                Assert.Equal("-1:", tag(0, -1, "Cmds"));
                Assert.Equal("-1:", tag(60, -1, "Kiki"));
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void AskedValuesReplaceEveryBracketedLabel()
        {
            // FillAsk is static on FormAsk and puts the dictionary's value in place of each
            // [label], at every place the label occurs.
            Func<string, string> fill = s => (string)Ui.Call(typeof(FormAsk), "FillAsk", s, new Dictionary<string, string> { { "番号", "03" }, { "内線", "12" } });
            Assert.Equal("AT&Z0=03\r\nAT&Z1=03,12", fill("AT&Z0=[番号]\r\nAT&Z1=[番号],[内線]"));
            Assert.Equal("ATS1=1", fill("ATS1=1"));
            // An unclosed or unopened bracket, nested brackets, a line break inside a label, or a
            // label missing from the dictionary each turn the whole result into ERR.
            foreach (string s in new[] { "AT&Z0=[番号", "AT&Z0=番号]", "AT&Z0=[[番号]]", "AT&Z0=[番\r\n号]", "AT&Z0=[不明]" })
            {
                Assert.Equal("ERR", fill(s));
            }
            // Reversed brackets give ERR from ShowMiniForm as well.
            Assert.Equal("ERR", FormAsk.ShowMiniForm("AT&Z0=]["));
        }
    }
}
