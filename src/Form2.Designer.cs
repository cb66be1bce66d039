namespace Set1660
{
    partial class Form2
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.lblKiki = new System.Windows.Forms.Label();
            this.rbTK1660 = new System.Windows.Forms.RadioButton();
            this.rbTK7590A = new System.Windows.Forms.RadioButton();
            this.rbTK7590G = new System.Windows.Forms.RadioButton();
            this.rbTK1770 = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(263, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Intel HEX ファイルを作成する機器を選択してください。";
            // 
            // lblKiki
            // 
            this.lblKiki.AutoSize = true;
            this.lblKiki.Location = new System.Drawing.Point(12, 32);
            this.lblKiki.Name = "lblKiki";
            this.lblKiki.Size = new System.Drawing.Size(59, 12);
            this.lblKiki.TabIndex = 1;
            this.lblKiki.Text = "対象機器：";
            // 
            // rbTK1660
            // 
            this.rbTK1660.AutoSize = true;
            this.rbTK1660.Location = new System.Drawing.Point(30, 56);
            this.rbTK1660.Name = "rbTK1660";
            this.rbTK1660.Size = new System.Drawing.Size(67, 16);
            this.rbTK1660.TabIndex = 2;
            this.rbTK1660.Text = "TK-1660";
            this.rbTK1660.UseVisualStyleBackColor = true;
            // 
            // rbTK7590A
            // 
            this.rbTK7590A.AutoSize = true;
            this.rbTK7590A.Location = new System.Drawing.Point(30, 78);
            this.rbTK7590A.Name = "rbTK7590A";
            this.rbTK7590A.Size = new System.Drawing.Size(74, 16);
            this.rbTK7590A.TabIndex = 3;
            this.rbTK7590A.Text = "TK-7590A";
            this.rbTK7590A.UseVisualStyleBackColor = true;
            // 
            // rbTK7590G
            // 
            this.rbTK7590G.AutoSize = true;
            this.rbTK7590G.Location = new System.Drawing.Point(30, 100);
            this.rbTK7590G.Name = "rbTK7590G";
            this.rbTK7590G.Size = new System.Drawing.Size(74, 16);
            this.rbTK7590G.TabIndex = 4;
            this.rbTK7590G.Text = "TK-7590G";
            this.rbTK7590G.UseVisualStyleBackColor = true;
            // 
            // rbTK1770
            // 
            this.rbTK1770.AutoSize = true;
            this.rbTK1770.Location = new System.Drawing.Point(30, 122);
            this.rbTK1770.Name = "rbTK1770";
            this.rbTK1770.Size = new System.Drawing.Size(67, 16);
            this.rbTK1770.TabIndex = 5;
            this.rbTK1770.Text = "TK-1770";
            this.rbTK1770.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(124, 152);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(205, 152);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "キャンセル";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // Form2
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(292, 187);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.rbTK1770);
            this.Controls.Add(this.rbTK7590G);
            this.Controls.Add(this.rbTK7590A);
            this.Controls.Add(this.rbTK1660);
            this.Controls.Add(this.lblKiki);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "機器の選択";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblKiki;
        private System.Windows.Forms.RadioButton rbTK1660;
        private System.Windows.Forms.RadioButton rbTK7590A;
        private System.Windows.Forms.RadioButton rbTK7590G;
        private System.Windows.Forms.RadioButton rbTK1770;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
