/*
 * Drives voice writing, erasing, downloading and WAV conversion through the main form and
 * FormWavExchg, with Ui.Answer clicking through each confirmation and collecting the message
 * texts. Device objects built from a model string are selected on the form before any voice call.
 * Input WAVs are written by hand with an extra LIST chunk, and ffmpeg makes an MP3. The asserts
 * check the message texts, the log text and the bytes or header fields of the files produced. The
 * later tests call private helpers directly: the header readers and checkers, createWav on a raw
 * voice file, and the five-entry WAV history.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Set1660.Tests
{
    public class VoiceTests
    {
        /// <summary>
        /// Downloads are expected on the real desktop. The download test first deletes every "Voi*"
        /// entry there so its Single() lookups find just one match.
        /// </summary>
        static readonly string Desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

        static byte[] Sound(int n)
        {
            // Every seventh byte is 0x10; the rest are 128 + i % 50. For example, Sound(8) is
            // 0x10, 129, 130, 131, 132, 133, 134, 0x10. The download test checks these bytes come
            // back unchanged.
            return Enumerable.Range(0, n).Select(i => (byte)(i % 7 == 0 ? 0x10 : 128 + i % 50)).ToArray();
        }

        /// <summary>A PCM WAV file; a "LIST" chunk before "data" as ffmpeg writes one.</summary>
        static string Wav(string sDir, string sName, int nRate, short nBits, short nCh, byte[] data)
        {
            string s = Path.Combine(sDir, sName);
            using (BinaryWriter w = new BinaryWriter(File.Create(s)))
            {
                int nBlock = nCh * nBits / 8;
                // BinaryWriter.Write(char[]) writes these ASCII tags as one byte per character.
                w.Write("RIFF".ToCharArray()); w.Write(4 + 24 + 12 + 8 + data.Length);
                w.Write("WAVEfmt ".ToCharArray()); w.Write(16); w.Write((short)1); w.Write(nCh);
                w.Write(nRate); w.Write(nRate * nBlock); w.Write((short)nBlock); w.Write(nBits);
                w.Write("LIST".ToCharArray()); w.Write(4); w.Write("INFO".ToCharArray());
                w.Write("data".ToCharArray()); w.Write(data.Length); w.Write(data);
            }
            return s;
        }

        static void Ffmpeg(string sArgs)
        {
            // -nostdin keeps ffmpeg from waiting on console input, and -y overwrites an existing
            // output file. The call blocks until ffmpeg exits.
            using (Process p = Process.Start(new ProcessStartInfo("ffmpeg", "-nostdin -loglevel error -y " + sArgs) { UseShellExecute = false }))
            {
                p.WaitForExit();
            }
        }

        static void WriteVoice(Form1 f, short nNo, string sWav)
        {
            // The arguments are (byte)1, the voice number, the WAV path and false. A call only
            // passes if the write-success text was among the messages.
            Assert.Contains("正常に書き込みました。", Ui.Answer(() => Ui.Call(f, "DoWriteOrClrVoice", (byte)1, nNo, sWav, false)));
        }

        [Fact]
        public void WritesWavToVoiceNumberWithAfoutFrom1660Ver172()
        {
            string sDir = Ui.TempDir();
            string sWav = Wav(sDir, "v.wav", 8000, 8, 1, Sound(800));
            using (Device d = new Device("TK-1660AV 1.72"))
            {
                Form1 f = Ui.NewForm1();
                d.Select(f);
                Ui.Get<TextBox>(f, "tbSelWav").Text = "";
                // With the file box empty the click is expected to stop with the no-file message
                // before any device call.
                Assert.Contains("音声ファイルが指定されていません。", Ui.Answer(() => Ui.Click(f, "btnRecWav_Click")));
                Ui.Get<TextBox>(f, "tbSelWav").Text = sWav;
                Ui.Get<NumericUpDown>(f, "numboxRecWav").Value = 5;
                Ui.Get<CheckBox>(f, "cbPlayAfout").Checked = true;
                // DialogResult.Yes answers the first box, the confirmation. Later boxes get the
                // default Yes/OK.
                var msgs = Ui.Answer(() => Ui.Click(f, "btnRecWav_Click"), DialogResult.Yes);
                Assert.Contains("正常に書き込みました。", msgs);
                // The log should show the command sent with voice number 5 in it.
                Assert.Contains("at#vmm5=1", Ui.Get<RichTextBox>(f, "richTextBox1").Text);
                Assert.Equal(sWav, Ui.Get<ListBox>(f, "listBoxHisWav").Items[0]);
                f.Close();
            }
            using (Device d = new Device("TK-1660AV 1.71"))
            {
                Form1 f = Ui.NewForm1();
                d.Select(f);
                // On the 1.71 device, the same write with true as the last argument is expected to
                // produce a message mentioning AFOUT playback.
                Assert.Contains(Ui.Answer(() => Ui.Call(f, "DoWriteOrClrVoice", (byte)1, (short)5, sWav, true)), m => m.Contains("AFOUTにも再生"));
                f.Close();
            }
        }

        [Fact]
        public void ErasesOneVoiceThenFindsItEmptyAndErasesAll()
        {
            string sWav = Wav(Ui.TempDir(), "v.wav", 8000, 8, 1, Sound(400));
            using (Device d = new Device("TK-1660AV 1.72"))
            {
                Form1 f = Ui.NewForm1();
                d.Select(f);
                NumericUpDown nb = Ui.Get<NumericUpDown>(f, "numboxDelVoi");
                WriteVoice(f, 5, sWav);
                nb.Value = 5;
                Assert.Contains("正常に消去しました。", Ui.Answer(() => Ui.Click(f, "btnDelVoi_Click"), DialogResult.Yes));
                Assert.Contains(Ui.Answer(() => Ui.Click(f, "btnDelVoi_Click"), DialogResult.Yes), m => m.Contains("音声は未録音でした"));
                WriteVoice(f, 5, sWav);
                // Number 100 leads to the erase-all path. Its confirmation is the first message,
                // then the success text, and the log shows "ERASE ALL".
                nb.Value = 100;
                var msgs = Ui.Answer(() => Ui.Click(f, "btnDelVoi_Click"), DialogResult.Yes);
                Assert.StartsWith("全ての音声データを消去しますか？", msgs[0]);
                Assert.Contains("正常に消去しました。", msgs);
                Assert.Contains("ERASE ALL", Ui.Get<RichTextBox>(f, "richTextBox1").Text);
                f.Close();
            }
        }

        [Fact]
        public void DownloadsVoicesToDesktopUntilNoRecordAndAsAacIntoFolder()
        {
            byte[] sound = Sound(800);
            string sWav = Wav(Ui.TempDir(), "v.wav", 8000, 8, 1, sound);
            foreach (string s in Directory.GetFileSystemEntries(Desktop, "Voi*"))
            {
                if (File.Exists(s)) File.Delete(s); else Directory.Delete(s, true);
            }
            using (Device d = new Device("TK-1770 2.01 USB"))
            {
                Form1 f = Ui.NewForm1();
                d.Select(f);
                WriteVoice(f, 5, sWav);
                Ui.Get<NumericUpDown>(f, "numboxVoiToWav").Value = 5;
                Ui.Get<NumericUpDown>(f, "numboxVoiToWav2").Value = 6;
                Ui.Get<ComboBox>(f, "cbSmplBit").SelectedIndex = 1;
                Ui.Get<ComboBox>(f, "cbFileType").SelectedIndex = 0;
                Ui.Get<CheckBox>(f, "ckVoiFolder").Checked = false;
                var msgs = Ui.Answer(() => Ui.Click(f, "btnVoiToWav_Click"), DialogResult.Yes);
                // Only number 5 was written, so the range 5–6 reports one of two converted and a
                // NO RECORD note for 06.
                Assert.Contains(msgs, m => m.StartsWith("音声No.05～05 を音声ファイルに変換しました。（変換成功：1/2）") && m.Contains("音声No.06 での NO RECORD"));
                byte[] got = File.ReadAllBytes(Directory.GetFiles(Desktop, "Voi05_*.wav").Single());
                // The output has a plain 44-byte header. Skipping it must give back the exact
                // bytes written, 0x10 values included.
                Assert.Equal(sound, got.Skip(44));

                Ui.Get<NumericUpDown>(f, "numboxVoiToWav2").Value = 5;
                Ui.Get<ComboBox>(f, "cbFileType").SelectedIndex = 2;
                Ui.Get<CheckBox>(f, "ckVoiFolder").Checked = true;
                Assert.Contains(Ui.Answer(() => Ui.Click(f, "btnVoiToWav_Click"), DialogResult.Yes), m => m.StartsWith("正常に音声ファイルに変換しました。"));
                // With ckVoiFolder checked, the file lands in a desktop subfolder whose name
                // starts with "Voi_". Hence the recursive search.
                string sAac = Directory.GetFiles(Desktop, "Voi05_*.aac", SearchOption.AllDirectories).Single();
                Assert.StartsWith("Voi_", Path.GetFileName(Path.GetDirectoryName(sAac)));
                f.Close();
            }
        }

        [Fact]
        public void DownloadInputsAreCheckedAndRememberedForTheNextStart()
        {
            Form1 f = Ui.NewForm1();
            Ui.Get<NumericUpDown>(f, "numboxVoiToWav").Value = 7;
            Ui.Get<NumericUpDown>(f, "numboxVoiToWav2").Value = 3;
            // A start of 7 above an end of 3 is refused with exactly one message and no other
            // dialog.
            Assert.Equal(new[] { "音声No.の範囲が不正です。" }, Ui.Answer(() => Ui.Click(f, "btnVoiToWav_Click")));
            Ui.Get<ComboBox>(f, "cbFileType").SelectedIndex = 1;
            Ui.Get<CheckBox>(f, "ckVoiFolder").Checked = true;
            // The Yes answer accepts the save-as-default confirmation. The values are saved even
            // though the range is the invalid 7–3 pair.
            Ui.Answer(() => Ui.Click(f, "lblSetVoiToDef_Click"), DialogResult.Yes);
            f.Close();
            // A fresh form must load the saved range, file type and folder option, and its label
            // text must mention a folder.
            f = Ui.NewForm1();
            Assert.Equal(7, Ui.Get<NumericUpDown>(f, "numboxVoiToWav").Value);
            Assert.Equal(3, Ui.Get<NumericUpDown>(f, "numboxVoiToWav2").Value);
            Assert.Equal(1, Ui.Get<ComboBox>(f, "cbFileType").SelectedIndex);
            Assert.True(Ui.Get<CheckBox>(f, "ckVoiFolder").Checked);
            Assert.Contains("フォルダ", Ui.Get<Label>(f, "lblAboutVoiFile").Text);
            f.Close();
        }

        [Fact]
        public void ConvertsMp3AndStereoWavTo8kMonoNewWav()
        {
            string sDir = Ui.TempDir();
            // ffmpeg's lavfi sine source makes a one-second 440 Hz tone at 44.1 kHz, encoded as
            // stereo MP3.
            Ffmpeg("-f lavfi -i sine=frequency=440:sample_rate=44100:duration=1 -ac 2 \"" + Path.Combine(sDir, "song.mp3") + "\"");
            // 44100 × 4 bytes is one second of 16-bit stereo silence, since each block is 2
            // channels × 2 bytes.
            string sWav = Wav(sDir, "st.wav", 44100, 16, 2, new byte[44100 * 4]);
            using (FormWavExchg fw = new FormWavExchg())
            {
                // The form is never shown, so its Load handler is called by hand to fill the combo
                // boxes.
                Ui.Click(fw, "FormWavExchg_Load");
                Ui.Get<ComboBox>(fw, "comboBit").SelectedIndex = 1;
                // The answers go in order: the path typed into the file dialog, then Yes for the
                // message box that follows.
                Ui.Answer(() => Ui.Click(fw, "btnDo_Click"), Path.Combine(sDir, "song.mp3"), DialogResult.Yes);
                Assert.Contains("Done", Ui.Get<TextBox>(fw, "tbDosLog").Text);
                Ui.Get<ComboBox>(fw, "comboBit").SelectedIndex = 0;
                Ui.Answer(() => Ui.Click(fw, "btnDo_Click"), sWav, DialogResult.Yes);
            }
            foreach (var t in new[] { Tuple.Create("song_new.wav", 16), Tuple.Create("st_new.wav", 8) })
            {
                byte[] h = File.ReadAllBytes(Path.Combine(sDir, t.Item1));
                // Offsets 22, 24 and 34 of the canonical 44-byte header hold channels, sample rate
                // and bits per sample. Combo index 1 gave 16 bits and index 0 gave 8.
                Assert.Equal(new[] { 1, 8000, t.Item2 }, new[] { BitConverter.ToInt16(h, 22), BitConverter.ToInt32(h, 24), BitConverter.ToInt16(h, 34) });
            }
        }

        [Fact]
        public void WaveHeaderIsReadFor8And16BitAndRefusedForOtherFiles()
        {
            string sDir = Ui.TempDir();
            Form1 f = Ui.NewForm1();
            Func<string, Tuple<short, WaveHeaderObj>> read = s =>
            {
                // The second parameter is by ref. It is seeded with 9 so that any value the method
                // writes shows up in a[1] after the call.
                object[] a = { s, (short)9 };
                var o = (WaveHeaderObj)Ui.Call(f, "ReadWaveHeader", a);
                return Tuple.Create((short)a[1], o);
            };
            var w8 = read(Wav(sDir, "8.wav", 8000, 8, 1, new byte[800]));
            var w16 = read(Wav(sDir, "16.wav", 8000, 16, 1, new byte[800]));
            Assert.Equal(new short[] { 1, 1 }, new[] { w8.Item1, w16.Item1 });
            // 800 bytes of 8-bit mono at 8000 Hz is 100 ms. At 16 bits the byte rate doubles to
            // 16000, so the same bytes last 50 ms.
            Assert.Equal(new[] { 100, 50 }, new[] { w8.Item2.PlayTimeMs, w16.Item2.PlayTimeMs });
            // The last two values are the expected rate and bit depth. A 16-bit header fails the
            // 8-bit check and passes the 16-bit one.
            Assert.True((bool)Ui.Call(f, "ChkWaveHeader", w8.Item2, (short)1, (short)1, 8000, (short)8));
            Assert.False((bool)Ui.Call(f, "ChkWaveHeader", w16.Item2, (short)1, (short)1, 8000, (short)8));
            Assert.True((bool)Ui.Call(f, "ChkWaveHeader", w16.Item2, (short)1, (short)1, 8000, (short)16));
            File.WriteAllText(Path.Combine(sDir, "t.wav"), "not a wave file at all");
            // The first 48 bytes end just after the LIST chunk (12 + 24 + 12), so the file has no
            // data chunk.
            File.WriteAllBytes(Path.Combine(sDir, "nodata.wav"), File.ReadAllBytes(Path.Combine(sDir, "8.wav")).Take(48).ToArray());
            Assert.Equal(-1, read(Path.Combine(sDir, "t.wav")).Item1);
            Assert.Equal(-1, read(Path.Combine(sDir, "nodata.wav")).Item1);
            // A missing file gives 0, which differs from the -1 returned for a file that exists
            // but is unreadable.
            Assert.Equal(0, read(Path.Combine(sDir, "none.wav")).Item1);
            f.Close();
        }

        [Fact]
        public void MyWavFileIsCheckedPerModel()
        {
            string sDir = Ui.TempDir();
            Form1 f = Ui.NewForm1();
            string s8 = Wav(sDir, "8.wav", 8000, 8, 1, new byte[800]);
            string s16 = Wav(sDir, "16.wav", 8000, 16, 1, new byte[1600]);
            string s44 = Wav(sDir, "44.wav", 44100, 8, 1, new byte[800]);
            File.WriteAllText(Path.Combine(sDir, "t.wav"), "text");
            Func<string, byte, string> chk = (s, k) =>
            {
                object[] a = { s, k, 0 };
                // a[0] is reused to hold the returned bool. a[2] receives the play time in ms
                // through a by-ref parameter. When the check fails, the first message-box text is
                // the result.
                string sMsg = Ui.Answer(() => a[0] = Ui.Call(f, "ChkMyWavFile", a)).FirstOrDefault();
                return (bool)a[0] ? "ms" + a[2] : sMsg;
            };
            Assert.Equal("ms100", chk(s8, 2));
            // 1600 bytes at 16 bits and 8000 Hz is 200 ms, accepted for both 1 and 8 as the second
            // argument. With 4 the file is refused, and the message names 8-bit mono 8 kHz.
            Assert.Equal("ms200", chk(s16, 1));
            Assert.Equal("ms200", chk(s16, 8));
            Assert.Contains("8ビットPCM、モノラル、8KHzサンプリング 形式のWAV", chk(s16, 4));
            Assert.Contains("16ビットPCM", chk(s44, 1));
            Assert.StartsWith("WAVファイルを正常に読み込めませんでした。", chk(Path.Combine(sDir, "t.wav"), 1));
            Assert.Equal("指定されたファイルは存在しません。", chk(Path.Combine(sDir, "x.wav"), 1));
            f.Close();
        }

        [Fact]
        public void CreateWavUnstuffsDleAndNeedsTheEndMark()
        {
            string sDir = Ui.TempDir();
            Form1 f = Ui.NewForm1();
            string sVoi = Path.Combine(sDir, "v.wav");
            Ui.Set(f, "pb_Voicefile", sVoi);
            // createWav rewrites pb_Voicefile in place. 0x10 0x10 becomes one 0x10, 0x10 0x03 ends
            // the data and the trailing 0x99 is dropped, leaving 80 10 81 82.
            File.WriteAllBytes(sVoi, new byte[] { 0x80, 0x10, 0x10, 0x81, 0x82, 0x10, 0x03, 0x99 });
            Assert.True((bool)Ui.Call(f, "createWav", (ushort)8));
            byte[] w = File.ReadAllBytes(sVoi);
            Assert.Equal(new byte[] { 0x80, 0x10, 0x81, 0x82 }, w.Skip(44));
            // Offset 40 is the data size, 4 here, matching the four unescaped bytes.
            Assert.Equal(new[] { 1, 8000, 8, 4 }, new[] { BitConverter.ToInt16(w, 22), BitConverter.ToInt32(w, 24), BitConverter.ToInt16(w, 34), BitConverter.ToInt32(w, 40) });

            File.WriteAllBytes(sVoi, Enumerable.Repeat((byte)0x01, 40).Concat(new byte[] { 0x10, 0x03 }).ToArray());
            // An argument of 0 gives a 16-bit header, read at offset 34.
            Assert.True((bool)Ui.Call(f, "createWav", (ushort)0));
            Assert.Equal(16, BitConverter.ToInt16(File.ReadAllBytes(sVoi), 34));

            // Without a 0x10 0x03 end mark, createWav returns false and the file is removed.
            File.WriteAllBytes(sVoi, new byte[] { 0x80, 0x81, 0x82, 0x10, 0x10 });
            Assert.False((bool)Ui.Call(f, "createWav", (ushort)8));
            Assert.False(File.Exists(sVoi));
            f.Close();
        }

        [Fact]
        public void WavHistoryKeepsTheLastFiveNewestFirstWithoutRepeats()
        {
            for (int i = 1; i <= 5; i++)
            {
                // Blanking HisOpenWav1–5 in the user registry key makes the form start with a
                // single empty history item.
                AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, "HisOpenWav" + i, "");
            }
            Form1 f = Ui.NewForm1();
            ListBox lb = Ui.Get<ListBox>(f, "listBoxHisWav");
            Assert.Equal(new[] { "" }, lb.Items.Cast<string>());
            foreach (string s in new[] { "a", "b", "c", "d", "e", "f", "b" })
            {
                // After a to f the list is f, e, d, c, b, with a dropped at five entries. Adding b
                // again moves it to the front instead of adding a duplicate.
                Ui.Call(f, "LoadHisWav", s);
            }
            // An empty name leaves the list unchanged.
            Ui.Call(f, "LoadHisWav", "");
            Assert.Equal(new[] { "b", "f", "e", "d", "c" }, lb.Items.Cast<string>());
            f.Close();
        }
    }
}
