/*
 * Asks a value for every "[label]" of a command text (one row per distinct label, built at run
 * time) and returns the text with each "[label]" replaced by its value. Cancel returns "", an
 * unbalanced bracket or any failure returns "ERR". FillAsk does the replacing without UI.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Set1660
{
    public partial class FormAsk : Form
    {
        /// <summary>
        /// Vertical step between rows: label i sits at y = 6 + i*44 and its text box at y = 22 +
        /// i*44. The form also grows by this amount for each extra row.
        /// </summary>
        private const int ROW_H = 44;       //1項目の高さ
        /// <summary>
        /// Caps how far the form grows. Beyond six labels the form stops growing, and the
        /// AutoScroll panel scrolls to the remaining rows.
        /// </summary>
        private const int ROW_MAX = 6;      //スクロールなしで表示する項目数

        /// <summary>
        /// Text boxes kept in label order, so index i matches alLbl[i] in ShowMiniForm and the
        /// label named lblAsk&lt;i&gt; in btnOK_Click.
        /// </summary>
        private List<TextBox> pv_alTbAsk = new List<TextBox>();

        public FormAsk()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 値の対話入力
        /// </summary>
        /// <param name="cmdText">コマンド</param>
        /// <returns>置換後のコマンド (キャンセル時は""、失敗時は"ERR")</returns>
        public static string ShowMiniForm(string cmdText)
        {
            string sRet = "";
            FormAsk f = null;
            try
            {
                // Labels are read before any form exists, so malformed text returns "ERR" and text
                // with no brackets is returned unchanged with no dialog shown.
                List<string> alLbl = GetAskLabels(cmdText);
                if (alLbl == null)
                {
                    return "ERR";
                }
                if (alLbl.Count == 0)
                {
                    return cmdText;
                }
                f = new FormAsk();
                f.SetAskRows(alLbl);
                // Any result other than OK, such as the Cancel button or closing the window,
                // returns "", which callers can tell apart from "ERR".
                if (f.ShowDialog() != DialogResult.OK)
                {
                    return "";
                }
                Dictionary<string, string> dicVal = new Dictionary<string, string>();
                // Labels are distinct, so each key is set once, and FillAsk puts that one value at
                // every occurrence; for example, "[n]x[n]" with n = 5 gives "5x5".
                for (int i = 0; i < alLbl.Count; i++)
                {
                    dicVal[alLbl[i]] = f.pv_alTbAsk[i].Text;
                }
                sRet = FillAsk(cmdText, dicVal);
            }
            catch
            {
                // Any exception while building, showing or reading the form becomes "ERR". The
                // finally block still disposes the form if it was created.
                sRet = "ERR";
            }
            finally
            {
                if (f != null)
                {
                    f.Dispose();
                }
            }
            return sRet;
        }

        /// <summary>
        /// [ ] で囲まれた項目名の一覧 (重複なし、出現順)。括弧が対になっていない場合は null
        /// </summary>
        private static List<string> GetAskLabels(string sCmdTxt)
        {
            List<string> alLbl = new List<string>();
            int nPos = 0;
            while (true)
            {
                // Each pass finds the next '[' and the next ']' from nPos. A ']' with no '[' left,
                // or one that comes before the '[', is a closing bracket without an opening one,
                // so null is returned.
                int nS = sCmdTxt.IndexOf('[', nPos);
                int nC = sCmdTxt.IndexOf(']', nPos);
                if (nS < 0)
                {
                    if (nC >= 0) return null;
                    break;
                }
                if (nC >= 0 && nC < nS) return null;
                if (nC < 0) return null;
                // Another '[' before the ']' means nesting such as "[a[b]", which is also refused.
                int nN = sCmdTxt.IndexOf('[', nS + 1);
                if (nN >= 0 && nN < nC) return null;
                // The label is the text strictly between the brackets, so "[]" gives an empty
                // label, and a label may not span a line break. For example, "set [a] to [b] or
                // [a]" yields a, b.
                string sLbl = sCmdTxt.Substring(nS + 1, nC - nS - 1);
                if (sLbl.IndexOf('\r') >= 0 || sLbl.IndexOf('\n') >= 0) return null;
                if (!alLbl.Contains(sLbl))
                {
                    alLbl.Add(sLbl);
                }
                // Searching resumes after the ']' so the same pair is not found again.
                nPos = nC + 1;
            }
            return alLbl;
        }

        /// <summary>
        /// [項目名] を指定値に置き換える。括弧が対になっていない場合や値がない場合は "ERR"
        /// </summary>
        internal static string FillAsk(string cmdText, IDictionary<string, string> values)
        {
            try
            {
                // Validating first lets the loop below assume each '[' has a ']' after it with no
                // '[' in between.
                if (GetAskLabels(cmdText) == null)
                {
                    return "ERR";
                }
                StringBuilder sb = new StringBuilder();
                int nPos = 0;
                int nS;
                while ((nS = cmdText.IndexOf('[', nPos)) >= 0)
                {
                    int nE = cmdText.IndexOf(']', nS + 1);
                    sb.Append(cmdText, nPos, nS - nPos);
                    // With a Dictionary, as ShowMiniForm passes, a label that has no entry throws
                    // and the catch returns "ERR". Trace for "a[x]b" with x = "1": "a" is
                    // appended, then "1", then nPos moves past the ']'.
                    sb.Append(values[cmdText.Substring(nS + 1, nE - nS - 1)]);
                    nPos = nE + 1;
                }
                // Appends the text after the last ']', or the whole text when it has no brackets,
                // e.g. the final "b" making "a1b".
                sb.Append(cmdText.Substring(nPos));
                return sb.ToString();
            }
            catch
            {
                return "ERR";
            }
        }

        /// <summary>
        /// 項目ごとの入力欄を作る
        /// </summary>
        private void SetAskRows(List<string> alLbl)
        {
            panelAsk.SuspendLayout();
            for (int i = 0; i < alLbl.Count; i++)
            {
                Label lbl = new Label();
                lbl.AutoSize = true;
                lbl.Location = new Point(3, 6 + i * ROW_H);
                lbl.Name = "lblAsk" + i.ToString();
                lbl.Text = alLbl[i] + " を指定してください。";
                TextBox tb = new TextBox();
                tb.Location = new Point(5, 22 + i * ROW_H);
                tb.Name = "tbAsk" + i.ToString();
                tb.Size = new Size(330, 19);
                // TabIndex follows row order, so Tab moves down the rows.
                tb.TabIndex = i;
                panelAsk.Controls.Add(lbl);
                panelAsk.Controls.Add(tb);
                pv_alTbAsk.Add(tb);
            }
            panelAsk.ResumeLayout(false);
            panelAsk.PerformLayout();
            // The designer size already fits one row, so only rows after the first add height.
            // Three labels add 2*44 = 88 pixels; ten labels are capped at six rows, adding 5*44 =
            // 220, and the panel scrolls.
            int nRows = Math.Min(Math.Max(alLbl.Count, 1), ROW_MAX);
            this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height + (nRows - 1) * ROW_H);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops at the first empty box in row order, repeats that row's label text as the
                // prompt and focuses the box. A box holding only spaces counts as filled.
                for (int i = 0; i < pv_alTbAsk.Count; i++)
                {
                    if (string.IsNullOrEmpty(pv_alTbAsk[i].Text))
                    {
                        MessageBox.Show(panelAsk.Controls["lblAsk" + i.ToString()].Text, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        pv_alTbAsk[i].Focus();
                        return;
                    }
                }
                // Reached only when every box has text; ShowDialog then returns OK.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
