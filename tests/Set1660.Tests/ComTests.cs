/*
 * xUnit scenarios that drive Form1 over a serial port: port listing and open/close, the connection
 * check, terminal typing, file sending and clipboard paste, hex display and binary logging,
 * firmware update checks, model identification and WriteNeedResult's matching and timeouts. Each
 * test builds a Device from a description such as "TK-1770 2.01 USB" and disposes it at the end of
 * its using block. It names Form1 handlers and fields as strings and asserts on controls, fields
 * and the expected message texts. Replies arrive asynchronously, so Until polls while pumping the
 * message loop. Every test closes the form in finally, and tests that write files delete their
 * temporary folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Set1660.Tests
{
    public class ComTests
    {
        /// <summary>
        /// Checks done every 20 ms and calls Application.DoEvents between checks so the form's
        /// handlers run on this thread. It gives up silently after ms (8 s by default), so a
        /// timeout shows up only as a failing assert afterwards.
        /// </summary>
        static void Until(Func<bool> done, int ms = 8000)
        {
            for (Stopwatch sw = Stopwatch.StartNew(); !done() && sw.ElapsedMilliseconds < ms; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// '\r' goes to the KeyDown handler as Return and every other character to KeyPress; for
        /// example, "AT\r" makes two KeyPress calls, then one KeyDown.
        /// </summary>
        static void Type(Form1 f, string s)
        {
            foreach (char c in s)
            {
                if (c == '\r') Ui.Call(f, "richTbTerm_KeyDown", null, new KeyEventArgs(Keys.Return));
                else Ui.Call(f, "richTbTerm_KeyPress", null, new KeyPressEventArgs(c));
            }
        }

        /// <summary>
        /// Forwards, in order: the command, an empty byte payload, the expected text, the timeout
        /// in ms, nOvers, btMatch, then true and false. It returns WriteNeedResult's bool.
        /// </summary>
        static bool Wait(Form1 f, string sCmd, string sWait, int nOvers, byte btMatch, int nMs = 3000)
        {
            return (bool)Ui.Call(f, "WriteNeedResult", sCmd, new byte[0], sWait, nMs, nOvers, btMatch, true, false);
        }

        [Fact]
        public void ComListOpenCloseConnectionCheckAndLogBar()
        {
            Form1 f = Ui.NewForm1();
            try
            {
                using (Device d = new Device("TK-1770 2.01 USB"))
                {
                    ToolStripComboBox combo = Ui.Get<ToolStripComboBox>(f, "toolStripComboComPort");
                    // With no port selected, the refresh must still list the Device's port, and
                    // the open command must answer with the prompt to choose a port.
                    combo.SelectedIndex = -1;
                    Ui.Click(f, "toolStripBtnReCompt_Click");
                    Assert.Contains(d.Port, combo.Items.Cast<string>());
                    Assert.Equal(new[] { "COMポートを指定してください。" }, Ui.Answer(() => Ui.Click(f, "comOToolStripMenuItem_Click")));
                    combo.SelectedItem = d.Port;
                    Ui.Click(f, "toolStripBtnReCompt_Click");
                    Assert.Equal(d.Port, combo.Text);
                    // Close before open, then open twice, covers the not-open, opened and
                    // already-open messages in one sequence, in that order.
                    Assert.Equal(new[] { "COMポートは開いていません。", "COMポートを開きました。", "COMポートはすでに開かれています。" },
                        Ui.Answer(() => { Ui.Click(f, "comXToolStripMenuItem_Click"); Ui.Click(f, "comOToolStripMenuItem_Click"); Ui.Click(f, "comOToolStripMenuItem_Click"); }));

                    // After the connection check, the last-model, version and USB labels joined
                    // with spaces must equal the Device description.
                    Ui.Click(f, "toolStripStatusLblCurrConn_Click");
                    Assert.Equal("TK-1770 2.01 USB", Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLblLastKiki").Text + " "
                        + Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLblLastVer").Text + " " + Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLbl1770Usb").Text);

                    RichTextBox log = Ui.Get<RichTextBox>(f, "richTextBox1");
                    Ui.Get<ToolStripTextBox>(f, "toolStripTBSendTxt").Text = "ATI3";
                    // Return in the send box sends its text. The ATI3 reply is then awaited in the
                    // log for up to 8 s.
                    Ui.Call(f, "toolStripTBSendTxt_KeyUp", null, new KeyEventArgs(Keys.Return));
                    Until(() => log.Text.Contains("ELRAVO Network Control Version 2.01"));
                    Assert.Contains("ELRAVO Network Control Version 2.01", log.Text);

                    Assert.Equal(new[] { "COMポートを閉じました。" }, Ui.Answer(() => Ui.Click(f, "comXToolStripMenuItem_Click")));
                    // After the close message, the port itself must also report closed.
                    Assert.False(Ui.Get<SerialPort>(f, "serialPort1").IsOpen);
                }
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void CommandModeTypesSendsFilesPastesAndLogsHex()
        {
            string sDir = Ui.TempDir(), sHex = Path.Combine(sDir, "s10.hex"), sAny = Path.Combine(sDir, "any.txt");
            // A ';' comment line and two Intel HEX records. After this file is sent, the ATS10?
            // query in any.txt is expected to report 42.
            File.WriteAllText(sHex, "; S10=42\r\n:01000A002ACB\r\n:00000001FF\r\n");
            File.WriteAllText(sAny, "ATS10?\r");
            Form1 f = Ui.NewForm1();
            try
            {
                using (Device d = new Device())
                {
                    d.Select(f);
                    Ui.Answer(() => Ui.Click(f, "comOToolStripMenuItem_Click"));
                    // Switches to the terminal, where typing, file sends and paste are echoed into
                    // richTbTerm.
                    Ui.Click(f, "toolStripBtnGoTerm_Click");
                    RichTextBox term = Ui.Get<RichTextBox>(f, "richTbTerm");
                    ToolStripProgressBar bar = Ui.Get<ToolStripProgressBar>(f, "toolStripProgBarTerm");

                    Type(f, "ATSTX\r");
                    Until(() => term.Text.Contains("OK"));
                    Ui.Answer(() => Ui.Click(f, "toolStripBtnTermIntel_Click"), sHex);
                    // Three parts after splitting on "OK" means two OK replies: one for ATSTX and
                    // one after the HEX file.
                    Until(() => term.Text.Split(new[] { "OK" }, StringSplitOptions.None).Length == 3);
                    Assert.Contains("<< ファイル送信 >>", term.Text);
                    // 28 equals the lengths of the two record lines with their CR LF (15 + 13),
                    // with the comment line not counted. The later 7 equals the length of any.txt.
                    Assert.Equal(28, bar.Value);

                    Ui.Click(f, "toolStripStatusLblTermClr_Click");
                    // Clearing the terminal first lets each later check look only at the new
                    // output.
                    Assert.Equal("", term.Text);
                    Ui.Answer(() => Ui.Click(f, "toolStripBtnTermFile_Click"), sAny);
                    Until(() => term.Text.Contains("OK"));
                    Assert.Contains("42", term.Text);
                    Assert.Equal(7, bar.Value);

                    Ui.Click(f, "toolStripStatusLblTermClr_Click");
                    Clipboard.SetText("ATI4\r");
                    // A double-click pastes the clipboard text as if it were typed. The next Until
                    // waits up to 2.5 s for any "<<" marker, and the regex then requires only the
                    // echo, the model reply and OK, so no marker may appear.
                    Ui.Call(f, "richTbTerm_MouseDoubleClick", null, null);
                    Until(() => term.Text.Contains("OK"));
                    Until(() => term.Text.Contains("<<"), 2500);
                    Assert.Matches(@"^ATI4\s+TK-1660AV\s+OK\s*$", term.Text);

                    ToolStripMenuItem tm3 = Ui.Get<ToolStripMenuItem>(f, "toolStripMenuItemTm3");
                    // The third mode item switches the terminal to hex bytes, so "AT\r" echoes as
                    // 41 54 0D and the reply is awaited as 4F 4B.
                    Ui.Call(f, "toolStripSplitBtnTmMode_DropDownItemClicked", null, new ToolStripItemClickedEventArgs(tm3));
                    Ui.Click(f, "toolStripStatusLblTermClr_Click");
                    Type(f, "AT\r");
                    Until(() => term.Text.Contains("4F 4B"));
                    Assert.StartsWith("41 54 0D ", term.Text);
                    string sLog = Ui.Get<string>(f, "pb_binLogFile");
                    // The binary log holds the raw bytes in both directions: the typed AT and CR,
                    // then the reply CR LF OK CR LF. The file is deleted afterwards.
                    Assert.Equal("AT\r\r\nOK\r\n", Encoding.ASCII.GetString(File.ReadAllBytes(sLog)));
                    File.Delete(sLog);

                    Ui.Click(f, "toolStripStatusLblSelAll_Click");
                    // Select-all must select the terminal's whole text.
                    Assert.Equal(term.TextLength, term.SelectionLength);
                }
            }
            finally
            {
                f.Close();
                Directory.Delete(sDir, true);
            }
        }

        [Fact]
        public void FirmwareUpdateOfTk1770RefusesBadCrcAndTk1660()
        {
            // Both files hold the same nine digits, whose checksum AppTests pins as CBF43926. Only
            // the first file's name carries that value; the second name differs in its last digit.
            string sDir = Ui.TempDir(), sGood = Path.Combine(sDir, "fwATU1770V201CBF43926.bin"), sBad = Path.Combine(sDir, "fwATU1770V201CBF43927.bin");
            File.WriteAllText(sGood, "123456789");
            File.WriteAllText(sBad, "123456789");
            Form1 f = Ui.NewForm1();
            RichTextBox log = Ui.Get<RichTextBox>(f, "richTextBox1");
            try
            {
                using (Device d = new Device("TK-1770 2.01 UART"))
                {
                    d.Select(f);
                    // The matching name must end in the update-success message, and the mismatched
                    // name in the consistency-check message. The log is also checked for the
                    // absence of the update-start text.
                    Assert.Contains("正常に更新しました。\n機器は再起動されます。", Ui.Answer(() => Ui.Click(f, "upFirmToolStripMenuItem_Click"), sGood));
                    Assert.Contains(Ui.Answer(() => Ui.Click(f, "upFirmToolStripMenuItem_Click"), sBad), m => m.StartsWith("ファームウェアファイルのチェックで不整合"));
                    Assert.DoesNotContain("ファームウェア更新を行います", log.Text);
                }
                using (Device d = new Device("TK-1660AV 1.72"))
                {
                    d.Select(f);
                    // A TK-1660AV is refused for firmware update even when given the file that the
                    // TK-1770 accepted.
                    Assert.Contains("現在接続されている機器は、ファームウェア更新機能搭載モデルではありません。", Ui.Answer(() => Ui.Click(f, "upFirmToolStripMenuItem_Click"), sGood));
                }
            }
            finally
            {
                f.Close();
                Directory.Delete(sDir, true);
            }
        }

        [Fact]
        public void IdentifiesEachModelAndCustomFirmware()
        {
            Form1 f = Ui.NewForm1();
            try
            {
                // Each row holds the Device description, OpenAndConnect's expected byte result,
                // and the expected DeviceName and DeviceVersion. For these rows, neither the
                // custom nor the USB flag may be set.
                foreach (string[] c in new[] {
                    new[] { "TK-1660A 1.60", "1", "TK-1660A", "1.60" }, new[] { "TK-1660AV 1.72", "1", "TK-1660AV", "1.72" },
                    new[] { "TK-7590A 2.10", "2", "TK-7590A", "2.10" }, new[] { "TK-7590GV 3.00", "4", "TK-7590GV", "3.00" },
                    new[] { "TK-1770 2.01 UART", "8", "TK-1770", "2.01" } })
                {
                    using (Device d = new Device(c[0]))
                    {
                        d.Select(f);
                        Assert.Equal(byte.Parse(c[1]), (byte)Ui.Call(f, "OpenAndConnect", true));
                        Assert.Equal(c[2] + " " + c[3], Ui.Get<string>(f, "DeviceName") + " " + Ui.Get<string>(f, "DeviceVersion"));
                        Assert.False(Ui.Get<bool>(f, "pb_bCustomFirm") || Ui.Get<bool>(f, "pb_bUsb"));
                    }
                }
                using (Device d = new Device("TK-1660AV 1.72 -c"))
                {
                    d.Select(f);
                    // With "-c", the same TK-1660AV still returns 1 but is flagged custom, and its
                    // two ID bytes must be 1 and 254 (1*256 + 254 = 510).
                    Assert.Equal(1, (byte)Ui.Call(f, "OpenAndConnect", true));
                    Assert.True(Ui.Get<bool>(f, "pb_bCustomFirm"));
                    Assert.Equal(1 * 256 + 254, Ui.Get<byte>(f, "pb_FirmID1") * 256 + Ui.Get<byte>(f, "pb_FirmID2"));
                    // Once ATS1742=9 is accepted, reconnecting returns 0 with a message about the
                    // TK-1660 on the port, and the last-model label reads the unknown-device text.
                    Assert.True(Wait(f, "ATS1742=9", "OK", 0, 0));
                    Assert.Contains(Ui.Answer(() => Assert.Equal(0, (byte)Ui.Call(f, "OpenAndConnect", true))), m => m.StartsWith("COMポートに接続されているTK-1660"));
                    Assert.Equal("不明な機器", Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLblLastKiki").Text);
                }
                using (Device d = new Device("TK-1770 2.01 USB -c"))
                {
                    d.Select(f);
                    // The custom USB TK-1770 returns 8 with both flags set. After the same
                    // register write, reconnecting returns 0, yet the name TK-1770 is kept in
                    // pb_sMiniOkKikiNm and the status labels still show the full description.
                    Assert.Equal(8, (byte)Ui.Call(f, "OpenAndConnect", true));
                    Assert.True(Ui.Get<bool>(f, "pb_bCustomFirm") && Ui.Get<bool>(f, "pb_bUsb"));
                    Assert.True(Wait(f, "ATS1742=9", "OK", 0, 0));
                    Assert.Equal(0, (byte)Ui.Call(f, "OpenAndConnect", true));
                    Assert.Equal("TK-1770", Ui.Get<string>(f, "pb_sMiniOkKikiNm"));
                    Assert.Equal("TK-1770 2.01 USB", Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLblLastKiki").Text + " "
                        + Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLblLastVer").Text + " " + Ui.Get<ToolStripStatusLabel>(f, "toolStripStatusLbl1770Usb").Text);
                    // The info label must start with the custom TK-1770 warning.
                    Assert.StartsWith("！カスタムTK-1770", Ui.Get<ToolStripLabel>(f, "toolStripLblInfoDisp").Text);
                }
            }
            finally
            {
                f.Close();
            }
        }

        [Fact]
        public void WaitEndsOnMatchTypesOverCodesAndTimeout()
        {
            Form1 f = Ui.NewForm1();
            try
            {
                using (Device d = new Device("TK-1660AV 1.72"))
                {
                    // Opens the port directly, without the connection check; 1 is the expected
                    // short result.
                    Assert.Equal(1, (short)Ui.Call(f, "ComPortOpen", d.Port));
                    // Each row gives the text awaited after ATI3, btMatch, and the expected
                    // result. Together they pin mode 0 as a whole-reply match that accepts lower
                    // case, 1 as a match at the start, 2 as a match at the end, and 3 as
                    // containment.
                    foreach (object[] c in new[] {
                        new object[] { "elravo network control version 1.72", 0, true }, new object[] { "ELRAVO", 0, false },
                        new object[] { "ELRAVO", 1, true }, new object[] { "Version", 1, false },
                        new object[] { "1.72", 2, true }, new object[] { "ELRAVO", 2, false },
                        new object[] { "Control", 3, true }, new object[] { "Kontrol", 3, false } })
                    {
                        Assert.True((bool)c[2] == Wait(f, "ATI3", (string)c[0], 0x1, (byte)(int)c[1]), c[0] + " " + c[1]);
                    }

                    Stopwatch sw = Stopwatch.StartNew();
                    // Neither wait reaches its 8 s timeout: nOvers 0x2 with ATXYZ and 0x1000 with
                    // AT#VRM=5 both end as false within 3 s together, and the second leaves
                    // pb_bNoRec set.
                    Assert.False(Wait(f, "ATXYZ", "OK", 0x2, 0, 8000));
                    Assert.False(Wait(f, "AT#VRM=5", "CONNECT", 0x1000, 0, 8000));
                    Assert.True(Ui.Get<bool>(f, "pb_bNoRec"));
                    Assert.InRange(sw.ElapsedMilliseconds, 0, 3000);

                    sw.Restart();
                    // With nOvers 0x1, the same unknown command waits out its full 1 s timeout, so
                    // at least 1000 ms pass.
                    Assert.False(Wait(f, "ATXYZ", "OK", 0x1, 0, 1000));
                    Assert.InRange(sw.ElapsedMilliseconds, 1000, 3000);

                    RichTextBox log = Ui.Get<RichTextBox>(f, "richTextBox1");
                    // Sends the raw bytes "at" with an empty command and the first bool false,
                    // which returns false. The log is then expected to gain the receive-timeout
                    // marker.
                    Assert.False((bool)Ui.Call(f, "WriteNeedResult", "", Encoding.ASCII.GetBytes("at"), "OK", 3000, 0x3, (byte)0, false, false));
                    Until(() => log.Text.Contains("<< 受信タイムアウト >>"));
                    Assert.Contains("<< 受信タイムアウト >>", log.Text);
                }
            }
            finally
            {
                f.Close();
            }
        }
    }
}
