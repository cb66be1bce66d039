/*
 * Keeps local sample and wizard text files in step with a list from a server, and drives the
 * editor that shows, edits and converts those samples. CheckAndDownloadUpdates posts a request and
 * hands each tagged response line to ChkSetNewList, which collects new or newer files. It then
 * downloads those files and calls DelOutList and AddMaxDtLine before saving the new list beside
 * the files, so the next run compares against that list. The command helpers split text into
 * lines, move #VMM assignments into a separate list, and replay the commands against a virtual
 * device to pull out its Intel HEX records. The remaining methods build the three folder trees,
 * keep a five-entry open history in the registry, and load, validate and lock a sample text made
 * of an optional # device line, ; note lines and command lines.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace Set1660
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns 1 when at least one file was downloaded and its list file rewritten, and 0 when
        /// every listed file is current. It returns -1 when the response lacks the check tag, a
        /// list line is rejected or cleanup fails; -2 on a WebException; and -3 on any other
        /// exception. sErrMsg is written only for the cleanup failure, -2 and -3; the other -1
        /// cases leave it as passed in. Nothing on disk changes until every list line has been
        /// accepted.
        /// </summary>
        private short CheckAndDownloadUpdates(ref string sErrMsg)
        {
            short nRet = 0;

            try
            {
                string sUri = "http://www2.vendor.example/WebApp/Examples/default.aspx";
                Encoding enc = Encoding.GetEncoding("utf-8");

                // The request body is the single form field req=1, marked as form data by the
                // Content-Type header below.
                string sParam = "req=1";

                //通信を行う
                WebClient wc1 = new WebClient();
                wc1.Encoding = enc;
                wc1.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                // UploadString sends the body with POST and returns the whole reply as one string,
                // decoded with the UTF-8 encoding set above.
                string ret = wc1.UploadString(sUri, sParam);
                wc1.Dispose();


                // A reply without HTTP_TAG_CHK is rejected before any local file is read or
                // changed.
                if (ret.IndexOf(HTTP_TAG_CHK) < 0)
                {
                    return -1;
                }

                string sNewSample = "";
                string sNewWz = "";

                string sOldSample = "";
                string sOldWz = "";

                // Relative names of the files to download, one list per category, filled by
                // ChkSetNewList.
                ArrayList alSampleUp = new ArrayList();
                ArrayList alWzUp = new ArrayList();

                //現ファイル読込
                if (File.Exists(this.pv_sSamplePath + "\\CurrSmpl.dat"))
                {
                    // When a list file is missing, its old text stays empty, so ChkSetNewList
                    // finds no old entry and queues every listed file of that category.
                    sOldSample = File.ReadAllText(this.pv_sSamplePath + "\\CurrSmpl.dat", enc);
                }
                if (File.Exists(this.pv_sWizardPath + "\\CurrWizd.dat"))
                {
                    sOldWz = File.ReadAllText(this.pv_sWizardPath + "\\CurrWizd.dat", enc);
                }

                //新ファイルと現ファイル比較して差分抽出
                foreach (string lin in ret.Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Lines are split on \n only, so a trailing \r stays in the line and counts
                    // toward the stamp length check. Lines starting with neither tag are skipped
                    // and do not reach the new list text.
                    if (lin.StartsWith(HTTP_TAG_SAMPLE_PATH))
                    {
                        // Any line that ChkSetNewList rejects ends the whole update with -1,
                        // before anything is downloaded.
                        if (!ChkSetNewList(ref sNewSample, ref sOldSample, ref alSampleUp, lin, HTTP_TAG_SAMPLE_PATH, this.pv_sSamplePath))
                        {
                            return -1;
                        }
                    }
                    else if (lin.StartsWith(HTTP_TAG_WIZARD_PATH))
                    {
                        if (!ChkSetNewList(ref sNewWz, ref sOldWz, ref alWzUp, lin, HTTP_TAG_WIZARD_PATH, this.pv_sWizardPath))
                        {
                            return -1;
                        }
                    }
                }

                //差分の更新
                if (alSampleUp.Count > 0 || alWzUp.Count > 0)
                {
                    // One client serves every download. Folders are created first because a
                    // relative name may include subfolders.
                    wc1 = new WebClient();

                    foreach (string sSampleFile in alSampleUp)
                    {
                        //フォルダ作成
                        string SampleDir = Path.GetDirectoryName(this.pv_sSamplePath + "\\" + sSampleFile);
                        if (!Directory.Exists(SampleDir))
                        {
                            Directory.CreateDirectory(SampleDir);
                        }

                        // EscapeUriString percent-encodes characters such as spaces and non-ASCII
                        // letters in the relative name. The local target is the same name under
                        // the category root, and a file already there is replaced.
                        sUri = "http://www2.vendor.example/AppDataStore/Sample/" + Uri.EscapeUriString(sSampleFile);
                        wc1.DownloadFile(sUri, this.pv_sSamplePath + "\\" + sSampleFile);
                    }
                    foreach (string sWzFile in alWzUp)
                    {
                        //フォルダ作成
                        string WzDir = Path.GetDirectoryName(this.pv_sWizardPath + "\\" + sWzFile);
                        if (!Directory.Exists(WzDir))
                        {
                            Directory.CreateDirectory(WzDir);
                        }

                        sUri = "http://www2.vendor.example/AppDataStore/Wizard/" + Uri.EscapeUriString(sWzFile);
                        wc1.DownloadFile(sUri, this.pv_sWizardPath + "\\" + sWzFile);
                    }
                    wc1.Dispose();

                    string sDelErrMsg = "";

                    // Cleanup and the list rewrite run only after every download has finished, and
                    // only for a category that had downloads. A category with no changes therefore
                    // keeps its old list file and its local files as they are. DelOutList runs
                    // before the list is saved, then AddMaxDtLine puts the greatest stamp at the
                    // top of the text that is written.
                    if (alSampleUp.Count > 0)
                    {
                        //不要ファイル削除
                        if (!DelOutList(ref sNewSample, HTTP_TAG_SAMPLE_PATH, this.pv_sSamplePath, ref sDelErrMsg))
                        {
                            // Returning here also skips the wizard category's cleanup and list
                            // save, even though its files were already downloaded.
                            sErrMsg = sDelErrMsg;
                            return -1;
                        }
                        //現時点の最大DTベースを記入しておく
                        AddMaxDtLine(ref sNewSample);

                        //新ファイルを保存
                        File.WriteAllText(this.pv_sSamplePath + "\\CurrSmpl.dat", sNewSample, enc);
                    }
                    if (alWzUp.Count > 0)
                    {
                        //不要ファイル削除
                        if (!DelOutList(ref sNewWz, HTTP_TAG_WIZARD_PATH, this.pv_sWizardPath, ref sDelErrMsg))
                        {
                            sErrMsg = sDelErrMsg;
                            return -1;
                        }
                        //現時点の最大DTベースを記入しておく
                        AddMaxDtLine(ref sNewWz);

                        //新ファイルを保存
                        File.WriteAllText(this.pv_sWizardPath + "\\CurrWizd.dat", sNewWz, enc);
                    }
                    nRet = 1;
                }
                else
                {
                    nRet = 0;
                }
            }
            catch (WebException e)
            {
                // -2 covers network and HTTP failures from both the list request and the
                // downloads. Files already downloaded stay on disk while the list files keep their
                // old contents, so those files are compared against the old stamps again on the
                // next run.
                nRet = -2;
                sErrMsg = e.Message;
                // Only a ProtocolError carries a server reply, which for an http request is an
                // HttpWebResponse, so its status code and description are appended to the message.
                if (e.Status == WebExceptionStatus.ProtocolError)
                {
                    sErrMsg = e.Message;
                    sErrMsg += "\r\n\r\nStatus Code : " + ((HttpWebResponse)e.Response).StatusCode;
                    sErrMsg += "\r\nStatus Description : " + ((HttpWebResponse)e.Response).StatusDescription;
                }
            }
            catch (Exception e)
            {
                // -3 covers other failures, such as a failed folder creation, file delete or list
                // file write.
                nRet = -3;
                sErrMsg = e.Message;
            }

            return nRet;
        }

        /// <summary>
        /// Checks one tagged list line and decides whether its file must be downloaded. The line is
        /// expected as head tag, relative file name, HTTP_TAG_FILE_DT, then an N_DT_LEN-character
        /// stamp. The line is appended to the new list text first, whatever the outcome. A file is
        /// queued when it has no entry in the old text, when its local copy is missing, or when its
        /// new stamp sorts after the old one. Any rejection or exception returns false.
        /// </summary>
        private bool ChkSetNewList(ref string sNewListTxt, ref string sOldListTxt, ref ArrayList alNewUp, string line, string sHeadTag, string sLocalRoot)
        {
            bool bRet = false;

            try
            {
                //新リスト用に記入
                sNewListTxt += line + "\n";

                int nTagIdx = line.IndexOf(HTTP_TAG_FILE_DT);
                // IndexOf gives -1 when the tag is missing and the head tag length when the name
                // is empty, so both cases are rejected here. Example: with a 2-character head tag
                // and the stamp tag found at 9, the name is the 7 characters from index 2.
                if (nTagIdx <= sHeadTag.Length)
                {
                    return false;
                }

                int n;
                // sVal is head tag, name and stamp tag together. It is the prefix searched for in
                // the old list text, so a match pins down the same category and file name, and the
                // old stamp follows it directly.
                string sVal = line.Substring(0, nTagIdx + HTTP_TAG_FILE_DT.Length);
                string filenm = line.Substring(sHeadTag.Length, nTagIdx - sHeadTag.Length);

                //ローカルフォルダ配下のファイルのみ対象とする
                if (!IsUnderLocalRoot(sLocalRoot, filenm))
                {
                    // A name that resolves outside the local root, for example through ..
                    // segments, rejects the line and with it the whole update.
                    return false;
                }

                n = sOldListTxt.IndexOf(sVal);

                // No old entry means the file is new to this machine.
                if (n < 0)
                {
                    //新規ファイル
                    alNewUp.Add(filenm);
                }
                else
                {
                    //旧ファイルと比較、そもそもローカルにファイルがあるか？
                    if (File.Exists(sLocalRoot + "\\" + filenm))
                    {
                        //新データが、旧データより新しければ、新規更新
                        string sNewVal = line.Substring(nTagIdx + HTTP_TAG_FILE_DT.Length);
                        // Only a new stamp of exactly N_DT_LEN characters is accepted; anything
                        // else rejects the line.
                        if (sNewVal.Length != N_DT_LEN)     //yyyyMMddHHmmss
                        {
                            return false;
                        }

                        // The old stamp is the N_DT_LEN characters right after the matched prefix;
                        // if the old text ends sooner, Substring throws and the catch returns
                        // false. Fixed-width digit stamps sort by string comparison in time order.
                        // Only a strictly newer stamp queues a download, and an equal stamp leaves
                        // the file alone.
                        string sOldVal = sOldListTxt.Substring(n + sVal.Length, N_DT_LEN);

                        //この仕様は優位長に依存した現行日付では問題ありません。
                        if (string.Compare(sNewVal, sOldVal, true) > 0)
                        {
                            alNewUp.Add(filenm);
                        }
                    }
                    else
                    {
                        // ローカルファイルを削除してしまってた？
                        // 強制的に更新
                        alNewUp.Add(filenm);
                    }
                }

                // Reached for new, newer, unchanged and locally missing files alike. A file
                // deleted locally is queued whatever its stamp.
                bRet = true;
            }
            catch
            {
            }
            return bRet;
        }

        /// <summary>
        /// Resolves both paths with GetFullPath, which folds . and .. segments, and accepts the
        /// relative path only when the result lies strictly inside the root. The trailing separator
        /// on the base stops a sibling folder whose name merely starts with the root's name from
        /// passing. The length test refuses the root itself, as an empty or . name would give. The
        /// comparison ignores case, as Windows paths do.
        /// </summary>
        private static bool IsUnderLocalRoot(string sLocalRoot, string sRelPath)
        {
            string sBase = Path.GetFullPath(sLocalRoot + "\\");
            if (!sBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                sBase += Path.DirectorySeparatorChar;
            }
            string sFull = Path.GetFullPath(sLocalRoot + "\\" + sRelPath);
            return sFull.Length > sBase.Length && sFull.StartsWith(sBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Deletes every .txt file below sLocalRoot, at any depth, whose key is not in the new list
        /// text, then removes folders left without files. Files with other extensions, such as the
        /// .dat list files, are never touched. Returns false with sErrMsg set when a folder cannot
        /// be removed or any exception occurs; files deleted before that point stay deleted.
        /// </summary>
        private bool DelOutList(ref string sNewListTxt, string sHeadTag, string sLocalRoot, ref string sErrMsg)
        {
            bool bRet = false;
            try
            {
                string sFileNM = "";

                // GetFiles returns paths that begin with sLocalRoot as passed, so skipping its
                // length plus one separator leaves the relative name, for example sub\a.txt for
                // root\sub\a.txt. This needs a root given without a trailing separator.
                int nStart = sLocalRoot.Length;        //開始位置

                //取り下にある全てのディレクトリに対して
                foreach (string file in System.IO.Directory.GetFiles(sLocalRoot, "*.txt", System.IO.SearchOption.AllDirectories))
                {
                    //文字列に変換 (パス情報があるとIndexOfが動かないので、パス情報を切り捨ててファイル名だけにする)
                    sFileNM = file.Substring(nStart + 1);

                    // The key is built the same way as the search prefix in ChkSetNewList, so only
                    // an exact relative name counts as listed.
                    string sVal = sHeadTag + sFileNM + HTTP_TAG_FILE_DT;

                    //リストに存在しないのなら削除
                    if (sNewListTxt.IndexOf(sVal) < 0)
                    {
                        File.Delete(file);
                    }
                }

                //空のフォルダがあったら削除
                foreach (string dir in System.IO.Directory.GetDirectories(sLocalRoot, "*", System.IO.SearchOption.AllDirectories))
                {
                    // The folder list is taken before any removal, so a subfolder of an already
                    // removed folder no longer exists, and DelIfEmptyDir reports that as success.
                    // sFileNM is reused here to receive the error text.
                    if (!DelIfEmptyDir(dir, ref sFileNM))
                    {
                        sErrMsg = sFileNM;
                        return false;
                    }
                }
                
                return true;
            }
            catch (Exception e)
            {
                sErrMsg = e.Message;
            }
            return bRet;
        }

        /// <summary>
        /// A folder counts as empty when no file exists anywhere beneath it; it is then removed
        /// together with its empty subfolders. Returns true when the folder was removed, still
        /// holds files, or was already gone; the last case also sets sErr. Any other exception
        /// returns false with its message in sErr.
        /// </summary>
        private bool DelIfEmptyDir(string sDir, ref string sErr)
        {
            bool bRet = false;

            try
            {
                if (System.IO.Directory.GetFiles(sDir, "*", System.IO.SearchOption.AllDirectories).Length == 0)
                {
                    Directory.Delete(sDir, true);
                }
                return true;
            }
            catch (DirectoryNotFoundException e)
            {
                sErr = e.Message;
                bRet = true;
            }
            catch (Exception e)
            {
                sErr = e.Message;
            }

            return bRet;
        }

        /// <summary>
        /// Scans every HTTP_TAG_FILE_DT in the list text and reads the N_DT_LEN characters after
        /// each. It then prepends a new first line made of HTTP_TAG_MAX_DT, the greatest stamp and
        /// \n. Each search resumes just past the stamp it read. With no tag, or when a stamp runs
        /// past the end and Substring throws, the text is left unchanged.
        /// </summary>
        private void AddMaxDtLine(ref string sNewListTxt)
        {
            try
            {
                string sTag = HTTP_TAG_FILE_DT;
                string sVal, sMaxVal = "";
                int n = sNewListTxt.IndexOf(sTag), nTagLen = sTag.Length;

                while (n >= 0)
                {
                    sVal = sNewListTxt.Substring(n + nTagLen, N_DT_LEN);
                    if (string.Compare(sVal, sMaxVal, true) > 0)
                    {
                        sMaxVal = sVal;
                    }
                    n = sNewListTxt.IndexOf(sTag, n + nTagLen + N_DT_LEN);
                }

                if (!string.IsNullOrWhiteSpace(sMaxVal))
                {
                    sNewListTxt = HTTP_TAG_MAX_DT + sMaxVal + "\n" + sNewListTxt;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Passes the device name from tbSampleKiki to Form2.ShowMiniForm and returns the number it
        /// gives back; after an exception it shows the error and returns 0.
        /// </summary>
        private byte SelectKikiType()
        {
            byte nKiki = 0;

            try
            {
                //Form2に該当する機器名を渡して、該当する番号をもらう。
                nKiki = Form2.ShowMiniForm(tbSampleKiki.Text);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return nKiki;
        }

        /// <summary>
        /// Splitting on \r and \n separately with RemoveEmptyEntries handles all three line endings
        /// without empty entries; for example, A\r\nB gives A and B. Whitespace-only lines are
        /// dropped and the others are kept untrimmed. Any exception yields an empty array.
        /// </summary>
        private string [] GetFormCmds()
        {
            try
            {
                ArrayList al = new ArrayList();

                // 改行コードが \n のものも、 \r のものも、 \r\n のものも OK.
                foreach(string line in this.tbSampleCmds.Text.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!string.IsNullOrWhiteSpace(line))
                    {
                        al.Add(line);
                    }
                }
                return (string[])al.ToArray(typeof(string));
            }
            catch
            {
            }
            return new string[0];
        }

        /// <summary>
        /// Builds the command array from each entry of selectedSampleCommands, and an entry may
        /// hold several lines. Each non-blank line goes through getVmmRemoveAfter, which moves #VMM
        /// assignments into lVmm. When something was moved, only a non-blank remainder is kept;
        /// otherwise the line is kept unchanged. lVmm collects entries across all lines and is
        /// never cleared here.
        /// </summary>
        private string[] GetSelCmds(ref List<string> lVmm)
        {
            try
            {
                ArrayList al = new ArrayList();
                string srcLine = "";

                // 改行コードが \n のものも、 \r のものも、 \r\n のものも OK.
                string [] saLine;
                foreach (string line in this.selectedSampleCommands)
                {
                    saLine = line.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < saLine.Length; i++)
                    {
                        string sLine = saLine[i];
                        if (!string.IsNullOrWhiteSpace(sLine))
                        {
                            // srcLine is reset for each line because getVmmRemoveAfter rewrites it
                            // in place.
                            srcLine = sLine;
                            if (getVmmRemoveAfter(ref srcLine, ref lVmm))
                            {
                                //コマンドが有ったかどうか
                                //カッコを除去されていたらコマンド。
                                if(!string.IsNullOrWhiteSpace(srcLine))
                                {
                                    al.Add(srcLine);
                                }
                            }
                            else
                            {
                                al.Add(sLine);
                            }
                        }
                    }
                }
                return (string[])al.ToArray(typeof(string));
            }
            catch
            {
            }
            return new string[0];
        }

        ///<summary>変数指定判定を行い、変数指定コマンドであったらば、除去して結果を返す</summary>
        private bool getVmmRemoveAfter(ref string sSrc, ref List<string> lsRemoved)
        {
            // Each pass finds the earliest AT#VMM or #VMM from nIdx, requires only digits (after
            // trimming) between the marker and the next =, skips one half-width or full-width
            // space after the =, and takes the run of hex digits that follows. If that run is not
            // empty, the text from the marker to the end of the run is cut from sSrc, added to
            // sRemoved, and the search restarts at the cut. The loop ends on the first pass that
            // cuts nothing.
            try
            {
                string sRemoved = "";
                string sVal = "";
                int nIdx = 0, nVid6 = 0, nVid4 = 0, nSrcLen = 0;
                int nRmLen = 0;
                bool bRtn = false;
                bool bRemoved = false;

                //繰り返し施行オプションをサポートする
                //たとえば、
                //AT#VMM8= #VMM9= #VMM10=80ED00AE101784F1CA008167001810
                //のような記述に対応可能とする。
                //なお...
                //(1).
                //「=」の次が半角または全角のスペースならば、
                //1ヶ字除去する。
                //また、行の中で直前に「=」が存在していなければ、ここで
                //ブレークする。
                //(2).
                //直前にパラメータへの代入が存在しないのであれば、代入した文字列として処理して除去を行う。
                //(3).
                //複数の繰り返し文字列が存在すれば、再度処理を行なう。
                do
                {
                    bRemoved = false;

                    nVid6 = sSrc.IndexOf("AT#VMM", nIdx);
                    nRmLen = 6;
                    nVid4 = sSrc.IndexOf("#VMM", nIdx);

                    // AT#VMM always contains #VMM two characters in, so when the full form comes
                    // first it wins and its AT is cut too. A separate #VMM that comes earlier
                    // switches to the 4-character marker.
                    if (nVid6 >= 0 && nVid4 >= 0)
                    {
                        if (nVid4 < nVid6)
                        {
                            nVid6 = nVid4;
                            nRmLen = 4;
                        }
                    }
                    else if (nVid4 >= 0)
                    {
                        nVid6 = nVid4;
                        nRmLen = 4;
                    }

                    if (nVid6 >= 0)
                    {
                        nSrcLen = sSrc.Length;
                        nIdx = sSrc.IndexOf("=", nVid6 + nRmLen);
                        // A marker with no later =, or a name that is not all digits, ends the
                        // search, and any later markers in the line stay uncut.
                        if (nIdx > 0)
                        {
                            sVal = sSrc.Substring(nVid6 + nRmLen, nIdx - (nVid6 + nRmLen));
                            sVal = sVal.Trim();
                            if (System.Text.RegularExpressions.Regex.IsMatch(sVal, "^[0-9]+$"))
                            {
                                //「=」の 次が半角または全角のスペースならば、
                                //1ヶ字除去する。
                                string sSpc;
                                // Example: for AT#VMM8=1A B the marker is at 0 and the = at 7, the
                                // name is 8, and the hex run 1A ends at 10. AT#VMM8=1A is cut,
                                // leaving a space followed by B, and the next pass finds no
                                // marker.
                                nIdx += 1;

                                sSpc = sSrc.Substring(nIdx, 1);
                                if (sSpc == " " || sSpc == "　")
                                {
                                    nIdx += 1;
                                    sSpc = sSrc.Substring(nIdx, 1);
                                }

                                while (System.Text.RegularExpressions.Regex.IsMatch(sSpc, "^[0-9A-Fa-f]+$"))
                                {
                                    nIdx++;
                                    bRemoved = true;
                                    bRtn = true;

                                    // Stops at the end of the string so that Substring is never
                                    // asked for a character past it.
                                    if (nIdx + 1 > nSrcLen)
                                    {
                                        break;
                                    }
                                    sSpc = sSrc.Substring(nIdx, 1);
                                }

                                //バッファに保存した後で切り取る
                                if (bRemoved)
                                {
                                    // Example: #VMM1=AA #VMM2=BB loses #VMM1=AA on the first pass
                                    // and #VMM2=BB on the second, leaving a single space; sRemoved
                                    // becomes #VMM1=AA#VMM2=BB.
                                    sRemoved += sSrc.Substring(nVid6, nIdx - nVid6);
                                    sSrc = sSrc.Remove(nVid6, nIdx - nVid6);

                                    //配列の置き換え
                                    nIdx = nVid6;
                                }
                            }
                        }
                    }

                } while (bRemoved);

                if (bRtn)
                {
                    // Only the start of the combined string is checked, so a leading #VMM gains AT
                    // while later pieces keep their own form. The example above is stored as the
                    // single entry AT#VMM1=AA#VMM2=BB.
                    if (sRemoved.StartsWith("#"))
                    {
                        sRemoved = "AT" + sRemoved;
                    }
                    if (!string.IsNullOrWhiteSpace(sRemoved))
                    {
                        lsRemoved.Add(sRemoved);
                    }
                }

                
                return bRtn;
            }
            catch
            {
            }
            // Any exception returns false. lsRemoved is added to only at the end, so it is
            // unchanged then, though sSrc may already be shortened.
            return false;
        }


        /// <summary>
        /// Initializes the virtual device for nKikiType with the custom firmware settings and sends
        /// each command in order. It then sends ATSRX and returns the Intel HEX records from the
        /// reply. A reply counts as accepted only when it contains \r\nOK\r\n and no ERROR\r\n, and
        /// the first rejected command stops the run. Every failure shows a message and returns an
        /// empty string.
        /// </summary>
        private string GetIntelHexFromVirtual(byte nKikiType, string[] cmds)
        {
            string sIntelHex = "";

            try
            {
                //仮想機器を初期化
                if (!AppOrg.InitVirtualKiki(nKikiType, this.pb_bCustomFirm, this.pb_FirmID1, this.pb_FirmID2))
                {
                    MessageBox.Show("Intel Hex形式データの生成に失敗しました。\n\n（初期化時エラー）", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return "";
                }

                string retStr;
                bool bErrOccur = false;

                foreach (string cmd in cmds)
                {
                    retStr = AppOrg.SendToVirtual(nKikiType, cmd);
                    if (retStr.IndexOf("\r\nOK\r\n") < 0 || retStr.IndexOf("ERROR\r\n") >= 0)
                    {
                        bErrOccur = true;
                        break;
                    }
                }

                if (bErrOccur)
                {
                    MessageBox.Show("Intel Hex形式データの生成に失敗しました。\n\n指定されたコマンドが正常に受け付けられませんでした。\n" + AppOrg.GetKikiName(nKikiType)+ "に対して有効なコマンドを指定しているかご確認ください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return "";
                }

                retStr = AppOrg.SendToVirtual(nKikiType, "ATSRX\r\n");
                if (retStr.IndexOf("\r\nOK\r\n") < 0 || retStr.IndexOf("ERROR\r\n") >= 0)
                {
                    MessageBox.Show("Intel Hex形式データの生成に失敗しました。\n\n（生成時エラー）", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return "";
                }

                // The line ending passed here is placed after each extracted record.
                sIntelHex = ExtractIntelHex(retStr, "\r\n");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return sIntelHex;
        }

        /// <summary>
        /// Returns the first unbroken run of lines that start with a colon, each followed by
        /// sKaigo, the last one included. Lines before the run are skipped, and the first other
        /// line after it ends the scan. Empty lines vanish in the split, so they do not break the
        /// run. For reply lines X, :AA, empty, :BB, OK the result is :AA and :BB; with no colon
        /// line it is empty.
        /// </summary>
        private string ExtractIntelHex(string sSrc, string sKaigo)
        {
            string sRet = "";
            try
            {
                // 改行コードが \n のものも、 \r のものも、 \r\n のものも OK.
                string[] lines = sSrc.Split(new string[] { "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                bool bStart = false;
                foreach (string line in lines)
                {
                    if (line.StartsWith(":"))
                    {
                        sRet += line + sKaigo;
                        if (!bStart)
                        {
                            bStart=true;
                        }
                    }
                    else if(bStart)
                    {
                        break;
                    }
                }
            }
            catch
            {
            }
            return sRet;
        }


        //ファイルを開くで使用する新しい履歴の取得
        private void LoadHisWav(string sAddVal)
        {
            // Rebuilds the history list box from five registry values, newest first. sAddVal, when
            // not blank, goes first and every stored entry equal to it is left out. The five slots
            // are then rewritten from the list and unused slots emptied, so a sixth entry drops
            // off. Example: stored A, B, C, D, E with C added gives C, A, B, D, E; with F added it
            // gives F, A, B, C, D. Blank stored values are skipped, and a blank sAddVal only
            // reads.
            try
            {
                //(ロードイベントが頻発するので、消去中は見えなくする)
                this.listBoxHisWav.Visible = false;
                this.listBoxHisWav.Items.Clear();
                ArrayList al = new ArrayList();

                //全ての履歴

                //追加指定があったら成形しておく
                if (!string.IsNullOrWhiteSpace(sAddVal))
                {
                    al.Add(sAddVal);
                }

                //HisOpenWav1からHisOpenWav5までの重複のない履歴を取得
                string sVal = AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV1);
                if (!string.IsNullOrWhiteSpace(sVal) && sVal != sAddVal)
                {
                    al.Add(sVal);
                }

                sVal = AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV2);
                if (!string.IsNullOrWhiteSpace(sVal) && sVal != sAddVal)
                {
                    al.Add(sVal);
                }

                sVal = AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV3);
                if (!string.IsNullOrWhiteSpace(sVal) && sVal != sAddVal)
                {
                    al.Add(sVal);
                }

                sVal = AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV4);
                if (!string.IsNullOrWhiteSpace(sVal) && sVal != sAddVal)
                {
                    al.Add(sVal);
                }
                sVal = AppPub.GetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV5);
                if (!string.IsNullOrWhiteSpace(sVal) && sVal != sAddVal)
                {
                    al.Add(sVal);
                }

                //件数を確定しておく
                int nCnt = al.Count;

                //MRUリストを更新する
                if (!string.IsNullOrWhiteSpace(sAddVal))
                {
                    int n=0;

                    if (nCnt > n)
                    {
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV1, al[n].ToString());
                    }
                    else
                    {
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV1, "");
                    }

                    n++;
                    if (nCnt > n)
                    {
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV2, al[n].ToString());
                    }
                    else
                    {
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV2, "");
                    }

                    n++;
                    if (nCnt > n)
                    {
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV3, al[n].ToString());
                    }
                    else
                    {
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV3, "");
                    }

                    n++;
                    if (nCnt > n)
                    {
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV4, al[n].ToString());
                    }
                    else
                    {
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV4, "");
                    }

                    n++;
                    if (nCnt > n)
                    {
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV5, al[n].ToString());
                    }
                    else
                    {
                        AppPub.SetStringReg(AppOrg.m_rrtRegRoot_Usr, AppOrg.m_sRegKey_Usr_Set, AppOrg.ST_REGVAL_HIS_OPN_WAV5, "");
                    }
                }

                //表示欄に空白配置 
                if (nCnt == 0)
                {
                    // With no history a single empty row is shown. It is added after nCnt was
                    // taken and after the registry writes, so it is never stored.
                    al.Add("");
                }

                this.listBoxHisWav.Items.AddRange((String[])al.ToArray(typeof(String)));

            }
            catch
            {
            }
        }


        /// <summary>
        /// Fills treeViewWz from pv_sWizardPath. Each subfolder becomes a node with image 0 holding
        /// its whole subtree from DirectoryHierarchy, and each top-level .txt file follows as a
        /// node with image 1, named without its extension. When the root is missing, GetFiles
        /// throws after the tree was cleared, so the tree stays empty, a message is shown and false
        /// is returned.
        /// </summary>
        private bool LoadWizardList()
        {
            bool bRet=false;

            try
            {
                List<TreeNode> nodes = new List<TreeNode>();
                    

                DirectoryInfo dir = new DirectoryInfo(pv_sWizardPath);

                //フォルダを取得
                if (Directory.Exists(dir.FullName))
                {
                    foreach (DirectoryInfo rootDirInfo in dir.GetDirectories())
                    {
                        if (Directory.Exists(rootDirInfo.FullName))
                        {
                            TreeNode tNode = new TreeNode(rootDirInfo.Name, 0, 0);

                            DirectoryHierarchy(tNode, rootDirInfo);
                            nodes.Add(tNode);
                        }
                    }
                }

                treeViewWz.Nodes.Clear();
                treeViewWz.Nodes.AddRange(nodes.ToArray());

                //現在のフォルダにあるテキストファイルをTreeNodeとして追加
                foreach (FileInfo file in dir.GetFiles())
                {
                    // The extension test is case-sensitive, so only files ending in lowercase .txt
                    // are listed.
                    if(file.Extension == ".txt")
                    {
                        TreeNode tNode = new TreeNode(Path.GetFileNameWithoutExtension(file.FullName), 1, 1);

                        treeViewWz.Nodes.Add(tNode);
                    }
                }

                //ノードを折り畳む
                treeViewWz.CollapseAll();

                int i = treeViewWz.Nodes.Count;

                // Collapsing everything and then expanding the top level shows one level of
                // folders and files while deeper folders stay closed.
                for (int n = 0; n < i; n++)
                {
                    treeViewWz.Nodes[n].Expand();
                }

                bRet = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRet;
        }

        /// <summary>
        /// Builds the tree the same way as LoadWizardList, but for treeViewSample, and the root
        /// switches to pv_sSamplePathForShacho when pv_bShacho is set.
        /// </summary>
        private bool LoadSampleList()
        {
            bool bRet=false;

            try
            {
                List<TreeNode> nodes = new List<TreeNode>();
                
                DirectoryInfo dir = new DirectoryInfo(pv_sSamplePath);

                if (pv_bShacho)
                {
                    dir = new DirectoryInfo(pv_sSamplePathForShacho);
                }

                //フォルダを取得
                if (Directory.Exists(dir.FullName))
                {
                    foreach(DirectoryInfo rootDirInfo in dir.GetDirectories())
                    {
                        if (Directory.Exists(rootDirInfo.FullName))
                        {
                            TreeNode tNode = new TreeNode(rootDirInfo.Name, 0, 0);

                            DirectoryHierarchy(tNode, rootDirInfo);

                            nodes.Add(tNode);
                        }
                    }
                }

                treeViewSample.Nodes.Clear();
                treeViewSample.Nodes.AddRange(nodes.ToArray());

                //現在のフォルダにあるテキストファイルをTreeNodeとして追加
                foreach (FileInfo file in dir.GetFiles())
                {
                    if(file.Extension == ".txt")
                    {
                        TreeNode tNode = new TreeNode(Path.GetFileNameWithoutExtension(file.FullName), 1, 1);

                        treeViewSample.Nodes.Add(tNode);
                    }
                }

                //ノードを折り畳む
                treeViewSample.CollapseAll();

                int i = treeViewSample.Nodes.Count;

                for (int n = 0; n < i; n++)
                {
                    treeViewSample.Nodes[n].Expand();
                }

                bRet = true;

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRet;
        }

        /// <summary>
        /// Builds the tree the same way as LoadWizardList, but for treeViewMy, rooted at
        /// pv_sMyPath.
        /// </summary>
        private bool LoadMySampleList()
        {
            bool bRet=false;

            try
            {
                List<TreeNode> nodes = new List<TreeNode>();

                DirectoryInfo dir = new DirectoryInfo(pv_sMyPath);
                                
                //フォルダを取得
                if (Directory.Exists(dir.FullName))
                {
                    foreach(DirectoryInfo rootDirInfo in dir.GetDirectories())
                    {
                        if (Directory.Exists(rootDirInfo.FullName))
                        {
                            TreeNode tNode = new TreeNode(rootDirInfo.Name, 0, 0);

                            DirectoryHierarchy(tNode, rootDirInfo);

                            nodes.Add(tNode);
                        }
                    }
                }

                treeViewMy.Nodes.Clear();
                treeViewMy.Nodes.AddRange(nodes.ToArray());

                //現在のフォルダにあるテキストファイルをTreeNodeとして追加
                foreach (FileInfo file in dir.GetFiles())
                {
                    if(file.Extension == ".txt")
                    {
                        TreeNode tNode = new TreeNode(Path.GetFileNameWithoutExtension(file.FullName), 1, 1);

                        treeViewMy.Nodes.Add(tNode);
                    }
                }

                //ノードを折り畳む
                treeViewMy.CollapseAll();

                int i = treeViewMy.Nodes.Count;

                for (int n = 0; n < i; n++)
                {
                    treeViewMy.Nodes[n].Expand();
                }

                bRet = true;

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRet;
        }

        /// <summary>
        /// Adds subfolders depth first, each with its own subtree, before the folder's .txt files,
        /// matching the order used at the top level. Any exception, such as a folder that cannot be
        /// read, quietly stops this level and keeps the nodes already added.
        /// </summary>
        private void DirectoryHierarchy(TreeNode parent, DirectoryInfo dir)
        {
            try
            {
                foreach (DirectoryInfo childDirInfo in dir.GetDirectories())
                {
                    if (Directory.Exists(childDirInfo.FullName))
                    {
                        TreeNode tNode = new TreeNode(childDirInfo.Name, 0, 0);

                        parent.Nodes.Add(tNode);
                        DirectoryHierarchy(tNode, childDirInfo);
                    }
                }

                foreach (FileInfo file in dir.GetFiles())
                {
                    if(file.Extension == ".txt")
                    {
                        TreeNode tNode = new TreeNode(Path.GetFileNameWithoutExtension(file.FullName), 1, 1);

                        parent.Nodes.Add(tNode);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Validates the editor and builds the text of a sample file in the form ShowSample reads
        /// back: an optional # device line, one ; line per notes line, then the non-blank command
        /// lines, each ending in \r\n. fileNm is the title, which must be non-blank and free of
        /// characters invalid in file names. fileNm is set before the command checks, so it may
        /// change even when false is returned.
        /// </summary>
        private bool GetSmplSaveData(ref string fileNm, ref string sTxtData)
        {
            bool bRet = false;

            try
            {
                //ファイル名に使えない文字が無いか事前にチェック
                if (string.IsNullOrWhiteSpace(tbSampleTtl.Text))
                {
                    MessageBox.Show("設定名がありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (tbSampleTtl.Text.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                {
                    MessageBox.Show("設定名には「ファイル名に使用できない文字」は使用できません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                fileNm = tbSampleTtl.Text;

                //書き込みデータの成形
                string sWriteTxt = "";

                //機器指定
                if (!string.IsNullOrWhiteSpace(tbSampleKiki.Text))
                {
                    sWriteTxt = "#" + tbSampleKiki.Text + "\r\n";
                }

                //メモ部
                if (!string.IsNullOrWhiteSpace(tbSampleNotes.Text))
                {
                    // Every notes line, blank ones included, gets a ; prefix, so blank lines
                    // inside the notes survive a save and reload.
                    foreach (string srcLine in tbSampleNotes.Lines)
                    {
                        sWriteTxt += ";" + srcLine + "\r\n";
                    }
                }

                //コマンド部
                string sCmds = "";
                foreach (string srcLine in tbSampleCmds.Lines)
                {
                    // A command starting with ; would be read back as a note by ShowSample, so it
                    // is refused rather than saved.
                    if (srcLine.StartsWith(";"))
                    {
                        MessageBox.Show("コマンド欄では、行の先頭にセミコロンを使用することはできません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    if (!string.IsNullOrWhiteSpace(srcLine))
                    {
                        sCmds += srcLine + "\r\n";
                    }
                }

                // Blank command lines were skipped above, so a box holding only whitespace counts
                // as having no commands.
                if (string.IsNullOrWhiteSpace(sCmds))
                {
                    MessageBox.Show("コマンドが1件も指定されていません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                sTxtData = sWriteTxt + sCmds;
                
                return true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRet;
        }

        /// <summary>
        /// Loads a sample file into the locked editor. bDelOk becomes 0 or 1 for both SetSampleLock
        /// arguments: a deletable file enables delete and re-save and gets the my-settings header,
        /// while other files get the sample header. Only a deletable file's path is kept in
        /// pv_curDelMySmpl. A missing file shows an error, clears the editor and returns false.
        /// </summary>
        private bool ShowSample(string txtFile, bool bDelOk)
        {
            bool bRet = false;

            try
            {
                if (!File.Exists(txtFile))
                {
                    MessageBox.Show("設定データファイルが存在しないか、アクセス権限がありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    ClearSample();
                    return false;
                }

                SetSampleLock(true, Convert.ToInt16(bDelOk), Convert.ToInt16(bDelOk));

                if (bDelOk)
                {
                    this.pv_curDelMySmpl = txtFile;
                }
                else
                {
                    this.pv_curDelMySmpl = "";
                }

                //1行目の＃は機器指定
                bool bNextCheck = false;
                string srcNotes = "";
                string srcCmd = "";


                // The file is read as Shift_JIS, and the title comes from the file name without
                // its extension.
                Encoding enc = Encoding.GetEncoding("shift_jis");

                tbSampleTtl.Text = Path.GetFileNameWithoutExtension(txtFile);

                tbSampleNotes.Text = "";
                tbSampleKiki.Text = "";
                tbSampleCmds.Text = "";

                foreach (string srcLine in File.ReadAllLines(txtFile, enc))
                {
                    // Only the first line starting with # sets the device, wherever it appears.
                    // Lines starting with ; become notes without the prefix, and every other line,
                    // later # lines included, becomes a command line; each group is joined with
                    // \r\n.
                    if (!bNextCheck && srcLine.StartsWith("#"))
                    {
                        bNextCheck = true;
                        tbSampleKiki.Text = srcLine.Substring(1);
                    }
                    else if (srcLine.StartsWith(";"))
                    {
                        if (!string.IsNullOrEmpty(srcNotes))
                        {
                            srcNotes += "\r\n";
                        }
                        srcNotes += srcLine.Substring(1);
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(srcCmd))
                        {
                            srcCmd += "\r\n";
                        }
                        srcCmd += srcLine;
                    }
                }
                tbSampleNotes.Text = srcNotes;
                tbSampleCmds.Text = srcCmd;

                //初期化しておく
                initSmplModified();

                bRet = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bRet;
        }

        /// <summary>
        /// Empties the editor fields, forgets the deletable file path and disables delete and
        /// re-save, then calls initSmplModified, as ShowSample does after loading.
        /// </summary>
        private void ClearSample()
        {
            try
            {
                this.pv_curDelMySmpl = "";
                tbSampleTtl.Text = "";
                tbSampleNotes.Text = "";
                tbSampleKiki.Text = "";
                tbSampleCmds.Text = "";
                this.toolStripBtnDelSmpl.Enabled = false;
                this.toolStripBtnReSaveSmpl.Enabled = false;

                //初期化しておく
                initSmplModified();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        //nDelOkは、255がチェックスキップ。本体データでNextを利用する。
        //nMyOrMakerは、0：サンプル、1：My、255：チェックスキップ。
        private void SetSampleLock(bool bLock, short nDelOk, short nMyOrMaker)
        {
            // A value of 255 leaves that part unchanged. Otherwise a nonzero nDelOk enables delete
            // and re-save together, and nMyOrMaker 0 picks the sample header text while any other
            // value picks the my-settings text. bLock makes the four editor boxes read-only, and a
            // Window back color keeps locked boxes from turning grey as read-only text boxes do.
            // Unlocked boxes turn pale yellow, the edit button text changes, focus moves to that
            // button, and lblEditing is shown.
            try
            {
                if (nDelOk != 255)
                {
                    if (nDelOk == 0)
                    {
                        this.toolStripBtnDelSmpl.Enabled = false;
                        this.toolStripBtnReSaveSmpl.Enabled = false;
                    }
                    else
                    {
                        this.toolStripBtnDelSmpl.Enabled = true;
                        this.toolStripBtnReSaveSmpl.Enabled = true;
                    }
                }

                if (nMyOrMaker != 255)
                {
                    if(nMyOrMaker == 0)
                    {
                        chgSmplBarTxt(" 設定例の内容");
                    }
                    else
                    {
                        chgSmplBarTxt(" マイ設定の内容");
                    }
                }

                this.tbSampleTtl.ReadOnly = bLock;
                this.tbSampleKiki.ReadOnly = bLock;
                this.tbSampleNotes.ReadOnly = bLock;
                this.tbSampleCmds.ReadOnly = bLock;

                if (bLock)
                {
                    this.tbSampleTtl.BackColor = SystemColors.Window;
                    this.tbSampleKiki.BackColor = SystemColors.Window;
                    this.tbSampleNotes.BackColor = SystemColors.Window;
                    this.tbSampleCmds.BackColor = SystemColors.Window;

                    this.btnEditSmpl.Text = "編集する";
                }
                else
                {
                    this.tbSampleTtl.BackColor = Color.LightGoldenrodYellow;
                    this.tbSampleKiki.BackColor = Color.LightGoldenrodYellow;
                    this.tbSampleNotes.BackColor = Color.LightGoldenrodYellow;
                    this.tbSampleCmds.BackColor = Color.LightGoldenrodYellow;

                    this.btnEditSmpl.Text = "編集ロック";
                    this.btnEditSmpl.Focus();
                }

                this.lblEditing.Visible = !bLock;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

    }
}
