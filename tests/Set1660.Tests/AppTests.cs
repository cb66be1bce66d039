/*
 * xUnit checks of Form1's version dialog and of AppOrg and AppPub helpers. The helpers covered are
 * the checksum, device-type decoding and model matching, registry string values, an encryption
 * round trip and a recursive directory copy. Every test except the first calls the helpers
 * directly with fixed inputs and asserts on the results. The registry test writes under the same
 * user settings key that Form3 uses for MyPath.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Set1660.Tests
{
    public class AppTests
    {
        [Fact]
        public void VersionDialogShowsProductAndVersion()
        {
            Form1 f = Ui.NewForm1();
            string sProduct = null, sVersion = null;
            // The lambda reads both labels from the dialog it is given, then closes that dialog.
            // The asserts run afterwards on the captured strings.
            Ui.Answer(() => Ui.Click(f, "verToolStripMenuItem_Click"), (Action<Form>)(about =>
            {
                sProduct = Ui.Control<Label>(about, "labelProductName").Text;
                sVersion = Ui.Control<Label>(about, "labelVersion").Text;
                about.Close();
            }));
            f.Close();
            Assert.Equal("Set1660", sProduct);
            // Contains rather than Equal, so the label may surround the assembly version with
            // other text.
            Assert.Contains(typeof(Form1).Assembly.GetName().Version.ToString(), sVersion);
        }

        [Fact]
        public void CrcAndDeviceTypes()
        {
            // Pins the checksum of the nine ASCII digits. ComTests names its accepted firmware
            // file with this same value in hex.
            Assert.Equal(0xCBF43926u, AppOrg.CrcCalc(Encoding.ASCII.GetBytes("123456789")));
            // Offset 2 with length 3 reaches index 4 of a 4-byte buffer (2 + 3 = 5 > 4), and the
            // test expects the indexing error itself to surface.
            Assert.Throws<IndexOutOfRangeException>(() => AppOrg.CrcCalculate(new byte[4], 2, 3));

            bool bCustom = false;
            byte id1 = 0, id2 = 0;
            string sMini = "";
            // Inputs are decimal strings; "254" as the second value makes a TK-1660A report as
            // custom.
            Assert.Equal(AppOrg.KIKI_TYPE_TK1660A, AppOrg.GetKikiType1660("1", "254", ref bCustom, ref id1, ref id2));
            Assert.True(bCustom);
            Assert.Equal(AppOrg.KIKI_TYPE_TK7590G, AppOrg.GetKikiType7590("6", "249", ref bCustom, ref id1, ref id2));
            // The same ref variables are reused, so this checks that the TK-7590 call resets the
            // custom flag and stores 6 and 249 in id1 and id2.
            Assert.Equal(new object[] { false, (byte)6, (byte)249 }, new object[] { bCustom, id1, id2 });
            // With "FA" as the second value, and with "2", "3" for the TK-1770, the result is 0;
            // the TK-1770 call still fills sMini.
            Assert.Equal(0, AppOrg.GetKikiType1660("5", "FA", ref bCustom, ref id1, ref id2));
            Assert.Equal(0, AppOrg.GetKikiType1770("2", "3", ref bCustom, ref id1, ref id2, "", ref sMini));
            Assert.Equal("TK-1770 ex", sMini);

            // chkInTargetKiki accepts a TK-7590A for a list naming TK-1660B and TK-7590G, and any
            // model for a blank list. chkMatchKiki rejects TK-7590A against TK-7590G but accepts
            // TK-1660A against TK-1660AV.
            Assert.True(AppOrg.chkInTargetKiki(AppOrg.KIKI_TYPE_TK7590A, "TK-1660B,TK-7590G"));
            Assert.True(AppOrg.chkInTargetKiki(AppOrg.KIKI_TYPE_TK1770, " "));
            Assert.False(AppOrg.chkMatchKiki(AppOrg.KIKI_TYPE_TK7590A, "TK-7590G"));
            Assert.True(AppOrg.chkMatchKiki(AppOrg.KIKI_TYPE_TK1660A, "TK-1660AV"));
            Assert.Equal("", AppOrg.GetKikiName(3));
        }

        [Fact]
        public void RegistryCryptAndDirectoryCopy()
        {
            // Writes, then reads back, a non-ASCII value. An absent value reads as "", not null.
            Assert.True(AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, "TestValue", "値1"));
            Assert.Equal("値1", AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, "TestValue"));
            Assert.Equal("", AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, "NoSuchValue"));
            Assert.Equal(AppPub.RegRootType.CurrentUser, AppPub.GetRegRootType("HKEY_CURRENT_USER\\Software\\x"));
            Assert.Equal("Software\\x", AppPub.GetRegWithoutRoot("HKEY_CURRENT_USER\\Software\\x"));

            // Both text and key contain non-ASCII characters. Only the round trip and a changed
            // result are checked, not the exact encrypted form.
            string sEnc = AppPub.EncryptString("設定 ABC", "鍵キー0123456789");
            Assert.NotEqual("設定 ABC", sEnc);
            Assert.Equal("設定 ABC", AppPub.DecryptString(sEnc, "鍵キー0123456789"));

            string sSrc = Ui.TempDir(), sDst = Path.Combine(Ui.TempDir(), "copy");
            Directory.CreateDirectory(Path.Combine(sSrc, "sub"));
            File.WriteAllText(Path.Combine(sSrc, "sub", "a.txt"), "A");
            File.WriteAllText(Path.Combine(sSrc, "b.txt"), "B");
            // The test does not create sDst or the nested sub folder beforehand, yet both copied
            // files must be readable afterwards.
            AppPub.CopyDirectory(sSrc, sDst);
            Assert.Equal("A", File.ReadAllText(Path.Combine(sDst, "sub", "a.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(sDst, "b.txt")));
        }
    }
}
