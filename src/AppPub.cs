/*
 * Provides static helpers for registry access, recursive directory copying and string encryption,
 * with no shared state beyond the key constant. GetDefAppReg yields a full registry key name that
 * starts with a root such as HKEY_CURRENT_USER. GetRegRootType and GetRegWithoutRoot split such a
 * name into the root enum and the remaining path, which GetStringReg and SetStringReg take as
 * separate arguments. EncryptString and DecryptString reverse each other only when given the same
 * key, since both derive the DES key and IV from it through ResizeBytesArray.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Win32;


namespace Set1660
{
    public class AppPub
    {
        // 暗号化キー
        public const string ST_CRYP_KEYPWD_64 = "<CRYPT_KEY_PLACEHOLDER>";

        public enum AppRegType : byte            // レジストリのルート取得方法（User:カレントユーザ「HKCUとその配下」・Common:共通「HKLMとその配下」
		{
			ART_USER = 0, ART_COMMON = 1
		};
        public enum RegRootType : byte              // レジストリルートの取得取得用
        {
            LocalMachine = 0, CurrentUser = 1, ClassesRoot = 2, Users = 4, CurrentConfig = 8
        }

        //============================================================================
        //              Get Default Application Registry File Path
        // Function     ：デフォルトのアプリケーションレジストリファイル保存パスを取得する
        // Parameter    ：ART: USER（カレントユーザ）・COMMON（共用）
        //              　VersionXchgString（バージョン用）本来はApplication.ProductVersionだが
        //                  バージョンに利用したい場合は指定できるようにしておく
        // Return       ：デフォルト登録場所
        //
        //
        //============================================================================
        public static string GetDefAppReg(AppRegType art, string VersionXchgString)
		{
			// Stays empty when reading the application key throws, because the catch swallows the
			// error and this initial value is returned.
			string strDefReg = "";
			try
			{
				switch (art)
				{
					case AppRegType.ART_USER:         // User Data
						using (RegistryKey rkApp = Application.UserAppDataRegistry) { strDefReg = rkApp.Name; }
						break;
					case AppRegType.ART_COMMON:       // Common Data
						using (RegistryKey rkApp = Application.CommonAppDataRegistry) { strDefReg = rkApp.Name; }
						break;
					// Any value outside the two enum members falls back to the per-user key.
					default:
						using (RegistryKey rkApp = Application.UserAppDataRegistry) { strDefReg = rkApp.Name; }
						break;
				}
                // version が指定された場合、求めたアドレスの末尾を差し替える
                if (!string.IsNullOrEmpty(VersionXchgString))
                {
                    int i = strDefReg.LastIndexOf("\\");
                    if (i > 0)
                    {
                        strDefReg = strDefReg.Substring(0, i + 1) + VersionXchgString;
                    }
                }
            }
			catch (Exception ex)
			{
				// pass
			}

			// return
			return strDefReg;
		}

        //============================================================================
        //              Get Reg Base
        // Function     ：レジストリパスからルートキーを取得する
        // Parameter    ：FullRegKey = レジストリフルパス
        // Return       ：Reg Root Type
        //
        //
        //============================================================================
        public static RegRootType GetRegRootType(String FullRegKey)
        {

            // レジストリ情報がない場合はHKLMを返す
            RegRootType RetRegRoot = RegRootType.LocalMachine;
            if (string.IsNullOrEmpty(FullRegKey))
            {
                return RetRegRoot;
            }

            // Base部を切り出す
            int iGetPos = FullRegKey.IndexOf("\\");
            // iGetPos is -1 when there is no backslash, so a bare root such as "HKEY_USERS" falls
            // through to LocalMachine, as does any unknown or differently cased prefix. For
            // example, "HKEY_USERS\S-1\Software" is cut at 10 and yields Users.
            if(iGetPos > 0)
            {
                 switch(FullRegKey.Substring(0, iGetPos))
                 {
                     case "HKEY_LOCAL_MACHINE":
                         RetRegRoot = RegRootType.LocalMachine;
                         break;
                     case "HKEY_CURRENT_USER":
                         RetRegRoot = RegRootType.CurrentUser;
                         break;
                     case "HKEY_CLASSES_ROOT":
                         RetRegRoot = RegRootType.ClassesRoot;
                         break;
                     case "HKEY_USERS":
                         RetRegRoot = RegRootType.Users;
                         break;
                     case "HKEY_CURRENT_CONFIG":
                         RetRegRoot = RegRootType.CurrentConfig;
                         break;
                     default:
                         break;
                 }
            }

            // return
            return RetRegRoot;
        }

        //============================================================================
        //              Get Reg without Root
        // Function     ：レジストリパスからルートを除いたレジストリパスを取得する
        // Parameter    ：FullRegKey = レジストリフルパス
        // Return       ：ルートを除いたレジストリパス
        //
        //
        //============================================================================
        public static string GetRegWithoutRoot(String FullRegKey)
        {

            // レジストリ情報がない場合は空を返す
            string retStr = "";
            if (string.IsNullOrEmpty(FullRegKey))
            {
                return retStr;
            }

            // Base部を切り出す
            int iGetPos = FullRegKey.IndexOf("\\");
            // Returns empty for a bare root without a backslash and for an unrecognized prefix,
            // just as for empty input; e.g. "HKEY_LOCAL_MACHINE\Software\X" yields "Software\X".
            if (iGetPos > 0)
            {
                string strGetBase = FullRegKey.Substring(0, iGetPos);
                if ((strGetBase == "HKEY_LOCAL_MACHINE") ||
                    (strGetBase == "HKEY_CURRENT_USER") ||
                    (strGetBase == "HKEY_CLASSES_ROOT") ||
                    (strGetBase == "HKEY_USERS") ||
                    (strGetBase == "HKEY_CURRENT_CONFIG"))
                {
                    retStr = FullRegKey.Substring(iGetPos+1);
                }
            }

            // return
            return retStr;
        }

        //============================================================================
        //              GET String REG
        // Function     ：REGから文字列取得（Common)
        // Parameter    ：Key,Value_Name
        // Return       ：
        //
        //
        //============================================================================
        public static string GetStringReg(RegRootType rKeyRootType, string rKeyName, string rGetValueName)
		{
			string strRet = "";
			if (string.IsNullOrEmpty(rKeyName) || string.IsNullOrEmpty(rGetValueName))
			{
				return strRet;
			}
			try
			{
                // OpenSubKey opens the key read-only and returns null when it does not exist; the
                // GetValue call below then throws NullReferenceException, which the catch turns
                // into an empty result.
                RegistryKey RegKey;
                switch (rKeyRootType)
                {
                    case RegRootType.LocalMachine:
                        RegKey = Registry.LocalMachine.OpenSubKey(rKeyName);
                        break;
                    case RegRootType.CurrentUser:
                        RegKey = Registry.CurrentUser.OpenSubKey(rKeyName);
                        break;
                    case RegRootType.ClassesRoot:
                        RegKey = Registry.ClassesRoot.OpenSubKey(rKeyName);
                        break;
                    case RegRootType.Users:
                        RegKey = Registry.Users.OpenSubKey(rKeyName);
                        break;
                    case RegRootType.CurrentConfig:
                        RegKey = Registry.CurrentConfig.OpenSubKey(rKeyName);
                        break;
                    default:
                        RegKey = Registry.LocalMachine.OpenSubKey(rKeyName);
                        break;
                }
				// A missing value gives null from GetValue and is mapped to empty, so callers see
				// the same result for a missing key, a missing value and an empty string.
				strRet = (string)RegKey.GetValue(rGetValueName);
				if (strRet == null)
				{
					strRet = "";
				}
				RegKey.Close();
			}
			catch (NullReferenceException ex)
			{
				// pass
			}
			return strRet;
		}


        //============================================================================
        //              SET String REG
        // Function     ：文字列をREGに書込（Common)
        // Parameter    ：Key,Value_Name,Value
        // Return       ：ok or ng
        //
        //
        //============================================================================
        public static bool SetStringReg(RegRootType rKeyRootType, string rKeyName, string rSetValueName, string rSetValue)
		{
			bool rRet = false;
            if (string.IsNullOrEmpty(rKeyName) || string.IsNullOrEmpty(rSetValueName))
            {
                return rRet;
            }
            try
			{
                // CreateSubKey opens the key for writing, creating it and any missing parents
                // first. Writing under LocalMachine or ClassesRoot normally needs administrative
                // rights, and a denied access is caught and reported as false.
                RegistryKey RegKey;
                switch (rKeyRootType)
                {
                    case RegRootType.LocalMachine:
                        RegKey = Registry.LocalMachine.CreateSubKey(rKeyName);
                        break;
                    case RegRootType.CurrentUser:
                        RegKey = Registry.CurrentUser.CreateSubKey(rKeyName);
                        break;
                    case RegRootType.ClassesRoot:
                        RegKey = Registry.ClassesRoot.CreateSubKey(rKeyName);
                        break;
                    case RegRootType.Users:
                        RegKey = Registry.Users.CreateSubKey(rKeyName);
                        break;
                    case RegRootType.CurrentConfig:
                        RegKey = Registry.CurrentConfig.CreateSubKey(rKeyName);
                        break;
                    default:
                        RegKey = Registry.LocalMachine.CreateSubKey(rKeyName);
                        break;
                }

				// Passing a string stores a REG_SZ value; a null rSetValue makes SetValue throw,
				// so the method returns false.
				RegKey.SetValue(rSetValueName, rSetValue);

				RegKey.Close();

				rRet = true;

			}
			catch
			{
				// pass
			}
			return rRet;
		}


        //============================================================================
        //              directory copy
        // Function     ：指定ディレクトリから指定ディレクトリにコピーする
        // Parameter    ：コピー元ディレクトリ,コピー先ディレクトリ
        // Return       ：
        //
        //
        //============================================================================
        public static void CopyDirectory(string sourceDirName, string destDirName)
		{
			// Copies files first, then recurses into each subdirectory. Every recursive call has
			// its own try, so a failure inside one subtree shows a message box and the caller
			// carries on with the next sibling, while a failure at this level stops the rest of
			// this level.
			try
			{
				if (Directory.Exists(destDirName) == false)
				{
					Directory.CreateDirectory(destDirName);
					// Source attributes are applied only when the destination is newly created; an
					// existing destination keeps its own attributes.
					File.SetAttributes(destDirName, File.GetAttributes(sourceDirName));
				}

				// The trailing separator lets names be concatenated directly, e.g. C:\Dst plus
				// a.txt becomes C:\Dst\a.txt.
				if (destDirName[destDirName.Length - 1] != Path.DirectorySeparatorChar)
				{
					destDirName = destDirName + Path.DirectorySeparatorChar;
				}

				String[] fileEntries = Directory.GetFiles(sourceDirName);
				foreach (string fileName in fileEntries)
				{
					// Existing destination files are overwritten; files already in the destination
					// but absent from the source are left in place.
					File.Copy(fileName, destDirName + Path.GetFileName(fileName), true);
				}

				//コピー先のディレクトリもサブディレクトリを作るので再帰を使う
				String[] directoryEntries = Directory.GetDirectories(sourceDirName);
				foreach (string directoryName in directoryEntries)
				{
					CopyDirectory(directoryName, destDirName + Path.GetFileName(directoryName));
				}
			}
			catch (Exception e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
        
        //============================================================================
        //              encrypt
        // Function     ：暗号化
        // Parameter    ：str = 対象文字列、key = 暗号化key
        // Return       ：暗号化文字列
        //
        //
        //============================================================================
        public static string EncryptString(string str, string key)
        {
            //文字列をバイト型配列に変換する 
            byte[] strBytes = Encoding.UTF8.GetBytes(str);

            //キーを必要な長さにして、DESCryptoServiceProviderオブジェクトに設定する 
            var des = new DESCryptoServiceProvider();
            // The UTF-8 key bytes are fitted to the DES key length (8 bytes) and, separately, to
            // the IV length (also 8), so the key and IV end up identical; DecryptString must
            // derive them the same way.
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            des.Key = ResizeBytesArray(keyBytes, des.Key.Length);
            des.IV = ResizeBytesArray(keyBytes, des.IV.Length);
            
            //対象文字列をメモリストリームに対して暗号化する 
            var ms = new MemoryStream();
            // With the provider's defaults (CBC, PKCS7 padding) output is padded to a multiple of
            // 8 bytes: a 5-byte input gives 8 bytes of ciphertext and 12 Base64 characters, while
            // an 8-byte input gives 16 bytes.
            ICryptoTransform encryptor = des.CreateEncryptor();
            var cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write);
            cs.Write(strBytes, 0, strBytes.Length);
            // FlushFinalBlock writes the padded last block; reading ms before this call would miss
            // it.
            cs.FlushFinalBlock();
            byte[] encBytes = ms.ToArray();
            //閉じる 
            cs.Close();
            ms.Close();
            
            //暗号化された文字列を返す 
            return Convert.ToBase64String(encBytes);
        }

        //============================================================================
        //              decrypt
        // Function     ：解除
        // Parameter    ：str = 対象文字列、key = 暗号化key
        // Return       ：対象文字列
        //
        //
        //============================================================================
        public static string DecryptString(string str, string key)
        {
            //Convert.FromBase64StringはBase64でエンコードされた文字列を、
            //通常の文字列に戻す 
            var des = new DESCryptoServiceProvider();
            // Must reproduce EncryptString's key and IV derivation exactly, or decryption fails or
            // yields wrong text.
            byte[] keyBytes = Encoding.UTF8.GetBytes(key);
            des.Key = ResizeBytesArray(keyBytes, des.Key.Length);
            des.IV = ResizeBytesArray(keyBytes, des.IV.Length);

            //MemoryStreamに対象文字列を渡す 
            var ms = new MemoryStream(Convert.FromBase64String(str));

            //復号化して文字列を取得する 
            ICryptoTransform decryptor = des.CreateDecryptor();
            // Convert.FromBase64String above throws FormatException for invalid Base64. Nothing in
            // this method is caught, so such errors reach the caller.
            var cs =
                new CryptoStream(ms, decryptor, CryptoStreamMode.Read);
            // The StreamReader decodes the plaintext as UTF-8, matching the encoding used when
            // encrypting.
            var sr = new StreamReader(cs, Encoding.UTF8);
            string decString = sr.ReadToEnd();
            //閉じる 
            sr.Close();
            cs.Close();
            ms.Close();

            //復号化された文字列を返す 
            return decString;
        }

        //============================================================================
        //              resize
        // Function     ：指定の長さに合わせてバイト配列の長さを調整する 
        // Parameter    ：bytes=対象バイト配列, newSize＝指定の長さ
        // Return       ：作成したバイト配列を返す
        //
        //
        //============================================================================
        private static byte[] ResizeBytesArray(byte[] bytes, int newSize)
        {
            // The new array starts zero-filled, so a shorter source leaves trailing zeros: key
            // "abc" resized to 8 gives 61 62 63 00 00 00 00 00.
            var newBytes = new byte[newSize];
            if (bytes.Length <= newSize)
            {
                //もとの配列が新しい配列のサイズ以下のときは、 
                //新しい配列の先頭にコピーする 
                for (int i = 0; i < bytes.Length; i++)
                    newBytes[i] = bytes[i];
            }
            else
            {
                //もとの配列の方が大きいときは、 
                //Xorを使ってもとの配列から新しい配列にコピーする 
                int pos = 0;
                // Longer sources are folded by XOR, wrapping every newSize bytes: a 10-byte source
                // folded into 8 gives position 0 = b0^b8 and position 1 = b1^b9, with positions 2
                // to 7 copied unchanged.
                for (int i = 0; i < bytes.Length; i++)
                {
                    //新しい配列のサイズを超えないようにする 
                    newBytes[pos] ^= bytes[i];
                    pos++;
                    if (pos >= newBytes.Length)
                        pos = 0;
                }
            }
            return newBytes;
        }

    }


}
