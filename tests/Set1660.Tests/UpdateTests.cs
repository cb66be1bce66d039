/*
 * Tests the update link against a local Python stub server that is reached through a process-wide
 * HTTP proxy. They also call the form's private list helpers by reflection on temporary folders.
 * The end-to-end test mirrors a data folder into the program's Sample and Wizard folders, then
 * changes that folder between clicks. It checks each click's last message-box text, and ends by
 * killing the server to reach the error path. The helper tests cover picking new or newer entries,
 * pruning files that are no longer listed, and the MAXDT header line.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace Set1660.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Every fixture is written and read in Shift_JIS so that the Japanese file names and
        /// contents match what the form reads.
        /// </summary>
        static readonly Encoding Sjis = Encoding.GetEncoding("shift_jis");
        /// <summary>
        /// These are the folders the running program uses, not temp folders, so Clean wipes them
        /// before and after the end-to-end test.
        /// </summary>
        static readonly string Sample = Path.Combine(Application.StartupPath, "Sample");
        static readonly string Wizard = Path.Combine(Application.StartupPath, "Wizard");

        static void Put(string sFile, string sText)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(sFile));
            File.WriteAllText(sFile, sText, Sjis);
        }

        /// <summary>
        /// Dialogs opened by the click are all answered Yes/OK. Last() is the final message-box
        /// text and throws if no message box appeared.
        /// </summary>
        static string Update(Form1 f)
        {
            return Ui.Answer(() => Ui.Click(f, "toolStripStatusLblUpNew_Click")).Last();
        }

        static void Clean()
        {
            if (Directory.Exists(Sample)) Directory.Delete(Sample, true);
            if (Directory.Exists(Wizard)) Directory.Delete(Wizard, true);
        }

        [Fact]
        public void UpdateLinkDownloadsChangesRemovesAndReportsAStoppedServer()
        {
            string sData = Ui.TempDir();
            string sChaku = Path.Combine(sData, "Sample", "TK-1660", "着信.txt");
            Put(sChaku, "#TK-1660\r\nATS100=3\r\n");
            Put(Path.Combine(sData, "Sample", "TK-7590", "回数.txt"), "#TK-7590\r\nATS0=2\r\n");
            Put(Path.Combine(sData, "Wizard", "TK-1660", "留守.txt"), "#TK-1660\r\n");
            // Binding to port 0 lets the OS choose a free port. The listener is stopped at once so
            // the stub server can bind that port.
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int nPort = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            // server.py is reached by climbing five folders up from the test binaries. It gets the
            // port and the data folder to serve as arguments.
            string sPy = Path.Combine(Application.StartupPath, "..", "..", "..", "..", "..", "stubs", "updateserver", "server.py");
            Process srv = Process.Start(new ProcessStartInfo("python3", "\"" + sPy + "\" " + nPort + " \"" + sData + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the server prints its first line, so no request is sent before it
            // answers.
            srv.StandardOutput.ReadLine();
            IWebProxy old = WebRequest.DefaultWebProxy;
            // Every WebRequest in the process now goes through the stub, whatever host the form
            // asks for. The old proxy is restored in finally.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + nPort);
            // Runs before the form is built so that startup and the first update begin with no
            // local Sample or Wizard folders.
            Clean();
            Form1 f = Ui.NewForm1();
            try
            {
                Assert.Equal("正常に更新しました。", Update(f));
                TreeNode tn = Ui.Get<TreeView>(f, "treeViewSample").Nodes.Cast<TreeNode>().First(n => n.Text == "TK-1660");
                Assert.Equal("着信", tn.Nodes[0].Text);
                Assert.Equal("留守", Ui.Get<TreeView>(f, "treeViewWz").Nodes[0].Nodes[0].Text);
                Assert.True(File.Exists(Path.Combine(Sample, "TK-7590", "回数.txt")));

                // Nothing changed on the server since the first run, so the expected text is the
                // no-update message.
                Assert.Equal("新しい更新はありません。", Update(f));

                Put(sChaku, "#TK-1660\r\nATS100=5\r\n");
                // Pushing the write time an hour ahead gives the listed date for 着信.txt a later
                // value than the one stored on the first run.
                File.SetLastWriteTime(sChaku, DateTime.Now.AddHours(1));
                Directory.Delete(Path.Combine(sData, "Sample", "TK-7590"), true);
                Assert.Equal("正常に更新しました。", Update(f));
                Assert.Contains("ATS100=5", File.ReadAllText(Path.Combine(Sample, "TK-1660", "着信.txt"), Sjis));
                Assert.False(Directory.Exists(Path.Combine(Sample, "TK-7590")));

                srv.Kill();
                srv.WaitForExit();
                // With the server gone the request fails. The test expects the error text, a
                // visible HTTP error label and a non-empty error detail.
                Assert.Equal("エラー:正常に更新できませんでした。", Update(f));
                Assert.True(Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLblHttpErr").Available);
                Assert.NotEmpty(Ui.Get<string>(f, "pb_sErrDatail"));
            }
            finally
            {
                f.Close();
                WebRequest.DefaultWebProxy = old;
                if (!srv.HasExited) srv.Kill();
                Clean();
                Directory.Delete(sData, true);
            }
        }

        static bool Chk(Form1 f, string sOld, string sLine, string sRoot, ArrayList al)
        {
            // The arguments are "", the old list text, the list to add to, one listing line, the
            // "SMPL:" prefix and the local root.
            return (bool)Ui.Call(f, "ChkSetNewList", "", sOld, al, sLine, "SMPL:", sRoot);
        }

        [Fact]
        public void ChkSetNewListTakesNewAndNewerFilesOnlyUnderTheFolder()
        {
            string sRoot = Ui.TempDir();
            Put(Path.Combine(sRoot, "TK-1660", "a.txt"), "");
            // The old list starts with a MAXDT line and records a.txt and gone.txt with the same
            // timestamp. Only a.txt exists on disk.
            string sOld = "MAXDT=20240101000000\nSMPL:TK-1660/a.txt?DT=20240101000000\nSMPL:TK-1660/gone.txt?DT=20240101000000\n";
            ArrayList al = new ArrayList();
            using (Form1 f = new Form1())
            {
                Assert.True(Chk(f, sOld, "SMPL:TK-1660/new.txt?DT=20240101000000", sRoot, al));
                Assert.True(Chk(f, sOld, "SMPL:TK-1660/a.txt?DT=20240101000000", sRoot, al));
                // gone.txt has an unchanged date but is missing under the root, so it is added to
                // be fetched again.
                Assert.True(Chk(f, sOld, "SMPL:TK-1660/gone.txt?DT=20240101000000", sRoot, al));
                Assert.Equal(new[] { "TK-1660/new.txt", "TK-1660/gone.txt" }, al.Cast<string>());
                Assert.True(Chk(f, sOld, "SMPL:TK-1660/a.txt?DT=20240101000001", sRoot, al));
                Assert.Equal("TK-1660/a.txt", al[2]);

                // A 13-digit date, one digit short of yyyyMMddHHmmss, is rejected. So are a path
                // climbing out with ".." and a line with no "?DT=".
                Assert.False(Chk(f, sOld, "SMPL:TK-1660/a.txt?DT=2024010100001", sRoot, al));
                Assert.False(Chk(f, sOld, "SMPL:../a.txt?DT=20240101000001", sRoot, al));
                Assert.False(Chk(f, sOld, "SMPL:TK-1660/a.txt", sRoot, al));
                Assert.Equal(3, al.Count);
            }
            Directory.Delete(sRoot, true);
        }

        [Fact]
        public void DelOutListRemovesUnlistedSettingsAndEmptyFolders()
        {
            string sRoot = Ui.TempDir();
            foreach (string s in new[] { "TK-1660/a.txt", "TK-1660/b.txt", "TK-7590/c.txt", "CurrSmpl.dat" })
            {
                Put(Path.Combine(sRoot, s), "");
            }
            // TK-7590/c.txt is listed only under "WIZD:", so with the "SMPL:" prefix it counts as
            // unlisted. It is removed along with the folder it leaves empty.
            object[] args = { "SMPL:TK-1660/a.txt?DT=20240101000000\nWIZD:TK-7590/c.txt?DT=20240101000000\n", "SMPL:", sRoot, "" };
            using (Form1 f = new Form1())
            {
                Assert.True((bool)Ui.Call(f, "DelOutList", args));
            }
            // CurrSmpl.dat sits at the root and is not a listed setting, yet it is kept. Ordinal
            // sort puts "C" before "T".
            Assert.Equal(new[] { "CurrSmpl.dat", "TK-1660" }, Directory.GetFileSystemEntries(sRoot).Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal));
            Assert.Equal(new[] { "a.txt" }, Directory.GetFiles(Path.Combine(sRoot, "TK-1660")).Select(Path.GetFileName));
            Directory.Delete(sRoot, true);
        }

        [Fact]
        public void AddMaxDtLinePutsTheLatestDateFirst()
        {
            // The largest DT value is the second line's, 20251231000000, so that value should head
            // the text as MAXDT.
            object[] args = { "SMPL:a.txt?DT=20250102030405\nSMPL:b.txt?DT=20251231000000\nSMPL:c.txt?DT=20240101000000\n" };
            object[] none = { "" };
            using (Form1 f = new Form1())
            {
                // The parameter is passed by ref. Reflection writes the changed string back into
                // args[0], which the asserts read after the form is disposed.
                Ui.Call(f, "AddMaxDtLine", args);
                Ui.Call(f, "AddMaxDtLine", none);
            }
            Assert.StartsWith("MAXDT=20251231000000\nSMPL:a.txt?DT=", (string)args[0]);
            Assert.Equal("", none[0]);
        }
    }
}
