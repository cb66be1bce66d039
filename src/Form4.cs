/*
 * Shows the commands of one row of the send list, read-only, with a close button.
 */
using System;
using System.Windows.Forms;

namespace Set1660
{
    public partial class Form4 : Form
    {
        public Form4()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 送る設定のコマンド表示
        /// </summary>
        /// <param name="cmds">コマンド</param>
        public static void ShowMiniForm(string cmds)
        {
            Form4 f = new Form4();
            try
            {
                f.tbCmds.Text = cmds;
                f.tbCmds.Select(0, 0);
                f.ShowDialog();
            }
            finally
            {
                f.Dispose();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch
            {
            }
        }
    }
}
