/*
 * Starts the main window against a sample folder that holds one Shift_JIS settings file, then
 * checks that the sample tree lists it by folder and file name. It also checks that the terminal
 * button swaps panels and sets the terminal-mode flag.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Set1660.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowStartsAndFillsTreesFromTheSampleFolders()
        {
            string sSample = Path.Combine(Application.StartupPath, "Sample", "TK-1660");
            Directory.CreateDirectory(sSample);
            // The expected node is "起動確認", the file name without ".txt".
            File.WriteAllText(Path.Combine(sSample, "起動確認.txt"), "#TK-1660\r\nATS10=1\r\n", System.Text.Encoding.GetEncoding("shift_jis"));

            Form1 f = Ui.NewForm1();
            try
            {
                TreeView tv = Ui.Get<TreeView>(f, "treeViewSample");
                Assert.Contains(tv.Nodes.Cast<TreeNode>(), n => n.Text == "TK-1660" && n.Nodes.Cast<TreeNode>().Any(c => c.Text == "起動確認"));
                Assert.True(Ui.Get<Panel>(f, "panelSmpl").Visible);
                // Ui.Click passes a null sender and EventArgs.Empty, as a toolbar click would.
                Ui.Click(f, "toolStripBtnGoTerm_Click");
                Assert.True(Ui.Get<Panel>(f, "panelTerm").Visible);
                Assert.True(Ui.Get<bool>(f, "pb_bTermMode"));
            }
            finally
            {
                f.Close();
                // Removes only the model folder this test made; the "Sample" folder above it
                // stays.
                Directory.Delete(sSample, true);
            }
        }
    }
}
