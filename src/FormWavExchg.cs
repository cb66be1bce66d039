/*
 * Lets the user pick an audio or video file and converts it to a PCM WAV file by running
 * wavext.exe from the wavext folder under the application's startup path. btnDo_Click builds the
 * output name and the command line, asks for confirmation, and then calls ExecDosCmd. ExecDosCmd
 * runs the tool with no window and returns its standard output, which is shown in tbDosLog. The
 * bit depth comes from comboBit, which the Load handler sets to its first entry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;

namespace Set1660
{
	/// <summary>
	/// FormWavExchg の概要の説明です。
	/// </summary>
	public class FormWavExchg : System.Windows.Forms.Form
	{
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null, and Dispose checks
		/// for that before disposing it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.ComboBox comboBit;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btnDo;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox tbDosLog;
		private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label9;


		public FormWavExchg()
		{
			InitializeComponent();
		}
        private void FormWavExchg_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Index 0 is "8", so 8-bit is the default. Even if this fails and the index stays
                // -1, btnDo_Click still uses 8 bits, because only index 1 selects 16.
                comboBit.SelectedIndex = 0;
            }
            catch
            {
            }
        }

		/// <summary>
		/// ファイルの変換処理
		/// </summary>
		/// <param name="sExeFile"></param>
		/// <param name="sParam"></param>
		/// <returns></returns>
		private string ExecDosCmd(string sExeFile, string sParam)
		{
			// Blocks the UI thread until the child process exits.
			try
			{
				Process wrkProcess = new Process();
				wrkProcess.StartInfo.FileName = sExeFile;
				// UseShellExecute must be false, or Process refuses to redirect standard output.
				wrkProcess.StartInfo.UseShellExecute = false;
				wrkProcess.StartInfo.RedirectStandardOutput = true;
				wrkProcess.StartInfo.RedirectStandardInput = false;
				wrkProcess.StartInfo.CreateNoWindow = true;
				wrkProcess.StartInfo.Arguments = sParam;
                 wrkProcess.Start();
				// All output is read before WaitForExit. Otherwise a child that fills the pipe
				// buffer would block on write while this thread waits for it to exit.
				string sOutput = wrkProcess.StandardOutput.ReadToEnd();
				wrkProcess.WaitForExit();
				wrkProcess.Close();
				return sOutput;
			}
			catch(Exception e1x)
			{
				// On any failure the user sees the message and the caller gets an empty string, so
				// the log box ends up empty.
				MessageBox.Show(e1x.Message,this.Text,MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
			return "";
		}

		/// <summary>
		/// 音声ファイルを選択して変換
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnDo_Click(object sender, System.EventArgs e)
		{
            try
            {
                // An empty path after the dialog means it was cancelled, and then nothing else
                // happens.
                string sPath = "";
                OpenFileDialog OpenF1 = new OpenFileDialog();
                OpenF1.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                if (OpenF1.ShowDialog(this) == DialogResult.OK)
                {
                    sPath = OpenF1.FileName;
                }
                OpenF1.Dispose();
                if (sPath.Length > 0)
                {
                    string sBit = "8";
                    // Only index 1 selects "16". Every other index, including -1, keeps "8".
                    if (comboBit.SelectedIndex == 1)
                    {
                        sBit = "16";
                    }
                    // GetDirectoryName drops the trailing backslash except at a root such as
                    // "C:\", hence the check. For example, "C:\a\song.mp3" becomes
                    // "C:\a\song_new.wav".
                    string sNewFile = System.IO.Path.GetDirectoryName(sPath);
                    if (sNewFile.EndsWith("\\") == false)
                    {
                        sNewFile += "\\";
                    }
                    string sNewName = System.IO.Path.GetFileNameWithoutExtension(sPath) + "_new.wav";
                    sNewFile += sNewName;
                    // The two prompts differ only in warning about overwriting an existing file.
                    // Answering No to either aborts before anything is run.
                    if (System.IO.File.Exists(sNewFile) == false)
                    {

                        if (MessageBox.Show("変換後のファイルは、変換元と同じ場所にファイル名\n「" + sNewName + "」\nで保存されます。\n変換しますか？", this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    else
                    {

                        if (MessageBox.Show("変換後のファイルは、変換元と同じ場所にファイル名\n「" + sNewName + "」\nで保存されます。\n既に同名のファイルが存在している為、上書きとなりますが、変換しますか？", this.Text, MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            return;
                        }
                    }
                    tbDosLog.Clear();
                    // For 16-bit the arguments are 1 8000 16 "C:\a\song.mp3" "C:\a\song_new.wav".
                    // The quotes keep paths containing spaces intact. The finish message appears
                    // whatever the tool printed, so the log holds its outcome.
                    tbDosLog.Text = this.ExecDosCmd(Application.StartupPath + "\\wavext\\wavext.exe", "1 8000 " + sBit + " \"" + sPath + "\" \"" + sNewFile + "\"");
                    MessageBox.Show("変換処理が終了しました。", this.Text, MessageBoxButtons.OK);
                }
            }
            catch(Exception e1x)
            {
                 MessageBox.Show(e1x.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		/// <summary>
		/// 終了
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void button1_Click(object sender, System.EventArgs e)
		{
            try
            {
                this.Close();
            }
            catch
            {
            }
		}

		/// <summary>
		/// 残りの、使われているリソースを破棄する
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when called from Dispose(), not from the
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormWavExchg));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.comboBit = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.btnDo = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.tbDosLog = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.Location = new System.Drawing.Point(18, 25);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(314, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "各種フォーマットの音声ファイルをWAVファイルに変換します。";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(6, 11);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(280, 12);
			this.label2.TabIndex = 1;
			this.label2.Text = "※確認済フォーマット：.wav .mp3 .wma .ra .avi .mpg .wmv";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(6, 43);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(378, 12);
			this.label3.TabIndex = 2;
			this.label3.Text = "※Windows Media Playerで再生可能なファイルであれば、ほぼ変換可能です。";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 60);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(195, 12);
			this.label4.TabIndex = 3;
			this.label4.Text = "※WAVファイル同士の変換も可能です。";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 77);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(212, 12);
			this.label5.TabIndex = 4;
			this.label5.Text = "※動画ファイルから音声の抽出も可能です。";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(374, 365);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 0;
			this.button1.Text = "終了";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// comboBit
			// 
			this.comboBit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBit.FormattingEnabled = true;
			this.comboBit.Items.AddRange(new object[] {
            "8",
            "16"});
			this.comboBit.Location = new System.Drawing.Point(137, 174);
			this.comboBit.Name = "comboBit";
			this.comboBit.Size = new System.Drawing.Size(43, 20);
			this.comboBit.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(183, 178);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(250, 12);
			this.label6.TabIndex = 10;
			this.label6.Text = "ビットPCM、モノラル、8KHzサンプリング　に変換する。";
			// 
			// btnDo
			// 
			this.btnDo.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.btnDo.Location = new System.Drawing.Point(20, 354);
			this.btnDo.Name = "btnDo";
			this.btnDo.Size = new System.Drawing.Size(159, 34);
			this.btnDo.TabIndex = 2;
			this.btnDo.Text = "ファイルを指定して変換";
			this.btnDo.UseVisualStyleBackColor = true;
			this.btnDo.Click += new System.EventHandler(this.btnDo_Click);
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.BackColor = System.Drawing.Color.Lavender;
			this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label8.Location = new System.Drawing.Point(20, 175);
			this.label8.Name = "label8";
			this.label8.Padding = new System.Windows.Forms.Padding(2);
			this.label8.Size = new System.Drawing.Size(109, 18);
			this.label8.TabIndex = 13;
			this.label8.Text = "WAV変換オプション：";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.label9);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Location = new System.Drawing.Point(20, 55);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(429, 102);
			this.panel1.TabIndex = 14;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(6, 27);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(297, 12);
			this.label9.TabIndex = 5;
			this.label9.Text = "※.ra (Real Audio) はReal Playerのインストールが必要です。";
			// 
			// tbDosLog
			// 
			this.tbDosLog.BackColor = System.Drawing.Color.DimGray;
			this.tbDosLog.ForeColor = System.Drawing.Color.White;
			this.tbDosLog.Location = new System.Drawing.Point(19, 224);
			this.tbDosLog.Multiline = true;
			this.tbDosLog.Name = "tbDosLog";
			this.tbDosLog.ReadOnly = true;
			this.tbDosLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.tbDosLog.Size = new System.Drawing.Size(430, 125);
			this.tbDosLog.TabIndex = 15;
			this.tbDosLog.TabStop = false;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.BackColor = System.Drawing.Color.Lavender;
			this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label7.Location = new System.Drawing.Point(20, 207);
			this.label7.Name = "label7";
			this.label7.Padding = new System.Windows.Forms.Padding(2);
			this.label7.Size = new System.Drawing.Size(53, 18);
			this.label7.TabIndex = 16;
			this.label7.Text = "変換ログ";
			// 
			// FormWavExchg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(471, 400);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.tbDosLog);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.btnDo);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboBit);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormWavExchg";
			this.Text = "WAVファイルに変換";
			this.Load += new System.EventHandler(this.FormWavExchg_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
