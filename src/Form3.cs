/*
 * Options: the folder the My settings are kept in. It shows AppOrg.GetMyPath(), lets the user
 * pick another folder or go back to the default, and on OK stores the choice as registry value
 * MyPath (empty for the default), creating the folder if needed. Cancel changes nothing.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Set1660
{
    public partial class Form3 : Form
    {
        public Form3()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the box from AppOrg.GetMyPath when the dialog opens. If that call throws, the
        /// message is shown, the box is left unchanged and the dialog still opens.
        /// </summary>
        private void Form3_Load(object sender, EventArgs e)
        {
            try
            {
                tbMyPath.Text = AppOrg.GetMyPath();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// GetMyPath が既定とするフォルダ
        /// </summary>
        private static string GetDefMyPath()
        {
            // Appends a fixed relative part to the user's Personal (Documents) folder with a
            // backslash; for example, a Documents folder of C:\Docs gives
            // C:\Docs\Set1660\MySample. btnOK_Click compares against this same string to decide
            // whether to store an empty value.
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\Set1660\\MySample";
        }

        private void btnSelFolder_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                fbd.Description = "マイ設定の保存先を選択してください。";
                // The browser starts at the typed folder only when that folder exists. Otherwise
                // it opens at its own default location.
                if (Directory.Exists(tbMyPath.Text))
                {
                    fbd.SelectedPath = tbMyPath.Text;
                }
                // Only OK copies the choice back; cancelling the browser keeps whatever is already
                // typed.
                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    tbMyPath.Text = fbd.SelectedPath;
                }
                fbd.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            try
            {
                tbMyPath.Text = GetDefMyPath();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Surrounding blanks are removed, then one trailing backslash, so "D:\My\" and
                // "D:\My" store the same value. Only one trailing backslash is removed.
                string sPath = tbMyPath.Text.Trim();
                if (sPath.EndsWith("\\"))
                {
                    sPath = sPath.Substring(0, sPath.Length - 1);
                }
                // Checked after trimming, so input of only spaces or a lone backslash is refused
                // too, and the dialog stays open.
                if (string.IsNullOrEmpty(sPath))
                {
                    MessageBox.Show("マイ設定の保存先を指定してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The folder is created before anything is written. If creation throws (bad path,
                // no access), the catch shows the message and no registry value is written.
                if (!Directory.Exists(sPath))
                {
                    Directory.CreateDirectory(sPath);
                }
                // 既定の場所は空で保存する
                string sRegVal = (string.Compare(sPath, GetDefMyPath(), true) == 0) ? "" : sPath;
                // The comparison ignores case, so typing the default path in other letter case
                // still stores "". A false result from the write keeps the dialog open without
                // setting DialogResult.
                if (!AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_MYPATH, sRegVal))
                {
                    MessageBox.Show("マイ設定の保存先を保存できませんでした。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Only this line ends the modal dialog with OK. Every earlier return or exception
                // leaves it open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
