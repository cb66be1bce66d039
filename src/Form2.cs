/*
 * Asks which device type the Intel HEX file is made for (exchgHex). The setting's target device
 * text preselects the choice: an exact model match first, else the first type the text covers.
 * OK returns the AppOrg.KIKI_TYPE_* value, Cancel returns 0.
 */
using System;
using System.Windows.Forms;

namespace Set1660
{
    public partial class Form2 : Form
    {
        public Form2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 機器タイプの選択
        /// </summary>
        /// <param name="kikiText">対象機器の文字列</param>
        /// <returns>AppOrg.KIKI_TYPE_* (キャンセル時は0)</returns>
        public static byte ShowMiniForm(string kikiText)
        {
            byte nRet = 0;
            Form2 f = new Form2();
            try
            {
                f.lblKiki.Text = "対象機器：" + kikiText;
                // Runs before ShowDialog so the preselected button is already checked when the
                // dialog appears.
                f.SelKikiType(kikiText);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    nRet = f.GetKikiType();
                }
            }
            finally
            {
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // here, and the finally also covers an exception from SelKikiType or ShowDialog.
                f.Dispose();
            }
            return nRet;
        }

        private void SelKikiType(string kikiText)
        {
            // aRb and aType are parallel: index i pairs a radio button with its type, so both
            // arrays must keep the same order and length. If neither loop finds a match, nothing
            // is checked and the user must pick one before OK is accepted.
            RadioButton[] aRb = { rbTK1660, rbTK7590A, rbTK7590G, rbTK1770 };
            byte[] aType = { AppOrg.KIKI_TYPE_TK1660A, AppOrg.KIKI_TYPE_TK7590A, AppOrg.KIKI_TYPE_TK7590G, AppOrg.KIKI_TYPE_TK1770 };
            for (int i = 0; i < aType.Length; i++)
            {
                if (AppOrg.chkMatchKiki(aType[i], kikiText))
                {
                    aRb[i].Checked = true;
                    return;
                }
            }
            for (int i = 0; i < aType.Length; i++)
            {
                if (AppOrg.chkInTargetKiki(aType[i], kikiText))
                {
                    aRb[i].Checked = true;
                    return;
                }
            }
        }

        private byte GetKikiType()
        {
            // The buttons share one container, so at most one is checked. A result of 0 means no
            // choice yet.
            if (rbTK1660.Checked) return AppOrg.KIKI_TYPE_TK1660A;
            if (rbTK7590A.Checked) return AppOrg.KIKI_TYPE_TK7590A;
            if (rbTK7590G.Checked) return AppOrg.KIKI_TYPE_TK7590G;
            if (rbTK1770.Checked) return AppOrg.KIKI_TYPE_TK1770;
            return 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Setting DialogResult on a modal form closes it, so it is set only once a type is
                // chosen. Otherwise the dialog stays open after the prompt.
                if (GetKikiType() == 0)
                {
                    MessageBox.Show("機器を選択してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
