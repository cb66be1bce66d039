/*
 * Shows a small wait window without a control box that centers itself over its owner on load and
 * displays the shared AppOrg.m_sWaitFormMsg.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Set1660
{
	public partial class FormWait : System.Windows.Forms.Form
	{
        public FormWait()
        {
            InitializeComponent();
        }

        private void FormWait_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Owner must be set before the form is shown. If it is null, the exception is
                // swallowed and the label keeps its designer text.
                this.Location = new System.Drawing.Point(Owner.Location.X + (Owner.Width - this.Width) / 2, Owner.Location.Y + (Owner.Height - this.Height) / 2);
                label1.Text = AppOrg.m_sWaitFormMsg;
            }
            catch
            {
            }
        }
    }
}
