/*
 * String-oriented helpers for file and folder pickers, input boxes, reading files and URLs, and
 * collecting untranslated UI strings, plus nested classes for hybrid RSA encryption and RSA
 * signatures. Encoded values use one framing: parts joined by a separator from notHASstring with
 * the separator also appended at the end, so a reader takes the final character as the separator
 * and splits the rest. AsymmetricCipher2.Cipher tags a payload from No1 or No2 with its type and
 * writes its UTF-8 bytes as three-digit decimals. No1 and No2 encrypt text with a random password
 * and wrap that password with RSA. ElectronicSignature2 frames signatures from SIGNATURE the same
 * way. CreateKey makes key pairs through RSA's temporary named containers and round-trips random
 * Guids before reporting success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace IXRETRA
{
    /// <summary>
    /// WPF 独自機能
    /// </summary>
    public partial class WPF_GENERIC
    {
        /// <summary>
        /// WPF 独自機能(STRING型)
        /// </summary>
        public static class STRING
        {
            /// <summary>
            /// 翻訳できなかった文字列の一覧をフォルダに書き出す
            /// </summary>
            /// <param name="folder">フォルダ</param>
            public static void クlanguage_translation_CouldNotTranslate_TOtext(string folder)
            {
                // Everything below runs inside one try with an empty catch, so any failure ends
                // the method without writing or reporting anything. Nothing happens when the
                // library's list of untranslated strings is null or empty.
                try
                {
                    //なにもしない
                    if (SOLRIDOR_NETstandard.GENERIC.STRING.クlanguage_translation_CouldNotTranslate == null || SOLRIDOR_NETstandard.GENERIC.STRING.クlanguage_translation_CouldNotTranslate.Count == 0)
                        return;

                    // @"\".Substring(0, 1) yields a single backslash, so folder2 is a fixed-name
                    // subfolder of folder; the same idiom builds every path below.
                    var folder2 = folder + @"\".Substring(0, 1) + "CouldNotTranslateText(BCA08BD3-0653-4908-BE66-D995FDCA31B4)";

                    var HS1 = new List<string>();

                    try
                    {
                        // The shared list is copied and deduplicated locally. If copying throws,
                        // HS1 stays an empty list and only file contents are merged.
                        HS1 = SOLRIDOR_NETstandard.GENERIC.STRING.クlanguage_translation_CouldNotTranslate.ToList();

                        HS1 = HS1.Distinct().ToList();
                    }
                    catch
                    {

                    }

                    //フォルダを移動
                    try
                    {
                        // Files already in folder2 are read back, split into lines and added to
                        // HS1. They are then moved into a Backup_ subfolder named by the current
                        // time to the second, so each new output file also carries the lines of
                        // earlier ones.
                        var aaa = SOLRIDOR_NETstandard.GENERIC.STRING.filesINfolder(folder2, false);

                        var backupfolder = folder2 + @"\".Substring(0, 1) + "Backup_" + System.DateTime.Now.ToString("yyyyMMdd_HHmmss");

                        if (System.IO.Directory.Exists(backupfolder) == false)
                        {
                            System.IO.Directory.CreateDirectory(backupfolder);
                        }

                        for (var i = 0; i <= aaa.Length - 1; i++)
                        {
                            //中身を足す
                            try
                            {
                                // fileTOtext returns "" on failure, which splits into one empty
                                // line, so an unreadable file still adds an empty entry and is
                                // then moved.
                                var aa1 = fileTOtext(aaa[i], "");

                                //改行コードを揃えて加算
                                var HSkugiri = SOLRIDOR_NETstandard.GENERIC.STRING.notHASstring(aa1);

                                // CRLF is replaced before lone CR and LF so that it becomes one
                                // separator, not two. For example, "a\r\nb" yields a and b rather
                                // than a, an empty line and b.
                                aa1 = aa1.Replace("\r\n", HSkugiri.ToString());
                                aa1 = aa1.Replace("\r", HSkugiri.ToString());
                                aa1 = aa1.Replace("\n", HSkugiri.ToString());

                                //改行で配置する
                                var aaa1 = aa1.Split(HSkugiri);

                                for (var ii = 0; ii <= aaa1.Length - 1; ii++)
                                {
                                    try
                                    {
                                        HS1.Add(aaa1[ii]);
                                    }
                                    catch
                                    {

                                    }

                                }

                                //名前だけにする
                                var aa2 = backupfolder + @"\".Substring(0, 1) + System.IO.Path.GetFileName(aaa[i]);

                                //バックアップフォルダへ移動する
                                System.IO.File.Move(aaa[i], aa2);
                            }
                            catch
                            {

                            }

                        }
                    }
                    catch
                    {

                    }


                    //重複削除
                    HS1 = SOLRIDOR_NETstandard.GENERIC.STRING.distinct(HS1);

                    //書き込む
                    {
                        // The output file is named by the current time to the second and
                        // WriteAllText overwrites, so two calls within the same second keep only
                        // the later list. folder2 is created as a parent when the backup folder is
                        // created. If that step failed and folder2 did not exist, the write throws
                        // and the outer catch swallows it.
                        var file2 = folder2 + @"\".Substring(0, 1) + System.DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";

                        // Lines are joined with CRLF, which the line splitting above turns back
                        // into separate entries on the next call.
                        var text1 = String.Join("\r\n", HS1);
                        WPF_GENERIC.VOID.textTOfile(file2, text1);
                    }



                }
                catch
                {

                }

            }
            /// <summary>
            /// ファイルを指定する(ファイル選択画面で所定のファイル名/エラーの場合の返答)
            /// </summary>
            /// <param name="title">ウインドウのタイトル</param>
            /// <param name="defaultfolder">デフォルトフォルダ名(指定不要は"")</param>
            /// <param name="multiselect">複数選択しますか？</param>
            /// <param name="err">エラーの場合の返答</param>
            public static List<string> SelectFiles(string title, string defaultfolder, bool multiselect, List<string> err)
            {
                try
                {
                    // Uses the Windows Forms dialog. A Cancel result and any exception both return
                    // err; otherwise FileNames is returned as a list, which holds one path when
                    // multiselect is false.
                    var ai = new System.Windows.Forms.OpenFileDialog();
                    ai.Title = title;
                    ai.InitialDirectory = defaultfolder;
                    ai.Multiselect = multiselect;

                    if (ai.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return err;
                    }
                    else
                    {
                        return ai.FileNames.ToList();
                    }
                }
                catch
                {
                    return err;
                }
            }
            /// <summary>
            /// フォルダを指定する(ファイル選択画面で所定のファイル名/エラーの場合の返答）
            /// </summary>
            /// <param name="title">ウインドウのタイトル</param>
            /// <param name="defaultfolder">デフォルトフォルダ名(指定不要は"")</param>
            /// <param name="err">エラーの場合の返答</param>
            public static string SelectFolder(string title, string defaultfolder, string err)
            {

                try
                {
                    // SelectedPath seeds the folder the dialog starts on, and ShowNewFolderButton
                    // lets the user create one. Cancel and exceptions both return err, so callers
                    // cannot tell them apart.
                    var ai = new System.Windows.Forms.FolderBrowserDialog();
                    ai.Description = title;
                    ai.SelectedPath = defaultfolder;
                    ai.ShowNewFolderButton = true;

                    if (ai.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return err;
                    }
                    else
                    {
                        return ai.SelectedPath;
                    }
                }
                catch
                {
                    return err;
                }
            }
            /// <summary>
            /// 入力する
            /// </summary>
            /// <param name="message">問題</param>
            /// <param name="defaultinput">デフォルトの回答(必ず入力するべき場合にはございません)</param>
            public static string InputBox(string message, string defaultinput)
            {
                // Interaction.InputBox returns an empty string when the user cancels, so callers
                // cannot tell a cancel from an empty entry; the caption is always empty.
                return Microsoft.VisualBasic.Interaction.InputBox(message, "", defaultinput);
            }
            /// <summary>
            /// ファイルをテキストに変換する
            /// </summary>
            /// <param name="path">場所</param>
            /// <param name="err">エラーの場合の返答</param>
            public static string fileTOtext(string path, string err)
            {
                // A StreamReader built from a path alone detects the encoding from a byte order
                // mark and reads UTF-8 otherwise. Any exception, such as a missing file, returns
                // err, and the finally block disposes the reader on both paths.
                System.IO.StreamReader fileStreamReader = null;
                try
                {
                    fileStreamReader = new System.IO.StreamReader(path);

                    return fileStreamReader.ReadToEnd();

                }
                catch
                {
                    return err;
                }
                finally
                {
                    if ((fileStreamReader != null))
                        fileStreamReader.Dispose();
                }
            }
            /// <summary>
            /// ユーザー入力(入力を二回させて一致していたら返還/不一致の場合は再度問題を出す)
            /// </summary>
            /// <param name="message">問題</param>
            /// <param name="defaultinput">デフォルトの回答(必ず入力するべき場合にはございません)</param>
            public static string InputBox_W(string message, string defaultinput)
            {

                // Each round asks twice, marking the prompts 1/2 and 2/2, and returns only when
                // both entries match by ordinal comparison. Otherwise a multi-language warning
                // appears and the loop asks again. Cancelling both prompts returns "" because both
                // results are empty.
                do
                {

                    var HS1 = InputBox(message + "\r\n" + "1/2count", defaultinput);
                    var HS2 = InputBox(message + "\r\n" + "2/2count", defaultinput);

                    if (HS1.Equals(HS2))
                    {
                        return HS1;

                    }
                    else
                    {
                        System.Windows.MessageBox.Show("The input is different.入力内容が違います。输入不同。輸入不同。La entrada es diferente.", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                    }

                } while (true);
            }
            /// <summary>
            /// URLをファイルとしてダウンロードして読み込む(エラーの場合はerrを返す)
            /// </summary>
            /// <param name="URL">URL</param>
            /// <param name="err">エラーの場合の返答</param>
            public static string download(string URL, string err)
            {

                try
                {
                    // GetTempFileName creates an empty file that DownloadFile then overwrites. The
                    // text is read with fileTOtext, and the finally block deletes the temp file
                    // even when reading fails. A download error returns err through the outer
                    // catch.
                    var file_1 = System.IO.Path.GetTempFileName();

                    using (var wc = new System.Net.WebClient())
                    {
                        wc.DownloadFile(URL, file_1);
                    }

                    try
                    {
                        return fileTOtext(file_1, err);
                    }
                    finally
                    {
                        if (file_1 != null && System.IO.File.Exists(file_1))
                        {
                            System.IO.File.Delete(file_1);
                        }
                    }
                }
                catch
                {
                    return err;
                }
            }

            /// <summary>
            /// 双方向暗号
            /// </summary>
            public static class AsymmetricCipher2
            {

                /// <summary>
                /// 鍵を作成する
                /// </summary>
                /// <param name="isRSA">RSAを使用して作成する</param>
                /// <param name="isRSAarray">RSAを複数使用して作成する</param>
                /// <param name="publickey">公開鍵を取得する(エラーは空白を返す)</param>
                /// <param name="privatekey">秘密鍵を取得する(エラーは空白を返す)</param>
                public static bool CreateKey(bool isRSA, bool isRSAarray, out string publickey, out string privatekey)
                {
                    // Both outputs start empty, but a false return after generation may leave the
                    // generated keys in them. Only a true return means the keys passed the
                    // round-trip checks below.
                    publickey = "";
                    privatekey = "";

                    try
                    {
                        // isRSA is checked first, so when both flags are true only a single pair
                        // is made. With neither flag set the method returns false and both keys
                        // stay empty.
                        if (isRSA == true)
                        {

                            //RSAを利用して暗号を拵える
                            var HS1 = Guid.NewGuid().ToString();
                            // One fresh Guid names a temporary key container. Both exports come
                            // from the same persisted key, so the public and private XML form a
                            // pair, and DeleteKeys removes the container once both are exported.
                            publickey = STRING.RSA.CreateKey(HS1, true);
                            privatekey = STRING.RSA.CreateKey(HS1, false);
                            STRING.RSA.DeleteKeys(HS1);

                            //鍵の生成に成功
                            //双方向

                            //双方向が成り立たない場合は失敗
                            var text1 = Guid.NewGuid().ToString();
                            // Encryption check: a random Guid is encrypted with the public key and
                            // decrypted with the private key. Any empty result or mismatch returns
                            // false.
                            var HS3_1 = STRING.RSA.Encrypt(publickey, text1, "");
                            var HS3_2 = STRING.RSA.Decrypt(HS3_1, privatekey, "");
                            if (HS3_1 == null || HS3_1.Length == 0 || HS3_2 == null || HS3_2.Length == 0)
                                return false;
                            if (text1.Equals(HS3_2) == false)
                                return false;

                            //テキストを拵える
                            var HS2 = Guid.NewGuid().ToString();
                            // Signing check: a second Guid is signed with the private key through
                            // Signature with isRSA (type 0) and verified with the public key.
                            // Verification must give the same text back, otherwise false is
                            // returned.
                            var HS4_1 = STRING.ElectronicSignature2.Signature(true, HS2, privatekey, true, false, false, "");
                            var HS4_2 = STRING.ElectronicSignature2.Signature(false, HS4_1, publickey, null, null, null, "");
                            if (HS4_1 == null || HS4_1.Length == 0 || HS4_2 == null || HS4_2.Length == 0)
                                return false;
                            if (HS2.Equals(HS4_2) == false)
                                return false;

                            //作成成功
                            return true;
                        }
                        else if (isRSAarray == true)
                        {
                            //RSAを利用して暗号を拵える
                            var aa = new string[2];
                            // Two independent pairs are made. The public keys are joined as P0 + s
                            // + P1 + s, where s is the separator chosen from all key text, and the
                            // private keys likewise; No1 and No3 split this layout back into
                            // single keys.
                            var bb = new string[aa.Length];
                            for (var i = 0; i <= aa.Length - 1; i++)
                            {
                                var HS1 = Guid.NewGuid().ToString();
                                aa[i] = STRING.RSA.CreateKey(HS1, true);
                                bb[i] = STRING.RSA.CreateKey(HS1, false);

                                STRING.RSA.DeleteKeys(HS1);
                            }

                            //文字を決める
                            var HS5 = SOLRIDOR_NETstandard.GENERIC.STRING.notHASstring(String.Join("", aa) + String.Join("", bb));

                            //keyを作る
                            publickey = String.Join(HS5.ToString(), aa) + HS5.ToString();
                            privatekey = String.Join(HS5.ToString(), bb) + HS5.ToString();

                            //鍵の生成に成功
                            //双方向

                            //双方向が成り立たない場合は失敗
                            var text1 = Guid.NewGuid().ToString();
                            // The compound keys are tested through Cipher with isRSAarray, i.e.
                            // type 1 (No1), which must return the original Guid text.
                            var HS3_1 = Cipher(true, publickey, text1, false, true, "");
                            var HS3_2 = Cipher(false, privatekey, HS3_1, false, true, "");
                            if (HS3_1 == null || HS3_1.Length == 0 || HS3_2 == null || HS3_2.Length == 0)
                                return false;
                            if (HS3_2.Equals(text1) == false)
                                return false;

                            //テキストを拵える
                            var HS2 = Guid.NewGuid().ToString();
                            // Signature with only isRSAarray set picks type 3 (No3), which signs
                            // once per key in the compound private key and must verify back to
                            // HS2.
                            var HS4_1 = STRING.ElectronicSignature2.Signature(true, HS2, privatekey, false, false, true, "");
                            var HS4_2 = STRING.ElectronicSignature2.Signature(false, HS4_1, publickey, null, null, null, "");
                            if (HS4_1 == null || HS4_1.Length == 0 || HS4_2 == null || HS4_2.Length == 0)
                                return false;
                            if (HS4_2.Equals(HS2) == false)
                                return false;


                            //作成成功
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    catch
                    {
                        return false;
                    }
                }
                /// <summary>
                /// 双方向暗号(暗号化/復号化)
                /// </summary>
                /// <param name="ToCipher">暗号化</param>
                /// <param name="HSkey">鍵</param>
                /// <param name="HStext">引数</param>
                /// <param name="isRSA">暗号利用</param>
                /// <param name="isRSAarray">暗号利用</param>
                /// <param name="err">エラーの場合の返答</param>
                public static string Cipher(bool ToCipher, string HSkey, string HStext, bool? isRSA, bool? isRSAarray, string err)
                {
                    try
                    {
                        if (ToCipher == true)
                        {
                            //デフォルト値を入れる
                            var type1 = Int32.MinValue;

                            //暗号生成ストラテジ
                            if (isRSA == true && isRSA != null)
                            {
                                // type1 stays Int32.MinValue when neither flag is true, and the
                                // method returns err. isRSA selects type 2 and isRSAarray type 1;
                                // ordering a one-element array by Guids always yields that
                                // element. isRSAarray is checked last, so it wins when both flags
                                // are set.
                                type1 = new int[] { 2 }.OrderBy(i => Guid.NewGuid()).ToArray()[0];
                            }

                            if (isRSAarray == true && isRSAarray != null)
                            {
                                type1 = new int[] { 1 }.OrderBy(i => Guid.NewGuid()).ToArray()[0];
                            }

                            if (type1 == Int32.MinValue)
                            {
                                return err;
                            }

                            //戦略
                            var HS3 = "";
                            // Type 0 calls RSA.Encrypt directly, type 1 runs No1 for compound keys
                            // and type 2 runs No2 for a single key. An empty result from any of
                            // them returns err.
                            if (type1 == 0)
                            {
                                HS3 = STRING.RSA.Encrypt(HSkey, HStext, "");
                                if (HS3 == null || HS3.Length == 0)
                                    return err;

                            }
                            else if (type1 == 1)
                            {
                                HS3 = No1(ToCipher, HSkey, HStext, "");
                                if (HS3 == null || HS3.Length == 0)
                                    return err;

                            }
                            else if (type1 == 2)
                            {
                                HS3 = No2(ToCipher, HSkey, HStext, "");
                                if (HS3 == null || HS3.Length == 0)
                                    return err;

                            }



                            //どの暗号化かを無字に挿し込み改行にして
                            var HStype = type1.ToString();
                            // The payload is framed with its type tag as payload + s + type + s.
                            // For example, payload X with type 2 gives X s 2 s, where s is the
                            // separator from notHASstring.
                            var HSkugiri = SOLRIDOR_NETstandard.GENERIC.STRING.notHASstring(type1.ToString() + HS3);


                            var HS1 = HS3 + HSkugiri + HStype + HSkugiri;

                            //UTF-8でバイト防衛
                            var HS2 = System.Text.Encoding.UTF8.GetBytes(HS1);
                            // Each UTF-8 byte is written as three decimal digits, e.g. 'A' (65)
                            // becomes "065" and a two-byte character takes six digits. The output
                            // is therefore only digits, three times the byte count long.
                            var HS4 = new string[HS2.Length];
                            for (var i = 0; i <= HS2.Length - 1; i++)
                            {
                                var HS5 = HS2[i];
                                HS4[i] = HS5.ToString("000"); //3文字にする
                            }
                            var text1 = String.Join("", HS4);

                            return text1;


                        }
                        else//復号化
                        {

                            //バイト配列に置換
                            var HS2 = new byte[(HStext.Length / 3)];
                            // Decoding takes HStext.Length / 3 groups of three digits and turns
                            // each back into a byte; any digits past the last full group are
                            // ignored.
                            for (var i = 0; i <= HS2.Length - 1; i++)
                            {
                                var HS2_1 = HStext.Substring(i * 3, 3);
                                var HS2_2 = SOLRIDOR_NETstandard.GENERIC.INTEGER.strTOint(HS2_1, Int32.MinValue);
                                HS2[i] = (byte)HS2_2;
                            }

                            //分離する
                            var HS1 = System.Text.Encoding.UTF8.GetString(HS2);

                            //暗号化方式をしる
                            var type1 = Int32.MinValue;
                            // The last character of the decoded string is the separator. Splitting
                            // the rest gives the payload in HS3[0] and the type tag in HS3[1]; an
                            // unparsable tag returns err.
                            var HS3 = HS1.Substring(0, HS1.Length - 1).Split(HS1.Substring(HS1.Length - 1).ToCharArray());
                            var HS5 = HS3[0];
                            type1 = SOLRIDOR_NETstandard.GENERIC.INTEGER.strTOint(HS3[1], Int32.MinValue);

                            //初期化の成否
                            if (type1 == Int32.MinValue)
                            {
                                return err;
                            }
                            var HS4 = "";


                            //戦略
                            if (type1 == 0)
                            {
                                HS4 = STRING.RSA.Decrypt(HS5, HSkey, err);
                            }
                            else if (type1 == 1)
                            {
                                // For types 1 and 2, the payload is decrypted by No1 or No2 with
                                // the same key and the plaintext is returned. An empty result
                                // returns err.
                                HS5 = No1(ToCipher, HSkey, HS5, "");
                                if (HS5 == null || HS5.Length == 0)
                                    return err;

                            }
                            else if (type1 == 2)
                            {
                                HS5 = No2(ToCipher, HSkey, HS5, "");
                                if (HS5 == null || HS5.Length == 0)
                                    return err;
                            }
                            else
                            {
                                return err;
                            }


                            return HS5;

                        }
                    }
                    catch
                    {

                    }
                    // Exceptions in either direction are swallowed and end here with err.
                    return err;


                }
                /// <summary>
                /// Hybrid layering for compound keys. HSkey must be in the K0 s K1 s form built by
                /// CreateKey, so its last character splits it into single RSA keys. Encrypting uses
                /// a fresh Guid as the password for the text and wraps that Guid once per key, in
                /// order, through Cipher. Decrypting unwraps in reverse order, then decrypts the
                /// text with the recovered Guid.
                /// </summary>
                private static string No1(bool ToCipher, string HSkey, string HStext, string err)
                {
                    try
                    {
                        var aa_ = HSkey.Substring(0, HSkey.Length - 1);
                        var aa1 = HSkey.Substring(HSkey.Length - 1);
                        var aa2 = aa_.Split(aa1.ToCharArray());

                        if (ToCipher == true)
                        {
                            //UUIDを取得
                            var HS2 = Guid.NewGuid().ToString();

                            //鍵で暗号化
                            var aa3 = SOLRIDOR_NETstandard.GENERIC.STRING.CommonKeyCryptography2.Encryption2(true, HStext, HS2, "");
                            if (aa3 == null || aa3.Length == 0)
                                return err;

                            //RSAで計算
                            var HS3 = HS2;

                            for (var i = 0; i <= aa2.Length - 1; i++)
                            {
                                // Each pass feeds the previously wrapped Guid into Cipher with
                                // isRSA, so key 0's output becomes key 1's input; with two keys
                                // the Guid is wrapped twice through No2.
                                HS3 = Cipher(true, aa2[i], HS3, true, false, "");
                                if (HS3 == null || HS3.Length == 0)
                                    return err;

                            }

                            var HSkugiri = SOLRIDOR_NETstandard.GENERIC.STRING.notHASstring(HS3 + aa3);


                            // The result is wrapped Guid + s + text ciphertext + s, then Base64 of
                            // its UTF-8 bytes, so the output is plain Base64 text.
                            var HS1 = HS3 + HSkugiri + aa3 + HSkugiri;

                            var HS4 = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(HS1));

                            return HS4;

                        }
                        else
                        {
                            //Base64を変換する
                            var HS1 = System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(HStext));

                            // Decoding reverses the Base64 step and splits on the final character:
                            // HS1_2[0] is the wrapped Guid and HS1_2[1] the text ciphertext.
                            var HS1_ = HS1.Substring(0, HS1.Length - 1);
                            var HS1_1 = HS1.Substring(HS1.Length - 1);
                            var HS1_2 = HS1_.Split(HS1_1.ToCharArray());

                            var aa4 = HS1_2[0];
                            var aa5 = HS1_2[1];




                            var HS2 = aa4;
                            // Keys are applied in reverse order so the last wrap is removed first.
                            // Cipher reads the type from the data itself on this path, so the null
                            // flags do not matter.
                            for (var i = aa2.Length - 1; 0 <= i; i--)
                            {
                                HS2 = Cipher(false, aa2[i], HS2, null, null, "");
                                if (HS2 == null || HS2.Length == 0)
                                    return err;
                            }

                            // The recovered Guid decrypts the text, and err is passed through as
                            // the library call's own failure result.
                            return SOLRIDOR_NETstandard.GENERIC.STRING.CommonKeyCryptography2.Encryption2(false, aa5, HS2, err);
                        }
                    }
                    catch
                    {
                        return err;
                    }

                }
                /// <summary>
                /// Single-key hybrid: a 117-byte password encrypts the text, and RSA with PKCS#1
                /// v1.5 padding encrypts the password. Encrypting needs only the public part of the
                /// XML key; decrypting needs the private part.
                /// </summary>
                private static string No2(bool ToCipher, string HSkey, string HStext, string err)
                {

                    try
                    {

                        if (ToCipher == true)
                        {
                            // Two Guid strings give 72 ASCII characters. Single hex digits from
                            // new Guids are appended until the UTF-8 byte count is exactly 117,
                            // i.e. 45 more. Every character is one byte, so the loop always stops;
                            // the trimming branch would run only if the start were longer.
                            var HScommonkey = Guid.NewGuid().ToString() + Guid.NewGuid().ToString();

                            while (true)
                            {
                                var HSbytecount = System.Text.Encoding.UTF8.GetByteCount(HScommonkey);

                                if (HSbytecount == 117)
                                {
                                    break;
                                }
                                else if (HSbytecount != 117 && HSbytecount < 117)
                                {
                                    HScommonkey = HScommonkey + Guid.NewGuid().ToString().Substring(0, 1);
                                }
                                else if (HSbytecount != 117)
                                {
                                    if (117 < HSbytecount)
                                    {
                                        HScommonkey = HScommonkey.Substring(0, HScommonkey.Length - 1);
                                    }
                                }
                            }

                            //鍵で暗号化
                            var HS1 = SOLRIDOR_NETstandard.GENERIC.STRING.CommonKeyCryptography2.Encryption2(true, HStext, HScommonkey, "");
                            if (HS1 == null || HS1.Length == 0)
                                return err;




                            // Encrypt with false selects PKCS#1 v1.5 padding; the wrapped password
                            // is kept as Base64.
                            var MyRSA = new System.Security.Cryptography.RSACryptoServiceProvider();
                            MyRSA.FromXmlString(HSkey);
                            var myData1 = System.Text.Encoding.UTF8.GetBytes(HScommonkey);
                            var myResult = MyRSA.Encrypt(myData1, false);
                            var text1 = System.Convert.ToBase64String(myResult);


                            var HSkugiri = SOLRIDOR_NETstandard.GENERIC.STRING.notHASstring(text1 + HS1);

                            // The output is framed as ciphertext + s + wrapped password + s. Every
                            // UTF-8 byte is then written as three digits joined by dots, e.g. "AB"
                            // gives "065.066", and Cipher later re-encodes this whole string.
                            var HS2 = HS1 + HSkugiri + text1 + HSkugiri;



                            var HS4 = System.Text.Encoding.UTF8.GetBytes(HS2);
                            var HS5 = new string[HS4.Length];
                            for (var i = 0; i <= HS4.Length - 1; i++)
                            {
                                HS5[i] = HS4[i].ToString("000"); //3文字にする
                            }
                            var text2 = String.Join(".", HS5);


                            return text2;

                        }
                        else
                        {




                            // Decoding splits on dots, parses each number back to a byte, then
                            // splits the UTF-8 string on its final character. Because the trailing
                            // separator is included, the split also yields an empty last element,
                            // leaving HS2[0] as the ciphertext and HS2[1] as the wrapped password.
                            var HS0 = HStext.Split(".".ToCharArray());
                            var HS1 = new Byte[HS0.Length];
                            for (var i = 0; i <= HS0.Length - 1; i++)
                            {
                                HS1[i] = (byte)SOLRIDOR_NETstandard.GENERIC.INTEGER.strTOint(HS0[i], Int32.MinValue);
                            }


                            var HS2 = System.Text.Encoding.UTF8.GetString(HS1).Split(System.Text.Encoding.UTF8.GetString(HS1).Substring(System.Text.Encoding.UTF8.GetString(HS1).Length - 1).ToCharArray());


                            var newdata = HS2[0];

                            var myresult = System.Convert.FromBase64String(HS2[1]);

                            var MyRSA = new System.Security.Cryptography.RSACryptoServiceProvider();

                            MyRSA.FromXmlString(HSkey);
                            // The private key recovers the password, which then decrypts HS2[0].
                            var myData1 = MyRSA.Decrypt(myresult, false);
                            newdata = System.Text.Encoding.UTF8.GetString(myData1);


                            var HS3 = SOLRIDOR_NETstandard.GENERIC.STRING.CommonKeyCryptography2.Encryption2(false, HS2[0], newdata, err);

                            return HS3;


                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike the other helpers here, a failure is shown in an error box before
                        // err is returned.
                        WPF_GENERIC.VOID.messageErr("", ex.Message, false);

                        return err;
                    }


                }
            }

            /// <summary>
            /// RSAの非対称暗号関係
            /// </summary>
            public static class RSA
            {
                /// <summary>
                /// テスト用
                /// </summary>
                public static void test(string text)
                {
                    // Round trip that uses the current time text as the container name; the
                    // results are discarded and the container is deleted afterwards.
                    var text1 = DateTime.Now.ToString();

                    var HS1 = Encrypt(CreateKey(text1, true), text, "");
                    var aa = CreateKey(text1, false);
                    Decrypt(HS1, aa, "");


                    DeleteKeys(text1);

                }

                /// <summary>
                /// A named CspParameters container persists its key. The first call for a name
                /// creates a 2048-bit pair and later calls load it, so CreateKey(name, true) and
                /// CreateKey(name, false) export matching public and private XML. ToXmlString(true)
                /// includes the private parameters.
                /// </summary>
                public static string CreateKey(string ContainerName, bool ispublic)
                {
                    var rsa = new System.Security.Cryptography.RSACryptoServiceProvider(2048, new System.Security.Cryptography.CspParameters() { KeyContainerName = ContainerName });

                    if (ispublic == true)
                    {
                        return rsa.ToXmlString(false);

                    }
                    else
                    {
                        return rsa.ToXmlString(true);
                    }


                }
                /// <summary>
                /// 鍵を削除する
                /// </summary>
                /// <param name="containerName"></param>
                public static void DeleteKeys(string containerName)
                {
                    // Opening the container by name and clearing it with PersistKeyInCsp set to
                    // false removes the stored key; callers use this to drop their temporary
                    // containers.
                    var RSA = new System.Security.Cryptography.RSACryptoServiceProvider(new System.Security.Cryptography.CspParameters() { KeyContainerName = containerName });
                    RSA.PersistKeyInCsp = false;
                    RSA.Clear();
                }
                /// <summary>
                /// 暗号化
                /// </summary>
                /// <param name="PublicKey">公開鍵</param>
                /// <param name="HStext">文章</param>
                /// <param name="err">エラーの場合の返答(キーと文章暗号はまとわらない)</param>
                public static string Encrypt(string PublicKey, string HStext, string err)
                {
                    try
                    {
                        var RSA = new System.Security.Cryptography.RSACryptoServiceProvider();

                        // The password bound is KeySize / 8 - 11, taken from a fresh provider
                        // before any key is imported. For example, a 1024-bit size gives 128 - 11
                        // = 117 bytes.
                        var HS0 = (RSA.KeySize / 8) - 11;
                        string HS2 = "";

                        // Eight-character ASCII chunks from GeneratePassword are appended until
                        // the password reaches the bound, then characters are dropped until it is
                        // strictly below it. For example, with bound 117, 15 chunks give 120
                        // bytes, trimmed to 116.
                        while (System.Text.Encoding.UTF8.GetByteCount(HS2) < HS0)
                        {
                            HS2 = HS2 + System.Web.Security.Membership.GeneratePassword(8, 0);
                        }

                        while (HS0 <= System.Text.Encoding.UTF8.GetByteCount(HS2))
                        {
                            HS2 = HS2.Substring(0, HS2.Length - 1);
                        }


                        // The text is encrypted with the password by the library's EncryptString.
                        // Only the password is RSA-encrypted under the imported public key with
                        // PKCS#1 v1.5 padding and kept as Base64.
                        var text1 = SOLRIDOR_NETstandard.GENERIC.STRING.EncryptString(HStext, HS2);
                        var encripted1 = "";

                        //公開鍵を読み込んで暗号化
                        RSA.FromXmlString(PublicKey);

                        var data1 = System.Text.Encoding.UTF8.GetBytes(HS2);
                        encripted1 = System.Convert.ToBase64String(RSA.Encrypt(data1, false));

                        // Parts are placed by the TEXT and KEY indexes, so the output is text
                        // ciphertext + s + wrapped password + s; Decrypt reads them back by the
                        // same indexes.
                        var HS1 = new string[COUNT];

                        HS1[KEY] = encripted1;
                        HS1[TEXT] = text1;

                        var HSkugiri = SOLRIDOR_NETstandard.GENERIC.STRING.notHASstring(String.Join("", HS1));
                        return String.Join(HSkugiri.ToString(), HS1) + HSkugiri.ToString();

                    }
                    catch
                    {
                        return err;
                    }
                }
                /// <summary>
                /// 復号化
                /// </summary>
                /// <param name="HSmoji">暗号化された文章</param>
                /// <param name="PrivateKey">秘密鍵</param>
                /// <param name="err">エラーの場合の返答(キーと文章暗号はまとわらない)</param>
                public static string Decrypt(string HSmoji, string PrivateKey, string err)
                {

                    try
                    {

                        var RSA = new System.Security.Cryptography.RSACryptoServiceProvider();


                        //区切り文字で分離する
                        var text1 = HSmoji.Substring(HSmoji.Length - 1);
                        // The final character is the separator, and the rest splits into the parts
                        // at TEXT and KEY. The private key unwraps the password, which then
                        // decrypts the text. Any failure, including a wrong key or malformed
                        // input, returns err.
                        var HS1 = HSmoji.Substring(0, HSmoji.Length - 1).Split(text1.ToCharArray());
                        var moji = HS1[TEXT];
                        var key = HS1[KEY];


                        //復号化
                        var decripted = "";

                        //暗号化した共通鍵を秘密鍵で復号
                        RSA.FromXmlString(PrivateKey);
                        var data1 = System.Convert.FromBase64String(key);
                        var decrypteddata = RSA.Decrypt(data1, false);
                        decripted = System.Text.Encoding.UTF8.GetString(decrypteddata);

                        var generatedvalue = SOLRIDOR_NETstandard.GENERIC.STRING.DecryptString(moji, decripted);


                        return generatedvalue;

                    }
                    catch
                    {
                        return err;
                    }

                }
                /// <summary>
                /// 連結データの位置と個数を定義
                /// </summary>
                private static int TEXT = 0;
                /// <summary>
                /// TEXT and KEY are the slot indexes shared by Encrypt and Decrypt, and COUNT is
                /// the array size. Changing them changes the stored layout, and earlier output
                /// would no longer split back correctly.
                /// </summary>
                private static int KEY = 1;
                private static int COUNT = 2;
            }

            /// <summary>
            /// 通常関係
            /// </summary>
            public static class SIGNATURE
            {
                /// <summary>
                /// RSA暗号で電子署名を作る
                /// </summary>
                /// <param name="HStext">テキスト</param>
                /// <param name="prikey">KEY</param>
                public static string CreateSignature(string HStext, string prikey)
                {

                    // The UTF-8 text is hashed with SHA-512, and the hash is signed with PKCS#1
                    // v1.5 using the private XML key; the signature is returned as Base64. There
                    // is no catch here, so a bad key throws to the caller.
                    var inputBytes = System.Text.Encoding.UTF8.GetBytes(HStext);

                    var shaM = new System.Security.Cryptography.SHA512Managed();
                    var hashValue = shaM.ComputeHash(inputBytes);

                    var rsa = new System.Security.Cryptography.RSACryptoServiceProvider();



                    rsa.FromXmlString(prikey);
                    System.Security.Cryptography.RSAPKCS1SignatureFormatter f =
                        new System.Security.Cryptography.RSAPKCS1SignatureFormatter(rsa);
                    //署名の作成に使用するハッシュアルゴリズムを指定する
                    f.SetHashAlgorithm("SHA512");
                    //署名を作成する
                    var signature = System.Convert.ToBase64String(f.CreateSignature(hashValue));
                    return signature;
                }

                /// <summary>
                /// 電子署名と入力と公開鍵を入れて真偽を行う(Trueはあっている)
                /// </summary>
                /// <param name="HStext">入力</param>
                /// <param name="HSsignature">電子署名</param>
                /// <param name="pubkey">公開鍵</param>
                /// <returns></returns>
                public static bool VerifySignature(string HStext, string HSsignature, string pubkey)
                {
                    // Recomputes the SHA-512 hash and checks the Base64 signature with the public
                    // key. Any exception, such as malformed Base64 or key XML, returns false
                    // instead of throwing.
                    try
                    {
                        //署名対象のデータ
                        var inputBytes = System.Text.Encoding.UTF8.GetBytes(HStext);
                        //SHA512でハッシュ値を作成
                        var shaM = new System.Security.Cryptography.SHA512Managed();

                        //署名対象のデータからハッシュ値を作成する
                        var hashValue = shaM.ComputeHash(inputBytes);

                        //RSACryptoServiceProviderオブジェクトの作成
                        System.Security.Cryptography.RSACryptoServiceProvider rsa =
                        new System.Security.Cryptography.RSACryptoServiceProvider();

                        //公開鍵を設定
                        rsa.FromXmlString(pubkey);

                        //RSAPKCS1SignatureDeformatterオブジェクトを作成
                        System.Security.Cryptography.RSAPKCS1SignatureDeformatter deformatter =
                        new System.Security.Cryptography.RSAPKCS1SignatureDeformatter(rsa);
                        //受け取ったハッシュ値を検証するのに使用するハッシュアルゴリズムを指定
                        deformatter.SetHashAlgorithm("SHA512");

                        //署名を検証し、検証の成否を返す
                        return deformatter.VerifySignature(hashValue,
                            System.Convert.FromBase64String(HSsignature));
                    }
                    catch
                    {
                        return false;
                    }
                }
            }

            /// <summary>
            /// 共通関係
            /// </summary>
            public static class ElectronicSignature2
            {
                /// <summary>
                /// 電子署名を作成/読み込む
                /// </summary>
                /// <param name="TOsignature">署名作成をする</param>
                /// <param name="HStext">テキスト</param>
                /// <param name="HSkey">KEY</param>
                /// <param name="isRSA">RSAを利用して暗号化</param>
                /// <param name="isECDSA">ECDSAを利用して暗号化</param>
                /// <param name="isRSAarray">RSAを利用して複数に暗号化する</param>
                /// <param name="err">エラーの場合の返答</param>
                public static string Signature(bool TOsignature, string HStext, string HSkey, bool? isRSA, bool? isECDSA, bool? isRSAarray, string err)
                {

                    string HS2;
                    try
                    {
                        if (TOsignature == true)
                        {


                            // Flags are checked in the order isRSA (type 0), isECDSA (returns
                            // err), isRSAarray (type 3). With none of them set, err is returned.
                            int type1;
                            if (isRSA == true && isRSA != null)
                            {
                                type1 = 0;
                            }
                            else if (isECDSA == true && isECDSA != null)
                            {
                                return err;
                            }
                            else if (isRSAarray == true && isRSAarray != null)
                            {
                                type1 = 3;
                            }
                            else
                            {
                                return err;
                            }

                            //戦略
                            var HS1 = "";
                            if (type1 == 0)
                            {
                                HS1 = No0(true, HStext, HSkey, "");
                                if (HS1 == null || HS1.Length == 0)
                                    return err;
                            }
                            else if (type1 == 2)
                            {
                                HS1 = No2(true, HStext, HSkey, "");
                                if (HS1 == null || HS1.Length == 0)
                                    return err;
                            }
                            else if (type1 == 3)
                            {
                                HS1 = No3(true, HStext, HSkey, "");
                                if (HS1 == null || HS1.Length == 0)
                                    return err;
                            }
                            else
                            {
                                return err;
                            }

                            // The signed payload is framed as payload + s + type + s so that
                            // verification can pick the matching routine.
                            var HStype = type1.ToString();
                            var HSkugiri = SOLRIDOR_NETstandard.GENERIC.STRING.notHASstring(HS1 + HStype);
                            HS2 = HS1 + HSkugiri + HStype + HSkugiri;
                            return HS2;

                        }
                        else
                        {

                            // Verification splits on the final character to get the payload and
                            // the type tag. Type 0 goes to No0 and type 3 to No3, and the result
                            // is the original text when the signature checks, otherwise err. The
                            // flags are ignored on this path.
                            var HS1 = HStext.Substring(HStext.Length - 1);
                            var HS2_ = HStext.Substring(0, HStext.Length - 1).Split(HS1.ToCharArray());
                            var HS2_1 = HS2_[0];
                            var type1 = SOLRIDOR_NETstandard.GENERIC.INTEGER.strTOint(HS2_[1], Int32.MinValue);
                            if (type1 == Int32.MinValue)
                            {
                                return err;
                            }
                            var HS2__ = err;
                            if (type1 == 0)
                            {
                                HS2__ = No0(false, HS2_1, HSkey, "");
                                if (HS2__ == null || HS2__.Length == 0)
                                    return err;
                            }
                            else if (type1 == 3)
                            {
                                HS2__ = No3(false, HS2_1, HSkey, "");
                                if (HS2__ == null || HS2__.Length == 0)
                                    return err;
                            }
                            else
                            {
                                return err;
                            }
                            return HS2__;





                        }
                    }
                    catch
                    {
                        return err;
                    }
                }
                /// <summary>
                /// RSASSA-PKCS-v1_5
                /// </summary>
                private static string No0(bool TOsignature, string HStext, string HSkey, string err)
                {
                    try
                    {
                        // Signing returns text + s + Base64 signature + s, with the separator
                        // chosen from both parts; an exception, for example from CreateSignature,
                        // returns err.
                        if (TOsignature == true)
                        {
                            var text1 = STRING.SIGNATURE.CreateSignature(HStext, HSkey);

                            //電子署名
                            var HSkugiri = SOLRIDOR_NETstandard.GENERIC.STRING.notHASstring(text1 + HStext);
                            return HStext + HSkugiri + text1 + HSkugiri;

                        }
                        else
                        {
                            // Verification splits on the final character and returns the text only
                            // when VerifySignature accepts it with the given public key. A failed
                            // check falls through to the final return of err.
                            var aa = HStext.Substring(HStext.Length - 1);
                            var HS1 = HStext.Substring(0, HStext.Length - 1).Split(aa.ToCharArray());
                            var HS1_0 = HS1[0];
                            var HS1_1 = HS1[1];

                            if (STRING.SIGNATURE.VerifySignature(HS1_0, HS1_1, HSkey) == true)
                            {
                                return HS1_0;
                            }

                        }
                    }
                    catch
                    {
                        return err;
                    }
                    return err;
                }
                /// <summary>
                /// 未対応(常にエラーの場合の返答を返す)
                /// </summary>
                private static string No2(bool TOsignature, string HStext, string HSkey, string err)
                {
                    return err;
                }

                /// <summary>
                /// 複数のRSASSA-PKCS-v1_5
                /// </summary>
                private static string No3(bool TOsignature, string HStext, string HSkey, string err)
                {
                    try
                    {
                        // HSkey is a compound key in the K0 s K1 s form, and its final character
                        // splits it into single RSA keys.
                        var aa = HSkey.Substring(0, HSkey.Length - 1);
                        var aa1 = HSkey.Substring(HSkey.Length - 1);
                        var aa2 = aa.Split(aa1.ToCharArray());

                        if (TOsignature == true)
                        {
                            var HS1 = HStext;
                            // Signing nests: each key signs the whole framed output of the
                            // previous key through Signature with isRSA. The result grows by one
                            // signature and one type tag per key.
                            for (var i = 0; i <= aa2.Length - 1; i++)
                            {
                                HS1 = Signature(true, HS1, aa2[i], true, false, false, "");
                                if (HS1 == null || HS1.Length == 0)
                                    return err;
                            }

                            //計算
                            return HS1;

                        }
                        else//復号化
                        {

                            var HS1 = HStext;
                            // Verification peels the layers with the keys in reverse order, each
                            // Signature call returning the inner framed string, until the original
                            // text remains. Any empty step returns err.
                            for (var i = aa2.Length - 1; 0 <= i; i--)
                            {
                                HS1 = Signature(false, HS1, aa2[i], true, false, false, "");
                                if (HS1 == null || HS1.Length == 0)
                                    return err;
                            }

                            return HS1;

                        }
                    }
                    catch
                    {

                    }
                    // Exceptions are swallowed and end here with err.
                    return err;
                }
            }

        }
    }


}
