/*
 * Checks device writes, Intel HEX import and export, and the text parsing beneath them. Some tests
 * run against a device program that Device starts on a pseudo-terminal, and others call private
 * form members by name. Device-backed tests select the device's port first, then act through click
 * handlers. They read the device back with ReadDevice and check single bytes with Reg. The form is
 * closed in a finally inside each using block, so it is gone before its Device is disposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Set1660.Tests
{
    public class HexTests
    {
        /// <summary>
        /// Finds the 16-byte data record for n's aligned block and reads the two hex digits at n's
        /// offset. Data starts at column 9, after the colon, byte count, four-digit address and
        /// record type. For n = 1742 (0x6CE) the line must start ":1006C000" and the byte sits at 9
        /// + 2 * 14 = 37. First throws when no such record exists, which fails the test.
        /// </summary>
        static int Reg(string sHex, int n)
        {
            string line = sHex.Split('\n').First(l => l.StartsWith(":10" + (n & ~15).ToString("X4") + "00"));
            return Convert.ToInt32(line.Substring(9 + 2 * (n & 15), 2), 16);
        }

        /// <summary>
        /// Calls the form's ReadRealAll with false and two zero shorts and casts the result to
        /// string; callers parse it as hex records through Reg.
        /// </summary>
        static string ReadDevice(Form1 f)
        {
            return (string)Ui.Call(f, "ReadRealAll", false, (short)0, (short)0);
        }

        /// <summary>
        /// Fills the title, model and command boxes directly, so the following add, send and
        /// convert clicks act on these values with no setting file selected; the title is a fixed
        /// placeholder.
        /// </summary>
        static void Show(Form1 f, string sKiki, string sCmds)
        {
            Ui.Get<TextBox>(f, "tbSampleTtl").Text = "t";
            Ui.Get<TextBox>(f, "tbSampleKiki").Text = sKiki;
            Ui.Get<TextBox>(f, "tbSampleCmds").Text = sCmds;
        }

        [Fact]
        public void SendListGoesToTheDeviceWithAndWithoutSaving()
        {
            using (Device d = new Device())
            {
                Form1 f = Ui.NewForm1();
                try
                {
                    d.Select(f);
                    // Two rows go into the send list: a TK-1660 row ending in AT&W, and a TK-7590
                    // row with an AT#VMM assignment, while the device reports TK-1660AV.
                    Show(f, "TK-1660", "ATS10=3\r\nAT&W");
                    Ui.Click(f, "toolStripBtnW_Click");
                    Show(f, "TK-7590", "ATS11=4\r\nAT#VMM1=1");
                    Ui.Click(f, "toolStripBtnW_Click");
                    ListView lv = Ui.Get<ListView>(f, "listViewSmplSel");

                    // With Yes and then No as answers, the second message carries the asserted
                    // text, and only the second row, the TK-7590 one, is marked yellow.
                    Assert.Contains("1つで", Ui.Answer(() => Ui.Click(f, "toolStripBtnWri0_Click"), DialogResult.Yes, DialogResult.No)[1]);
                    Assert.Equal(new[] { false, true }, lv.Items.Cast<ListViewItem>().Select(i => i.BackColor == Color.Yellow));

                    // Answered Yes twice, the send goes on and its last message names the AT#VMM
                    // setting.
                    Assert.Contains("AT#VMM の設定は設定不可", Ui.Answer(() => Ui.Click(f, "toolStripBtnWri0_Click"), DialogResult.Yes, DialogResult.Yes).Last());
                    // toolStripBtnWri0_Click does not log the saving text but
                    // toolStripBtnWri1_Click does; this is the with and without saving difference
                    // under test.
                    Assert.DoesNotContain("転送した設定を保存しています", Ui.Get<RichTextBox>(f, "richTextBox1").Text);
                    Ui.Answer(() => Ui.Click(f, "toolStripBtnWri1_Click"), DialogResult.Yes, DialogResult.Yes);
                    Assert.Contains("転送した設定を保存しています", Ui.Get<RichTextBox>(f, "richTextBox1").Text);
                    string sHex = ReadDevice(f);
                    // S10=3 and S11=4 both read back, so the commands of the yellow row also
                    // reached the device.
                    Assert.Equal(new[] { 3, 4 }, new[] { Reg(sHex, 10), Reg(sHex, 11) });
                }
                finally
                {
                    f.Close();
                }
            }
        }

        [Fact]
        public void ShownCommandsBecomeAHexFileForTheChosenModel()
        {
            // This test needs no device: the hex file is built from the shown commands alone.
            string sFile = Path.Combine(Ui.TempDir(), "a.hex");
            Form1 f = Ui.NewForm1();
            try
            {
                bool bPreselected = false;
                // The model dialog's handler records whether the TK-7590G radio button came up
                // checked from the shown model, then closes the dialog with OK.
                Action<Form> ok = form => { bPreselected = Ui.Control<RadioButton>(form, "rbTK7590G").Checked; form.DialogResult = DialogResult.OK; };
                Show(f, "TK-7590G", "ATS10=3\r\nATS11=4");
                Ui.Answer(() => Ui.Click(f, "exchgHexToolStripMenuItem_Click"), ok, sFile);
                string sHex = File.ReadAllText(sFile);
                Assert.True(bPreselected);
                Assert.StartsWith("#TK-7590G\r\n:10000000", sHex);
                // Registers 10 and 11 hold the shown commands, while 260 and 261 hold 6 and 249,
                // which the commands never set, so the file carries more than the converted
                // commands.
                Assert.Equal(new[] { 3, 4, 6, 249 }, new[] { Reg(sHex, 10), Reg(sHex, 11), Reg(sHex, 260), Reg(sHex, 261) });

                File.Delete(sFile);
                Show(f, "TK-1660", "ATS10=300");
                // 300 does not fit in one byte; the conversion shows a single failure message and
                // leaves no file behind.
                Assert.Contains("コマンドが正常に受け付けられませんでした", Ui.Answer(() => Ui.Click(f, "exchgHexToolStripMenuItem_Click"), ok, DialogResult.OK, sFile).Single());
                Assert.False(File.Exists(sFile));
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void DeviceSettingsAreSavedToAHexFile()
        {
            string sFile = Path.Combine(Ui.TempDir(), "b.hex");
            using (Device d = new Device())
            {
                Form1 f = Ui.NewForm1();
                try
                {
                    d.Select(f);
                    // Writes one record straight to the device: one byte at address 000A, record
                    // type 00, value 09, checksum 0x100 - (0x01 + 0x0A + 0x09) = 0xEC, then the
                    // end-of-file record.
                    Ui.Answer(() => Ui.Call(f, "DoWriteRealAll", false, false, ":01000A0009EC\r\n:00000001FF\r\n", ""));
                    Ui.Answer(() => Ui.Click(f, "exptHexToolStripMenuItem_Click"), sFile);
                    string sHex = File.ReadAllText(sFile);
                    Assert.StartsWith("#TK-1660AV\r\n:10000000", sHex);
                    // Register 10 reads back the 9 written above; 1742 and 1743 come from the
                    // device's own contents.
                    Assert.Equal(new[] { 9, 5, 250 }, new[] { Reg(sHex, 10), Reg(sHex, 1742), Reg(sHex, 1743) });
                    Assert.EndsWith(":00000001FF\r\n", sHex);
                }
                finally
                {
                    f.Close();
                }
            }
        }

        [Fact]
        public void HexFileIsWrittenBackOnlyToItsModelAndWithAGoodChecksum()
        {
            string sDir = Ui.TempDir();
            // The 1660.hex and 7590.hex checksums are right (0x100 - 0x14 = 0xEC, 0x100 - 0x12 =
            // 0xEE). bad.hex carries 0xED for a value-7 record, so only its checksum is wrong
            // while its model matches the device.
            File.WriteAllText(Path.Combine(sDir, "1660.hex"), "#TK-1660AV\r\n:01000A0009EC\r\n:00000001FF\r\n");
            File.WriteAllText(Path.Combine(sDir, "7590.hex"), "#TK-7590A\r\n:01000A0007EE\r\n:00000001FF\r\n");
            File.WriteAllText(Path.Combine(sDir, "bad.hex"), "#TK-1660AV\r\n:01000A0007ED\r\n:00000001FF\r\n");
            using (Device d = new Device())
            {
                Form1 f = Ui.NewForm1();
                try
                {
                    d.Select(f);
                    // The header model is checked against the connected TK-1660AV: 1660.hex is
                    // written, 7590.hex is refused for its model, and bad.hex is refused though
                    // its model matches.
                    Assert.Equal("正常に書き込みました。", Ui.Answer(() => Ui.Click(f, "imptHexToolStripMenuItem_Click"), Path.Combine(sDir, "1660.hex"), DialogResult.Yes).Last());
                    Assert.StartsWith("この設定データは、現在接続されている機器用のデータではありません", Ui.Answer(() => Ui.Click(f, "imptHexToolStripMenuItem_Click"), Path.Combine(sDir, "7590.hex"), DialogResult.Yes).Last());
                    Assert.StartsWith("書き込みが正常に完了しませんでした", Ui.Answer(() => Ui.Click(f, "imptHexToolStripMenuItem_Click"), Path.Combine(sDir, "bad.hex"), DialogResult.Yes).Last());
                    // Register 10 still holds 9 from 1660.hex, so neither refused file changed the
                    // device.
                    Assert.Equal(9, Reg(ReadDevice(f), 10));
                }
                finally
                {
                    f.Close();
                }
            }
        }

        [Fact]
        public void SendListTextSplitsIntoCommandsAndVmmAssignments()
        {
            using (Form1 f = new Form1())
            {
                // RemoveAndW gets its text in an object array, and the rewritten text is read back
                // from a[0]; it returns true when an &W was removed.
                object[] a = { "ATS10=1\r\nAT&W0\r\nATS11=2&W" };
                Assert.True((bool)Ui.Call(f, "RemoveAndW", a));
                // A line that is only AT&W0 becomes empty but stays as a line, and the trailing &W
                // is cut from ATS11=2.
                Assert.Equal("ATS10=1\r\n\r\nATS11=2", a[0]);
                // AT&Z0=123 holds no &W, so nothing is removed and false comes back.
                Assert.False((bool)Ui.Call(f, "RemoveAndW", new object[] { "AT&Z0=123" }));

                // The three stored command texts mix \r\n, \r and \n breaks, an empty line, and
                // VMM assignments.
                Ui.Get<ArrayList>(f, "selectedSampleCommands").AddRange(new[] { "ATS10=1\r\n\r\nAT#VMM1=1\rATS11=2", "ATS12=3\nAT#VMM2=3 #VMM3=4", "AT#VMM10=80ED00AE" });
                object[] b = { new List<string>() };
                // GetSelCmds returns the plain commands in order with empty lines dropped. It
                // fills the list in b[0] with the AT#VMM lines, removing the space between two
                // assignments on one line.
                Assert.Equal(new[] { "ATS10=1", "ATS11=2", "ATS12=3" }, (string[])Ui.Call(f, "GetSelCmds", b));
                Assert.Equal(new[] { "AT#VMM1=1", "AT#VMM2=3#VMM3=4", "AT#VMM10=80ED00AE" }, (List<string>)b[0]);

                object[] c = { "#VMM5= 6", new List<string>() };
                // A bare #VMM5= 6 gets the AT prefix and keeps its space, then moves into the list
                // and leaves the text empty. The non-numeric value in AT#VMM1=Z makes it return
                // false with both arguments untouched.
                Assert.True((bool)Ui.Call(f, "getVmmRemoveAfter", c));
                Assert.Equal(new object[] { "", new List<string> { "AT#VMM5= 6" } }, c);
                object[] e = { "AT#VMM1=Z", new List<string>() };
                Assert.False((bool)Ui.Call(f, "getVmmRemoveAfter", e));
                Assert.Equal(new object[] { "AT#VMM1=Z", new List<string>() }, e);
            }
        }

        [Fact]
        public void ExtractIntelHexTakesTheFirstRunOfRecordLines()
        {
            using (Form1 f = new Form1())
            {
                // Lines before the first record are skipped, and \r, \n and \r\n all split lines.
                // Empty lines between records drop out, and the first non-record line, OK, ends
                // the run, so :04 is left out. Each kept line ends with the given separator.
                Assert.Equal(":01\r\n:02\r\n:03\r\n", Ui.Call(f, "ExtractIntelHex", "ATSRX\r\n\r\n:01\r:02\n\n:03\r\nOK\r\n:04\r\n", "\r\n"));
                // Text with no record line gives an empty string.
                Assert.Equal("", Ui.Call(f, "ExtractIntelHex", "#TK-1660\r\nOK", "\r\n"));
            }
        }

        [Fact]
        public void ModelChecksAcceptTheFamilyOrTheExactModel()
        {
            // A blank target list admits any model, and TK7590G passes a list naming TK-7590A, so
            // chkInTargetKiki matches more than the exact name; TK1770 is outside TK-1660,TK-7590.
            Assert.True(AppOrg.chkInTargetKiki(AppOrg.KIKI_TYPE_TK1660A, " "));
            Assert.True(AppOrg.chkInTargetKiki(AppOrg.KIKI_TYPE_TK7590G, "TK-1660,TK-7590A"));
            Assert.False(AppOrg.chkInTargetKiki(AppOrg.KIKI_TYPE_TK1770, "TK-1660,TK-7590"));
            // chkMatchKiki wants the exact model: a trailing \r is tolerated, but a different
            // suffix letter or the bare family name fails, and null gives false.
            Assert.True(AppOrg.chkMatchKiki(AppOrg.KIKI_TYPE_TK7590A, "TK-7590A\r"));
            Assert.False(AppOrg.chkMatchKiki(AppOrg.KIKI_TYPE_TK7590G, "TK-7590A"));
            Assert.False(AppOrg.chkMatchKiki(AppOrg.KIKI_TYPE_TK1660A, "TK-1660"));
            Assert.False(AppOrg.chkMatchKiki(AppOrg.KIKI_TYPE_TK1660A, null));
        }
    }
}
