/*
 * Loads a Shift_JIS wizard text file, shows one page at a time as generated labels, inputs and
 * buttons, and on finish turns all pages into command lines sent through DoWriteRealDirect.
 * ShowWizard splits the file into page strings in pb_alWzdPages; ShowWizardPage parses one page,
 * builds its controls and stores the page text back with control names and input slots added.
 * Every navigation first calls UpdateWzdPage, which writes the current controls' values into that
 * page text, so it must run before the controls are rebuilt. GetWizardCommands then substitutes
 * the stored values into each bracketed field, and ClearWizard resets the screen on cancel, finish
 * or failure.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Media;
using MediaToolkit;


namespace Set1660
{
    /// <summary>
    /// Form1 の概要の説明です。
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        //ウィザード画面を表示
        private bool ShowWizard(string txtFile) {
            // Returns true only when the file was read and its first page was shown; a missing
            // file or a bad header shows an error and clears the wizard, while an exception only
            // shows its message.
            bool bRet = false;
            try {
                //指定のファイルが存在するかチェック
                if (!File.Exists(txtFile)) {
                    MessageBox.Show("ウィザード用ファイルが存在しないか、アクセス権限がありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // ClearWizard runs before returning so no controls from a previously loaded
                    // wizard stay on screen.
                    ClearWizard();
                    return false;
                }
                //
                string sPageNo = "";
                // bKiki lets only the first line starting with "#" count as the device name;
                // bPageLoop stays false until the first "@@@" header, so lines before it are
                // dropped.
                bool bKiki = false;
                bool bPageLoop = false;
                // Non-ASCII text in the wizard file must be Shift_JIS encoded to be read
                // correctly.
                System.Text.Encoding wzdEncoding = Encoding.GetEncoding("shift_jis");    //ファイルをSHIFT-JISで読み込み
                //
                //ウィザードを初期化
                lblWzdTitle.Text = Path.GetFileNameWithoutExtension(txtFile);
                lblWzdPage.Text = "";
                notesTextBox.Text = "";
                kikiTextBox.Text = "";
                // pb_nWzdMoveCnt counts successful page saves in UpdateWzdPage and restarts at
                // zero for each loaded wizard.
                pb_nWzdMoveCnt = 0;
                //ウィザードページ配列を初期化
                pb_alWzdPages.Clear();
                pb_nCurrPageIdx = 0;
                //ウィザードファイルを行毎に読み込んでページを作成
                int nPageIdx = 0;
                // Example: the lines "#DeviceA", "@@@1", ";Hello", "@@@2", "X=[Val]" give
                // kikiTextBox "DeviceA" and two pages, "@@@1\r\n;Hello\r\n" and
                // "@@@2\r\nX=[Val]\r\n".
                foreach (string vRow in File.ReadAllLines(txtFile, wzdEncoding)) {
                    //機器名
                    if (bKiki == false && vRow.StartsWith("#")) {
                        bKiki = true;
                        kikiTextBox.Text = vRow.Substring(1);
                    //ページ見出し行
                    } else if (vRow.StartsWith("@@@")) {
                        // Everything after "@@@" must pass ChkDTMFStr, otherwise the whole load is
                        // abandoned.
                        sPageNo = vRow.Substring(3);
                        if (!ChkDTMFStr(0, sPageNo, 0)) {
                            MessageBox.Show("ウィザード・データを正常に読み取れませんでした。\n\nフォーマットが不正です。\nファイルが壊れているか、ウィザード用のファイルでない可能性があります。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ClearWizard();
                            return false;
                        }
                        //ページ作成開始
                        bPageLoop = true;
                        //ページ見出しを配列に追加
                        pb_alWzdPages.Add(vRow + "\r\n");
                        // The header stays as the page's first line so ShowWizardPage can find the
                        // page by its "@@@N" prefix; the counter then points at this new page.
                        nPageIdx ++;
                    //ページ作成中
                    } else if (bPageLoop == true) {
                        // Lines are appended only to the most recent page; blank lines are kept
                        // too and pass through ShowWizardPage unchanged.
                        pb_alWzdPages[nPageIdx - 1] = pb_alWzdPages[nPageIdx - 1] + vRow + "\r\n";
                    }
                }
                //ウィザードの1ページ目を表示
                if (ShowWizardPage(-1)) {
                    bRet = true;
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRet;
        }
        //ウィザードの画面を作る
        private bool ShowWizardPage(int nPage) {
            // Finds the page whose header is "@@@" plus nPage, or the first page when nPage is
            // negative, rebuilds the input and button panels from its lines and stores the
            // rewritten page text back. Returns false, after an error box and ClearWizard, when no
            // page matches or parsing fails.
            bool bRet = false;
            try {
                //
                string sLineData;
                string sRowData;
                // sLabelText collects the ";" note lines for the notes box; sCtrlName and sInpVal
                // hold the name and value parsed from the bracketed field being processed.
                string sLabelText = "";
                string sPart;
                string sCtrlLabel;
                string sCtrlName = "";
                string sInpVal = "";
                //
                lblWzdPage.Text = "";
                notesTextBox.Text = "";
                //
                int nStart;
                int nEnd;
                int nEnd2;
                int nCnt;
                int nWid;
                int nLoop;
                //動的に配置したコントロールの高さ計算
                int nAutoCtrlCnt = 0;
                int nAutoInpPutTop = 10;
                int nAutoButtonLeft = 10;
                //ページ内にエラー定義がないか確認するフラグ
                bool bErrChk = false;
                //
                nLoop = pb_alWzdPages.Count;
                // Pages are searched in list order; the first match is built and the break at the
                // end exits, so at most one page is shown per call.
                for (int jj = 0; jj < nLoop; jj ++) {
                    sLineData = pb_alWzdPages[jj].ToString();
                    //最初の画面を表示する指示
                    if (nPage < 0) {
                        //-1で表示する場合はテキストファイルの最初のページ番号を表示する（テキストファイルが依存するので）
                        nStart = sLineData.IndexOf("\r\n");
                        // With nPage negative only the first list entry is examined: its header
                        // number is parsed and becomes nPage. A header with nothing after "@@@"
                        // (CRLF at index 3) or a non-numeric one ends the search with failure.
                        if (3 >= nStart) {
                            break;
                        }
                        if (!Int32.TryParse(sLineData.Substring(3, nStart - 3), out nPage)) {
                            break;
                        }
                    } else {
                        // The trailing CRLF in the match keeps "@@@1" from matching a page headed
                        // "@@@12".
                        if (!sLineData.StartsWith("@@@" + nPage.ToString() + "\r\n")) {
                            continue;
                        }
                    }
                    //
                    pb_nCurrPageIdx = jj;
                    //
                    lblWzdPage.Text = nPage.ToString();
                    //
                    sRowData = "@@@" + nPage.ToString() + "\r\n";


                    //テキスがサンザンなので呪文のように見えると思いますが人柱頑張って・・・

                    //画面を再配置するためにコントロール類を破棄
                    this.SuspendLayout();
                    // Disposing a control removes it from its panel's collection, so the loops
                    // walk from the end. pb_nCurrPageIdx already points at this page, which
                    // UpdateWzdPage relies on when the new controls are read back.
                    for (int i = panelWzdInp.Controls.Count - 1; 0 <= i; i --) {
                        panelWzdInp.Controls[i].Dispose();
                    }
                    for (int i = panelWzdBtn.Controls.Count - 1; 0 <= i; i --) {
                        panelWzdBtn.Controls[i].Dispose();
                    }
                    //
                    //行を解析して動的に操作ボタンと入力コントロールを作る
                    StringReader vStrReader = new StringReader(sLineData);
                    while (vStrReader.Peek() >= 0) {
                        sLineData = vStrReader.ReadLine();
                        // The header line is skipped because sRowData already starts with its own
                        // copy of it.
                        if (!sLineData.StartsWith("@@@")) {
                            if (sLineData.StartsWith(";")) {
                                //調整用メモ
                                if (!string.IsNullOrEmpty(sLabelText)) {
                                    sLabelText = sLabelText + "\r\n";
                                }
                                // Consecutive ";" lines are joined with CRLF, so ";a" and ";b"
                                // give the notes "a\r\nb".
                                sLabelText = sLabelText + sLineData.Substring(1);
                                //
                            } else if (sLineData.StartsWith("{")) {
                                //コントロール操作ボタン
                                //1つの行に複数ある場合を想定してループ
                                nEnd = 0;
                                nEnd2 = 0;
                                while (true) {
                                    nStart = sLineData.IndexOf("{", nEnd2);
                                    if (nStart == -1) {
                                        break;
                                    }
                                    //ひとまとまり抽出
                                    nEnd2 = sLineData.IndexOf("}", nStart);
                                    // A "{" without a closing "}" marks the page as malformed.
                                    if (nEnd2 <= 0) {
                                        bErrChk = true;
                                        break;
                                    }
                                    // sPart runs from this "{" to the end of the line and is only
                                    // used to test the prefix; an unknown prefix creates nothing
                                    // and the scan moves on to the next "{".
                                    sPart = sLineData.Substring(nStart);
                                    if (sPart.StartsWith("{BK:")) {
                                        //戻るボタン
                                        Button t_wzdBackBtn = new Button();
                                        t_wzdBackBtn.Name = "AutoBTN" + nAutoCtrlCnt.ToString();
                                        // The caption is the text between the four-character
                                        // prefix and "}", e.g. "{BK:Back}" gives "Back". Buttons
                                        // are 120 px wide and placed every 135 px from the left.
                                        t_wzdBackBtn.Text = sLineData.Substring(nStart + 4, nEnd2 - (nStart + 4));
                                        t_wzdBackBtn.Location = new Point(nAutoButtonLeft, 5);
                                        t_wzdBackBtn.Size = new Size(120, 24);
                                        t_wzdBackBtn.Click += new System.EventHandler(this.WzdBackBtn_Click);
                                        nAutoButtonLeft += 135;
                                        nAutoCtrlCnt += 1;
                                        panelWzdBtn.Controls.Add(t_wzdBackBtn);
                                    } else if (sPart.StartsWith("{CC:")) {
                                        //キャンセルボタン
                                        Button t_wzdCancelBtn = new Button();
                                        t_wzdCancelBtn.Name = "AutoBTN" + nAutoCtrlCnt.ToString();
                                        t_wzdCancelBtn.Text = sLineData.Substring(nStart + 4, nEnd2 - (nStart + 4));
                                        t_wzdCancelBtn.Location = new Point(nAutoButtonLeft, 5);
                                        t_wzdCancelBtn.Size = new Size(120, 24);
                                        t_wzdCancelBtn.Click += new System.EventHandler(this.WzdCancelBtn_Click);
                                        nAutoButtonLeft += 135;
                                        nAutoCtrlCnt += 1;
                                        panelWzdBtn.Controls.Add(t_wzdCancelBtn);
                                    } else if (sPart.StartsWith("{NX:")) {
                                        //次へボタン
                                        Button t_wzdNextBtn = new Button();
                                        t_wzdNextBtn.Name = "AutoBTN" + nAutoCtrlCnt.ToString();
                                        t_wzdNextBtn.Text = sLineData.Substring(nStart + 4, nEnd2 - (nStart + 4));
                                        t_wzdNextBtn.Location = new Point(nAutoButtonLeft, 5);
                                        t_wzdNextBtn.Size = new Size(120, 24);
                                        t_wzdNextBtn.Click += new System.EventHandler(this.WzdNextBtn_Click);
                                        nAutoButtonLeft += 135;
                                        nAutoCtrlCnt += 1;
                                        panelWzdBtn.Controls.Add(t_wzdNextBtn);
                                    } else if (sPart.StartsWith("{@@@")) {
                                        //ジャンプボタン
                                        nEnd = sLineData.IndexOf(":", nStart + 4, nEnd2 - (nStart + 4));
                                        if (nEnd == -1) {
                                            bErrChk = true;
                                            break;
                                        }
                                        sPart = sLineData.Substring(nStart + 4, nEnd - (nStart + 4));
                                        if (!ChkDTMFStr(0, sPart, 0)) {
                                            bErrChk = true;
                                            break;
                                        }
                                        // pb_nSkipTo is overwritten by each jump button, so after
                                        // the page is built it holds the last one's target; the
                                        // click handler reads Tag instead.
                                        pb_nSkipTo = Int32.Parse(sPart);
                                        Button t_wzdSkipBtn = new Button();
                                        t_wzdSkipBtn.Name = "AutoBTN" + nAutoCtrlCnt.ToString();
                                        t_wzdSkipBtn.Tag = pb_nSkipTo;
                                        t_wzdSkipBtn.Text = sLineData.Substring(nEnd + 1, nEnd2 - (nEnd + 1));
                                        t_wzdSkipBtn.Location = new Point(nAutoButtonLeft, 5);
                                        t_wzdSkipBtn.Size = new Size(120, 24);
                                        t_wzdSkipBtn.Click += new System.EventHandler(this.WzdSkipBtn_Click);
                                        nAutoButtonLeft += 135;
                                        nAutoCtrlCnt += 1;
                                        panelWzdBtn.Controls.Add(t_wzdSkipBtn);
                                    } else if (sPart.StartsWith("{FN:")) {
                                        // The finish button is 200 px wide, and two hidden buttons
                                        // are created with it. Their names start with
                                        // "AutoBTNFinBk" and "AutoBTNFinEd", which is how
                                        // WzdFinBtn_Click picks them out and shows them after a
                                        // successful send.
                                        Button t_wzdFinBtn = new Button();
                                        t_wzdFinBtn.Name = "AutoBTN" + nAutoCtrlCnt.ToString();
                                        t_wzdFinBtn.Text = sLineData.Substring(nStart + 4, nEnd2 - (nStart + 4));
                                        t_wzdFinBtn.Location = new Point(nAutoButtonLeft, 5);
                                        t_wzdFinBtn.Size = new Size(200, 24);
                                        t_wzdFinBtn.Click += new System.EventHandler(this.WzdFinBtn_Click);
                                        nAutoButtonLeft += 135;
                                        nAutoCtrlCnt += 1;
                                        panelWzdBtn.Controls.Add(t_wzdFinBtn);

                                        Button t_wzdFinBkBtn = new Button();
                                        t_wzdFinBkBtn.Visible = false;
                                        t_wzdFinBkBtn.Name = "AutoBTNFinBk" + nAutoCtrlCnt.ToString();
                                        t_wzdFinBkBtn.Text = "戻る";
                                        t_wzdFinBkBtn.Location = new Point(10, 5);
                                        t_wzdFinBkBtn.Size = new Size(120, 24);
                                        t_wzdFinBkBtn.Click += new System.EventHandler(this.WzdFinBkBtn_Click);
                                        nAutoCtrlCnt += 1;
                                        panelWzdBtn.Controls.Add(t_wzdFinBkBtn);

                                        Button t_wzdFinEndBtn = new Button();
                                        t_wzdFinEndBtn.Visible = false;
                                        t_wzdFinEndBtn.Name = "AutoBTNFinEd" + nAutoCtrlCnt.ToString();
                                        t_wzdFinEndBtn.Text = "終了";
                                        t_wzdFinEndBtn.Location = new Point(145, 5);
                                        t_wzdFinEndBtn.Size = new Size(120, 24);
                                        t_wzdFinEndBtn.Click += new System.EventHandler(this.WzdFinEndBtn_Click);
                                        nAutoCtrlCnt += 1;
                                        panelWzdBtn.Controls.Add(t_wzdFinEndBtn);
                                    }
                                }
                                // A malformed button stops the per-line loop; the check after the
                                // line ends the outer loop as well.
                                if (bErrChk) {
                                    break;
                                }
                            } else {
                                //入力系
                                //1つの行に複数ある場合を想定してループ
                                nEnd = 0;
                                nEnd2 = 0;
                                while (true) {
                                    //コントロールの外枠全体を切り出す
                                    nStart = sLineData.IndexOf("[", nEnd2);
                                    if (nStart == -1) {
                                        break;
                                    }
                                    // A "[" without a later "]" marks the page as malformed.
                                    nEnd2 = sLineData.IndexOf("]", nStart);
                                    if (nEnd2 == -1) {
                                        bErrChk = true;
                                        break;
                                    }
                                    //コントロールの固有名
                                    nEnd = sLineData.IndexOf("<Ctrl:", nStart, nEnd2 - nStart);
                                    if (nEnd == -1) {
                                        //なければ自動的に名前つける
                                        sLineData = sLineData.Substring(0, nEnd2) + "<Ctrl:><Inpt:>" + sLineData.Substring(nEnd2);
                                        nEnd2 = sLineData.IndexOf("]", nStart);

                                        sCtrlName = "";
                                        sInpVal = "";

                                        //デフォルト設定
                                        nEnd = sLineData.IndexOf("<Def:", nStart, nEnd2 - nStart);
                                        if (nEnd >= 0) {
                                            //終了位置
                                            nCnt = sLineData.IndexOf(">", nEnd + 5);
                                            // The ">" ending the default must lie inside this
                                            // field, otherwise the page fails.
                                            if (nCnt > nEnd2 || nCnt == -1) {
                                                bErrChk = true;
                                                break;
                                            }
                                            sInpVal = sLineData.Substring(nEnd + 5, nCnt - (nEnd + 5));
                                        }
                                    } else {
                                        //終了位置
                                        nCnt = sLineData.IndexOf(">", nEnd + 6);
                                        // A field that already has a name, as on a revisited page,
                                        // gets both its name and its current <Inpt:> value from
                                        // the page text; an empty name "<Ctrl:>" is rejected here.
                                        if (nCnt > nEnd2 || nCnt == -1 || nCnt == (nEnd + 6)) {
                                            bErrChk = true;
                                            break;
                                        }
                                        sCtrlName = sLineData.Substring(nEnd + 6, nCnt - (nEnd + 6));

                                        //デフォルト設定
                                        nEnd = sLineData.IndexOf("<Inpt:", nStart, nEnd2 - nStart);
                                        // A named field without an <Inpt:> tag is treated as
                                        // malformed.
                                        if (nEnd == -1) {
                                            bErrChk = true;
                                            break;
                                        }
                                        //終了位置
                                        nCnt = sLineData.IndexOf(">", nEnd + 6);
                                        if (nCnt > nEnd2 || nCnt == -1) {
                                            bErrChk = true;
                                            break;
                                        }
                                        sInpVal = sLineData.Substring(nEnd + 6, nCnt - (nEnd + 6));
                                    }

                                    //ラベル設定
                                    nEnd = sLineData.IndexOf("<", nStart, nEnd2 - nStart);
                                    if (nEnd > 0) {
                                        sCtrlLabel = sLineData.Substring(nStart + 1, nEnd - (nStart + 1));
                                    } else {
                                        sCtrlLabel = "";
                                    }
                                    //必須項目になってるか
                                    nEnd = sLineData.IndexOf("<Need>", nStart, nEnd2 - nStart);
                                    // A <Need> tag anywhere in the field marks it as required,
                                    // shown as a trailing "*" on the label.
                                    if (nEnd >= 0){
                                        sCtrlLabel += "*";
                                    }

                                    // sPart is the field from "[" up to but not including "]",
                                    // used for the type prefix and the combo options.
                                    sPart = sLineData.Substring(nStart, nEnd2 - nStart);

                                    //コンボボックス
                                    if (sPart.StartsWith("[CB:")) {
                                        //コンボボックスのラベル
                                        Label t_autoLbl = new Label();
                                        // Combo fields start with "[CB:"; Substring(3) drops "CB:"
                                        // from the label, so "CB:Mode*" shows "Mode*". The label
                                        // row takes 15 px and the combo row 30 px.
                                        t_autoLbl.AutoSize = true;
                                        t_autoLbl.Name = "AutoLBL" + nAutoCtrlCnt.ToString();
                                        t_autoLbl.Text = sCtrlLabel.Substring(3);
                                        t_autoLbl.Location = new Point(10, nAutoInpPutTop);
                                        nAutoInpPutTop += 15;
                                        nAutoCtrlCnt += 1;
                                        panelWzdInp.Controls.Add(t_autoLbl);
                                        //コンボボックスの幅指定
                                        if (sLineData.IndexOf("<Size:L>", nStart, nEnd2 - nStart) >= 0) {
                                            nWid = 400;                                             //大
                                        } else if (sLineData.IndexOf("<Size:S>", nStart, nEnd2 - nStart) >= 0) {
                                            nWid = 100;                                             //小
                                        } else {
                                            nWid = 200;                                             //中
                                        }
                                        //コンボボックス
                                        ComboBox t_autoCB = new ComboBox();
                                        if (string.IsNullOrEmpty(sCtrlName)) {
                                            // The auto name is written into the empty "<Ctrl:>" of
                                            // the line so UpdateWzdPage can later find this
                                            // control's field by name. The suffix follows the
                                            // label's, e.g. the first combo on a page gets label
                                            // AutoLBL0 and combo AutoCB1.
                                            t_autoCB.Name = "AutoCB" + nAutoCtrlCnt.ToString();
                                            //コントロール名を自動記入しているのでここで書き戻さないとダメ（戻すとき見つけてくれないので）
                                            sLineData = sLineData.Replace("<Ctrl:>", "<Ctrl:" + t_autoCB.Name + ">");
                                        } else {
                                            t_autoCB.Name = sCtrlName;
                                        }
                                        //
                                        nEnd = sPart.IndexOf("<Val:");
                                        // Each option is written "<Val:display:value>"; the combo
                                        // lists the text between "<Val:" and the next ":", while
                                        // GetWizardCommands later sends the part after the last
                                        // ":". Example: "<Val:Low:1><Val:High:2>" lists "Low" and
                                        // "High".
                                        while (nEnd >= 0) {
                                            nCnt = sPart.IndexOf(":", nEnd + 5);
                                            if (nCnt == -1) {
                                                bErrChk = true;
                                                break;
                                            }
                                            t_autoCB.Items.Add(sPart.Substring(nEnd + 5, nCnt - (nEnd + 5)));
                                            nEnd = sPart.IndexOf("<Val:", nCnt);
                                        }
                                        // A combo with no options, or an option without a ":",
                                        // fails the page.
                                        if (bErrChk || t_autoCB.Items.Count == 0) {
                                            bErrChk = true;
                                            break;
                                        }
                                        // The stored value is an item index and is applied only if
                                        // ChkDTMFStr accepts it; otherwise the combo starts
                                        // unselected, which UpdateWzdPage refuses to save.
                                        if (ChkDTMFStr(0, sInpVal, 0)) {
                                            t_autoCB.SelectedIndex = Int32.Parse(sInpVal);
                                        }
                                        // DropDownList keeps the user to the listed options, so
                                        // the saved value is an index or -1.
                                        t_autoCB.DropDownStyle = ComboBoxStyle.DropDownList;
                                        t_autoCB.Location = new Point(10, nAutoInpPutTop);
                                        t_autoCB.Size = new Size(nWid, 19);
                                        nAutoInpPutTop += 30;
                                        nAutoCtrlCnt += 1;
                                        panelWzdInp.Controls.Add(t_autoCB);

                                    //チェックボックス
                                    } else if (sPart.StartsWith("[CK:")) {
                                        //チェックボックスは横の方にラベルがある
                                        Label t_autoCkLbl = new Label();
                                        t_autoCkLbl.AutoSize = true;
                                        t_autoCkLbl.Name = "AutoLBL" + nAutoCtrlCnt.ToString();
                                        t_autoCkLbl.Text = sCtrlLabel.Substring(3);
                                        t_autoCkLbl.Location = new Point(10 + 20, nAutoInpPutTop + 5);
                                        nAutoCtrlCnt += 1;
                                        panelWzdInp.Controls.Add(t_autoCkLbl);
                                        //チェックボックス
                                        CheckBox t_autoCheck = new CheckBox();
                                        if (string.IsNullOrEmpty(sCtrlName)) {
                                            t_autoCheck.Name = "AutoCB" + nAutoCtrlCnt.ToString();
                                            //コントロール名を自動記入しているのでここで書き戻さないとダメ（戻すとき見つけてくれないので）
                                            sLineData = sLineData.Replace("<Ctrl:>", "<Ctrl:" + t_autoCheck.Name + ">");
                                        } else {
                                            t_autoCheck.Name = sCtrlName;
                                        }
                                        // Only "yes" in any letter case checks the box; any other
                                        // value, including an empty slot, leaves it cleared.
                                        if (sInpVal.Equals("yes", StringComparison.OrdinalIgnoreCase)) {
                                            t_autoCheck.Checked = true;
                                        }
                                        t_autoCheck.Location = new Point(10, nAutoInpPutTop);
                                        nAutoInpPutTop += 35;
                                        nAutoCtrlCnt += 1;
                                        panelWzdInp.Controls.Add(t_autoCheck);

                                    //その他入力
                                    } else {
                                        //テキストボックスのラベル
                                        Label t_autoTbLbl = new Label();
                                        t_autoTbLbl.AutoSize = true;
                                        t_autoTbLbl.Name = "AutoLBL" + nAutoCtrlCnt.ToString();
                                        t_autoTbLbl.Text = sCtrlLabel;
                                        t_autoTbLbl.Location = new Point(10, nAutoInpPutTop);
                                        nAutoInpPutTop += 15;
                                        nAutoCtrlCnt += 1;
                                        panelWzdInp.Controls.Add(t_autoTbLbl);
                                        //テキストボックスの幅指定
                                        if (sLineData.IndexOf("<Size:L>", nStart, nEnd2 - nStart) >= 0) {
                                            nWid = 400;                                             //大
                                        } else if (sLineData.IndexOf("<Size:S>", nStart, nEnd2 - nStart) >= 0) {
                                            nWid = 100;                                             //小
                                        } else {
                                            nWid = 200;                                             //中
                                        }
                                        //テキストボックス
                                        TextBox t_autoTB = new TextBox();
                                        if (string.IsNullOrEmpty(sCtrlName)) {
                                            t_autoTB.Name = "AutoTB" + nAutoCtrlCnt.ToString();
                                            //コントロール名を自動記入しているのでここで書き戻さないとダメ（戻すとき見つけてくれないので）
                                            sLineData = sLineData.Replace("<Ctrl:>", "<Ctrl:" + t_autoTB.Name + ">");
                                        } else {
                                            t_autoTB.Name = sCtrlName;
                                        }
                                        // The text box starts with the stored or default value; an
                                        // empty value leaves it blank.
                                        if (!string.IsNullOrEmpty(sInpVal)) {
                                            t_autoTB.Text = sInpVal;
                                        }
                                        t_autoTB.Location = new Point(10, nAutoInpPutTop);
                                        t_autoTB.Size = new Size(nWid, 19);
                                        nAutoInpPutTop += 30;
                                        nAutoCtrlCnt += 1;
                                        panelWzdInp.Controls.Add(t_autoTB);
                                    }
                                }
                            }
                            // The line, with any auto names now filled in, is appended to the new
                            // page text.
                            sRowData = sRowData + sLineData + "\r\n";
                        }
                        if (bErrChk) {
                            break;
                        }
                    }

                    //@@@行だけの場合
                    if (panelWzdInp.Controls.Count == 0) {
                        //コントロールなし
                        //説明欄の高さを調整
                        panelWzdInpBase.Visible = false;
                        panelWzdInpBase.Dock = DockStyle.None;
                        panelGaiyoBase.Dock = DockStyle.Fill;
                        panelGaiyoBase.Visible = true;
                    } else if (string.IsNullOrWhiteSpace(sLabelText)) {
                        //説明欄なし
                        //入力コントロールの高さを調整
                        panelGaiyoBase.Visible = false;
                        panelGaiyoBase.Dock = DockStyle.None;
                        panelWzdInpBase.Dock = DockStyle.Fill;
                        panelWzdInpBase.Visible = true;
                    } else {
                        //説明欄の行数と高さを調整する計算
                        nCnt = 1;
                        StringReader vStrReader2 = new StringReader(sLabelText);
                        while (vStrReader2.Peek() >= 0) {
                            sPart = vStrReader2.ReadLine();
                            if (sPart.Length <= 60) {
                                nCnt += 1;
                            } else {
                                nCnt += (int)Math.Ceiling((double)sPart.Length / 60);
                            }
                        }
                        vStrReader2.Close();
                        vStrReader2.Dispose();
                        if (nCnt <= 3) {
                            panelGaiyoBase.Height = 76;
                        } else if (nCnt <= 4) {
                            panelGaiyoBase.Height = 90;
                        } else if (nCnt <= 5) {
                            panelGaiyoBase.Height = 105;
                        } else if (nCnt <= 6) {
                            panelGaiyoBase.Height = 121;
                        } else if (nCnt <= 7) {
                            panelGaiyoBase.Height = 137;
                        } else if (nCnt <= 8) {
                            panelGaiyoBase.Height = 153;
                        } else {
                            panelGaiyoBase.Height = 169;
                        }
                        panelGaiyoBase.Dock = DockStyle.Top;
                        panelWzdInpBase.Dock = DockStyle.Fill;
                        panelGaiyoBase.Visible = true;
                        panelWzdInpBase.Visible = true;
                    }
                    // Layout is resumed without forcing an immediate pass. A parse error is
                    // checked only after the panels are arranged and then falls through to the
                    // failure message below.
                    this.ResumeLayout(false);
                    if (bErrChk) {
                        break;
                    }
                    // Only on success are the notes shown and the rewritten text stored, so the
                    // next UpdateWzdPage and later visits see the control names and input slots
                    // added above.
                    notesTextBox.Text = "\r\n" + sLabelText;
                    pb_alWzdPages[jj] = sRowData;
                    bRet = true;
                    break;
                }
                //
            } catch (Exception ex) {
                // This balances the SuspendLayout taken inside the loop when an exception is
                // thrown while the page is being built.
                this.ResumeLayout(false);
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            if (!bRet) {
                // Any false result, whether no page matched, the header number could not be parsed
                // or a field was malformed, ends the wizard. For example, Next on page 3 of a file
                // with no "@@@4" page closes it.
                MessageBox.Show("ウィザード・データを正常に読み取れませんでした。\n\nウィザード画面がロードできません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ClearWizard();
            }
            return bRet;
        }

        //チェックして送信実行するコマンドリスト作る
        private string[] GetWizardCommands(ref short nResult) {
            // Walks every stored page in list order, including pages never displayed, and turns
            // each input line into a command by replacing each "[...]" field with its value.
            // nResult is 1 with the commands, 0 when a required value is missing, or -1 for a
            // malformed field or an exception; the last two return an empty array.
            try {
                int Idx;
                int nEnd;
                int nCnt;
                int m_nIdx;
                int m_nCnt;
                string m_sRowData;
                //
                StringReader vStrReader;
                string m_vRow;
                //
                bool bErrChk = false;
                bool bNdChk = false;
                //
                int nDefWd_Chk;
                int nDefWd_Poss;
                string sDefWrd;
                ArrayList arrWzdCmds = new ArrayList();
                int nLoop;

                nLoop = pb_alWzdPages.Count;
                for (Idx = 0; Idx < nLoop; Idx ++) {
                    vStrReader = new StringReader(pb_alWzdPages[Idx].ToString());
                    while (vStrReader.Peek() >= 0) {
                        m_vRow = vStrReader.ReadLine();
                        // Header, ";" note and "{" button lines produce no command; every other
                        // line, even one without fields, becomes a command if it is not blank.
                        if (!m_vRow.StartsWith("@@@") && !m_vRow.StartsWith(";") && !m_vRow.StartsWith("{")) {
                            nDefWd_Chk = 0;
                            nDefWd_Poss = 0;
                            while (true) {
                                //コントロールの外枠全体を切り出す
                                nDefWd_Chk = m_vRow.IndexOf("[", nDefWd_Poss);
                                if (nDefWd_Chk == -1) {
                                    break;
                                }
                                nDefWd_Poss = m_vRow.IndexOf("]", nDefWd_Chk);
                                if (nDefWd_Poss == -1) {
                                    bErrChk = true;
                                    break;
                                }
                                sDefWrd = "";
                                //入力値
                                nEnd = m_vRow.IndexOf("<Inpt:", nDefWd_Chk, nDefWd_Poss - nDefWd_Chk);
                                if (nEnd >= 0) {
                                    //終了位置
                                    nCnt = m_vRow.IndexOf(">", nEnd + 6);
                                    if (nCnt > nDefWd_Poss || nCnt == -1) {
                                        bErrChk = true;
                                        break;
                                    }
                                    sDefWrd = m_vRow.Substring(nEnd + 6, nCnt - (nEnd + 6));
                                    //デフォルト設定
                                } else {
                                    nEnd = m_vRow.IndexOf("<Def:", nDefWd_Chk, nDefWd_Poss - nDefWd_Chk);
                                    if (nEnd >= 0) {
                                        //終了位置
                                        nCnt = m_vRow.IndexOf(">", nEnd + 5);
                                        if (nCnt > nDefWd_Poss || nCnt == -1) {
                                            bErrChk = true;
                                            break;
                                        }
                                        sDefWrd = m_vRow.Substring(nEnd + 5, nCnt - (nEnd + 5));
                                    }
                                }

                                // m_sRowData is the field without its closing "]", used to tell
                                // the field type and to read combo options.
                                m_sRowData = m_vRow.Substring(nDefWd_Chk, nDefWd_Poss - nDefWd_Chk);
                                if (m_sRowData.StartsWith("[CB:")) {
                                    //コンボボックスの場合は候補が必ずあるはず（作成時）
                                    if (string.IsNullOrWhiteSpace(sDefWrd)) {
                                        //空白なら未入力と判断
                                        bNdChk = true;
                                        break;
                                    } else {
                                        // A combo always needs a value, and a blank one counts as
                                        // missing. The value is an option index and is mapped to
                                        // the sent value of that option.
                                        if (!ChkDTMFStr(0, sDefWrd, 0)) {
                                            bErrChk = true;
                                            break;
                                        }
                                        //
                                        m_nIdx = Int32.Parse(sDefWrd);
                                        // m_nCnt counts <Val: tags from 0; at the chosen index the
                                        // sent value is the text between the last ":" and ">".
                                        // Example: "[CB:Mode<Val:Low:1><Val:High:2>..." with index
                                        // 1 yields "2". An index past the last option leaves
                                        // m_nCnt below m_nIdx and fails below.
                                        m_nCnt = -1;
                                        nEnd = m_sRowData.IndexOf("<Val:");
                                        while (nEnd >= 0) {
                                            m_nCnt ++;
                                            if (m_nCnt == m_nIdx) {
                                                nCnt = m_sRowData.IndexOf(">",nEnd + 5);
                                                if (nCnt == -1) {
                                                    bErrChk = true;
                                                    break;
                                                } else {
                                                    nEnd = m_sRowData.LastIndexOf(":", nCnt, nCnt - (nEnd + 5));
                                                    if (nEnd == -1) {
                                                        bErrChk = true;
                                                        break;
                                                    }
                                                    sDefWrd = m_sRowData.Substring(nEnd + 1, nCnt - (nEnd + 1));
                                                    break;
                                                }
                                            }
                                            nEnd = m_sRowData.IndexOf("<Val:", nEnd + 5);
                                        }
                                        if (bErrChk) {
                                            break;
                                        }
                                        if (m_nCnt != m_nIdx) {
                                            bErrChk = true;
                                            break;
                                        }
                                    }
                                } else if (m_sRowData.StartsWith("[CK:")) {
                                    //
                                    //未選択なら未入力扱い
                                    if (string.IsNullOrWhiteSpace(sDefWrd)) {
                                        //空白なら未入力と判断
                                        bNdChk = true;
                                        break;
                                    } else {
                                        // A check field sends the text of its <Yes:...> or
                                        // <No:...> tag for a stored "Yes" or "No" in any case; a
                                        // blank value counts as missing, and any other value or a
                                        // missing tag is an error. Example:
                                        // "[CK:Enable<Yes:ON><No:OFF><Inpt:Yes>]" yields "ON".
                                        if (sDefWrd.Equals("yes", StringComparison.OrdinalIgnoreCase)) {
                                            nEnd = m_vRow.IndexOf("<Yes:", nDefWd_Chk, nDefWd_Poss - nDefWd_Chk);
                                            if (nEnd == -1) {
                                                bErrChk = true;
                                                break;
                                            }
                                            nCnt = m_vRow.IndexOf(">", nEnd + 5);
                                            if (nCnt > nDefWd_Poss || nCnt == -1) {
                                                bErrChk = true;
                                                break;
                                            }
                                            sDefWrd = m_vRow.Substring(nEnd + 5, nCnt - (nEnd + 5));
                                        } else if (sDefWrd.Equals("no", StringComparison.OrdinalIgnoreCase)) {
                                            nEnd = m_vRow.IndexOf("<No:", nDefWd_Chk, nDefWd_Poss - nDefWd_Chk);
                                            if (nEnd == -1) {
                                                bErrChk = true;
                                                break;
                                            }
                                            nCnt = m_vRow.IndexOf(">", nEnd + 4);
                                            if (nCnt > nDefWd_Poss || nCnt == -1) {
                                                bErrChk = true;
                                                break;
                                            }
                                            sDefWrd = m_vRow.Substring(nEnd + 4, nCnt - (nEnd + 4));
                                        } else {
                                            bErrChk = true;
                                            break;
                                        }
                                    }
                                    //
                                } else if (string.IsNullOrWhiteSpace(sDefWrd) && m_vRow.IndexOf("<Need>", nDefWd_Chk, nDefWd_Poss - nDefWd_Chk) >= 0) {
                                    //必須項目が未入力なら未入力扱い
                                    bNdChk = true;
                                    // A plain field is missing only when it is blank and marked
                                    // <Need>; a blank optional field is replaced by nothing.
                                    break;
                                }
                                //元のコマンドに書き戻し
                                m_vRow = m_vRow.Substring(0, nDefWd_Chk) + sDefWrd + m_vRow.Substring(nDefWd_Poss + 1);
                                // The whole "[...]" is replaced by the value and the scan resumes
                                // right after the inserted text, so characters in a value are
                                // never read as a new field. Example: "VOL=[Level<Need><Inpt:5>]"
                                // becomes "VOL=5".
                                nDefWd_Poss = nDefWd_Chk + sDefWrd.Length;
                            }
                            //
                            if (bErrChk || bNdChk) {
                                break;
                            }
                            if (!string.IsNullOrWhiteSpace(m_vRow)) {
                                arrWzdCmds.Add(m_vRow);
                            }
                        }
                        //
                        if (bErrChk || bNdChk) {
                            break;
                        }
                    }
                    if (bErrChk || bNdChk) {
                        break;
                    }
                }
                // An error takes precedence over a missing value; only the success branch returns
                // the collected commands.
                if (bErrChk) {
                    nResult = -1;
                } else if (bNdChk) {
                    nResult = 0;    //未入力
                } else {
                    nResult = 1;    //出力できた
                    return (string[])arrWzdCmds.ToArray(typeof(string));
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                nResult = -1;
            }
            return new string[0];
        }

        //2019/11/05 チェックして設定一覧に反映
        private short UpdateWzdPage(int nPageIdx) {
            // Copies the current values of the input controls into the <Inpt:...> slots of stored
            // page nPageIdx, which must be the page those controls were built from. Returns 1
            // after saving, 0 for input the user must correct (message shown, nothing saved), and
            // -1 when the page text cannot be matched, which callers answer by closing the wizard.
            try {
                int nDefWd_Chk;
                int nDefWd_Poss;
                int nEnd;
                int nSelIdx;
                bool bStop = false;
                bool bNdChk = false;
                bool bError = false;
                //
                string sErrMsg = "";
                string sDefWrd = "";
                string sPageData = pb_alWzdPages[nPageIdx].ToString();
                // Controls whose name has no <Ctrl:name> tag in the page, such as the generated
                // labels, are skipped.
                foreach (Control vCtrl in panelWzdInp.Controls) {
                    //ウィザードの入力コントロールのデフォルト部分を抜き出して書き戻す
                    nDefWd_Chk = sPageData.IndexOf("<Ctrl:" + vCtrl.Name + ">");
                    if (nDefWd_Chk != -1) {
                        //コントロールの外枠全体を切り出す
                        nEnd = sPageData.LastIndexOf("[", nDefWd_Chk);

                        //必須項目か
                        if (sPageData.IndexOf("<Need>", nEnd, nDefWd_Chk - nEnd) >= 0) {
                            bNdChk = true;
                        } else {
                            bNdChk = false;
                        }
                        //
                        //
                        nEnd = nDefWd_Chk + ("<Ctrl:" + vCtrl.Name + ">").Length;
                        nDefWd_Poss = sPageData.IndexOf("]", nEnd);
                        //デフォルト設定
                        nEnd = sPageData.IndexOf("<Inpt:", nEnd, nDefWd_Poss - nEnd);
                        if (nEnd == -1) {
                            bStop = true;
                            break;
                        }
                        nEnd = nEnd + "<Inpt:".Length;
                        nDefWd_Poss = sPageData.IndexOf(">", nEnd, nDefWd_Poss - nEnd);
                        if (nDefWd_Poss == -1) {
                            bStop = true;
                            break;
                        }
                        //コントロールの状態
                        if (vCtrl is ComboBox) {
                            //コンボボックス
                            nSelIdx = ((ComboBox)vCtrl).SelectedIndex;
                            // An unselected combo is a user error, not a structural one, so the
                            // user stays on the page.
                            if (nSelIdx == -1) {
                                bError = true;
                                sErrMsg = "コンボボックスは未選択にできません。";
                                break;
                            }
                            sDefWrd = nSelIdx.ToString();
                        } else if(vCtrl is CheckBox) {
                            //チェックボックス
                            if (((CheckBox)vCtrl).Checked == true) {
                                // Check boxes store "Yes" or "No", which GetWizardCommands maps to
                                // the <Yes:> and <No:> texts.
                                sDefWrd = "Yes";
                            } else {
                                sDefWrd = "No";
                            }
                        } else if (vCtrl is TextBox) {
                            //テキストボックス
                            sDefWrd = vCtrl.Text;
                            if (bNdChk && string.IsNullOrWhiteSpace(sDefWrd)) {
                                bError = true;
                                sErrMsg = "必須項目に未入力があります。";
                                break;
                            }
                            // A ">" or "]" in a value would end the slot or field early when the
                            // page is parsed again, so such input is refused.
                            if (sDefWrd.IndexOfAny(new char[] { '>', ']' }) >= 0) {
                                bError = true;
                                sErrMsg = "入力値に「>」「]」は使用できません。";
                                break;
                            }
                        }
                        // The old slot text is replaced in place; later positions in the page
                        // shift, which is why each control's tag is searched again in the updated
                        // string.
                        sPageData = sPageData.Substring(0, nEnd) + sDefWrd + sPageData.Substring(nDefWd_Poss);
                    }
                }
                // The page is stored only when every control was saved, so a stopped or refused
                // save leaves the page text as it was.
                if (bStop) {
                    MessageBox.Show("ウィザード・データを正常に記憶できませんでした。\n\nウィザード画面が遷移できません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return -1;
                } else if (bError) {
                    MessageBox.Show(sErrMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                    return 0;
                }
                pb_alWzdPages[nPageIdx] = sPageData;
                // The counter rises only on a successful save.
                pb_nWzdMoveCnt ++;
                return 1;
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return -1;
        }

        //戻るボタン押下
        private void WzdBackBtn_Click(object sender, EventArgs e) {
            // While pb_bExec is set every wizard button only beeps. Otherwise the current page is
            // saved first, and only after a successful save is page number minus one shown, so
            // Back depends on consecutive page numbers, not on list order.
            try {
                if (pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }
                if (!string.IsNullOrWhiteSpace(lblWzdPage.Text)) {
                    int nCurrPage;
                    //
                    short nRes = UpdateWzdPage(pb_nCurrPageIdx);
                    // A result of 0 keeps the user on the same page to correct the input.
                    if (nRes == -1) {
                        ClearWizard();
                    } else if (nRes == 1 && Int32.TryParse(lblWzdPage.Text, out nCurrPage)) {
                        ShowWizardPage(nCurrPage - 1);
                    }
                }
            } catch { }
        }
        //次へボタン押下
        private void WzdNextBtn_Click(object sender, EventArgs e) {
            // Works like Back but shows page number plus one; a missing next page makes
            // ShowWizardPage report an error and close the wizard.
            try {
                if (pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }
                if (!string.IsNullOrWhiteSpace(lblWzdPage.Text)) {
                    int nCurrPage;
                    //
                    short nRes = UpdateWzdPage(pb_nCurrPageIdx);
                    if (nRes == -1) {
                        ClearWizard();
                    } else if (nRes == 1 && Int32.TryParse(lblWzdPage.Text, out nCurrPage)) {
                        ShowWizardPage(nCurrPage + 1);
                    }
                }
            } catch { }
        }

        //ページ移動ボタン押下
        private void WzdSkipBtn_Click(object sender, EventArgs e) {
            // Saves the page and jumps to the number held in the clicked button's Tag, without the
            // page-label check the Back and Next handlers make.
            try {
                if (pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }
                short nRes = UpdateWzdPage(pb_nCurrPageIdx);
                if (nRes == -1) {
                    ClearWizard();
                } else if(nRes == 1) {
                    ShowWizardPage((int)((Button)sender).Tag);
                }
            } catch { }
        }

        //キャンセルボタン押下
        private void WzdCancelBtn_Click(object sender, EventArgs e) {
            // Cancelling discards entered values without saving; clearing the tree selection and
            // the panels leaves no wizard loaded.
            try {
                if (pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }
                if (MessageBox.Show("このウィザードをキャンセルして終了しますか？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    treeViewWz.SelectedNode = null;
                    ClearWizard();
                }
            } catch { }
        }
        //完了ボタン押下
        private void WzdFinBtn_Click(object sender, EventArgs e) {
            // After confirmation the current page is saved, then all pages are converted to
            // commands and sent through DoWriteRealDirect together with the device name from
            // kikiTextBox. Each failure shows its own message; a missing required value keeps the
            // wizard open.
            try {
                if (pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }
                if (MessageBox.Show("このウィザードを完了して本体機器に設定送信しますか？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
                    return;
                }
                short nRes = UpdateWzdPage(pb_nCurrPageIdx);
                if (nRes == -1) {
                    ClearWizard();
                } else if (nRes == 1) {
                    // nRes is preset to -1 and then set by GetWizardCommands to -1, 0 or 1.
                    nRes = -1;
                    string[] cmdWzd = GetWizardCommands(ref nRes);
                    if (nRes == -1) {
                        MessageBox.Show("送信する設定を正常に取得できませんでした。\n\nウィザードが完了できませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        ClearWizard();
                    } else if (nRes == 1) {
                        if (cmdWzd.Length == 0) {
                            MessageBox.Show("送信する設定が見つかりません。\n\nウィザードが完了できませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            ClearWizard();
                        } else {
                            //
                            if (DoWriteRealDirect(cmdWzd, kikiTextBox.Text)) {
                                this.SuspendLayout();
                                try {
                                    // Walking backwards keeps the indices valid as Dispose removes
                                    // buttons from the collection.
                                    for (int i = panelWzdBtn.Controls.Count - 1; 0 <= i; i --) {
                                        if(panelWzdBtn.Controls[i].Name.StartsWith("AutoBTNFinBk") || panelWzdBtn.Controls[i].Name.StartsWith("AutoBTNFinEd")) {
                                            panelWzdBtn.Controls[i].Visible = true;
                                        } else {
                                            panelWzdBtn.Controls[i].Dispose();
                                        }
                                    }
                                    notesTextBox.BackColor = Color.Honeydew;
                                    panelWzdInpBase.Visible = false;
                                    panelWzdInpBase.Dock = DockStyle.None;
                                    panelGaiyoBase.Dock = DockStyle.Fill;
                                    panelGaiyoBase.Visible = true;
                                    notesTextBox.Text = "\r\n" + "正常に設定送信しました。" + "\r\n"
                                    + "\r\n" + "別の機器に続けて送信するなどの場合は「戻る」ボタンで戻ることができます。";
                                } catch { }
                                this.ResumeLayout(false);
                            }
                        }
                    } else if (nRes == 0) {
                        MessageBox.Show("必須項目に未入力があります。\n\nウィザードが完了できませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.None);
                    }
                }
            } catch { }
        }

        //完了画面の戻るボタン押下
        private void WzdFinBkBtn_Click(object sender, EventArgs e) {
            // Restores the normal notes colour and rebuilds the same page from its stored text, so
            // the values saved before sending reappear in the controls.
            try {
                if (pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }
                int nCurrPage;
                if (!string.IsNullOrWhiteSpace(lblWzdPage.Text) &&Int32.TryParse(lblWzdPage.Text, out nCurrPage)) {
                    notesTextBox.BackColor = Color.Gainsboro;
                    ShowWizardPage(nCurrPage);
                }
            } catch { }
        }
        //完了画面の終了ボタン押下
        private void WzdFinEndBtn_Click(object sender, EventArgs e) {
            // Closes the wizard after a send in the same way as Cancel, but without asking.
            try {
                if (pb_bExec) {
                    SystemSounds.Beep.Play();
                    return;
                }
                treeViewWz.SelectedNode = null;
                ClearWizard();
            } catch { }
        }

        //ウィザードを画面を閉じる
        private void ClearWizard() {
            // Resets the display to the no-wizard state and disposes all generated controls;
            // pb_alWzdPages is left as is until ShowWizard clears it on the next load. Called on
            // every fatal wizard error as well as on cancel and finish.
            try {
                pb_nWzdMoveCnt = 0;
                //
                this.SuspendLayout();
                //
                lblWzdTitle.Text = "ウィザードが選択されていません";
                lblWzdPage.Text = "";
                notesTextBox.Text = "";
                kikiTextBox.Text = "";
                for (int i = panelWzdInp.Controls.Count - 1; 0 <= i; i --) {
                    panelWzdInp.Controls[i].Dispose();
                }
                for (int i = panelWzdBtn.Controls.Count - 1; 0 <= i; i --) {
                    panelWzdBtn.Controls[i].Dispose();
                }
                //
            } catch (Exception ex) {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // ResumeLayout sits outside the try so it still runs after an exception has been
            // reported.
            this.ResumeLayout(false);
        }

    }
    //class End
}
//namespace End
