/*
 * Static helpers used by the library: a fixed Japanese–English word table whose lookup records
 * misses, a file listing that tolerates a missing folder, a search for a symbol character absent
 * from a string, order-keeping de-duplication, password-based AES string encryption and decryption
 * with an error-value wrapper, and invariant-culture integer parsing. The encryption pair shares
 * one packed format of 16 salt bytes, 16 IV bytes and then the ciphertext, all Base64 encoded, and
 * both sides derive the key through the same private helper. The only mutable shared state is the
 * static list of untranslated strings, which grows on every miss.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace SOLRIDOR_NETstandard
{
    /// <summary>
    /// 汎用機能
    /// </summary>
    public static class GENERIC
    {
        /// <summary>
        /// 汎用機能(STRING型)
        /// </summary>
        public static class STRING
        {
            /// <summary>
            /// 翻訳できなかった文字列の一覧
            /// </summary>
            public static List<string> クlanguage_translation_CouldNotTranslate = new List<string>();

            /// <summary>
            /// 日本語と英語の対(このライブラリの表にある語)
            /// </summary>
            private static readonly string[,] ク日本語英語 =
            {
                { "男性", "Male" }, { "女性", "Female" },
                { "妊娠初期", "Early pregnancy" }, { "妊娠中期", "Mid pregnancy" }, { "妊娠後期", "Late pregnancy" }, { "授乳", "Lactation" },
                { "月経なし", "Without menstruation" }, { "月経あり", "With menstruation" },
                { "低い", "Low" }, { "ふつう", "Moderate" }, { "高い", "High" },
                { "エネルギー", "Energy" }, { "たんぱく質", "Protein" }, { "脂質", "Fat" }, { "飽和脂肪酸", "Saturated fatty acids" },
                { "n-6系脂肪酸", "n-6 fatty acids" }, { "n-3系脂肪酸", "n-3 fatty acids" }, { "炭水化物", "Carbohydrates" }, { "食物繊維", "Dietary fiber" },
                { "ビタミンA", "Vitamin A" }, { "ビタミンD", "Vitamin D" }, { "ビタミンE", "Vitamin E" }, { "ビタミンK", "Vitamin K" },
                { "ビタミンB1", "Vitamin B1" }, { "ビタミンB2", "Vitamin B2" }, { "ナイアシン", "Niacin" }, { "ビタミンB6", "Vitamin B6" },
                { "ビタミンB12", "Vitamin B12" }, { "葉酸", "Folate" }, { "パントテン酸", "Pantothenic acid" }, { "ビオチン", "Biotin" }, { "ビタミンC", "Vitamin C" },
                { "ナトリウム", "Sodium" }, { "食塩相当量", "Salt equivalent" }, { "カリウム", "Potassium" }, { "カルシウム", "Calcium" },
                { "マグネシウム", "Magnesium" }, { "リン", "Phosphorus" }, { "鉄", "Iron" }, { "亜鉛", "Zinc" }, { "銅", "Copper" },
                { "マンガン", "Manganese" }, { "ヨウ素", "Iodine" }, { "セレン", "Selenium" }, { "クロム", "Chromium" }, { "モリブデン", "Molybdenum" },
                { "ブロック", "Block" }, { "ビーハイブ", "Beehive" }, { "ボート", "Boat" }, { "ブリンカー", "Blinker" }, { "ヒキガエル", "Toad" },
                { "ビーコン", "Beacon" }, { "グライダー", "Glider" }, { "軽量級宇宙船", "Lightweight spaceship" },
            };

            /// <summary>
            /// 翻訳する(日本語か英語/対が無い場合はそのまま返して一覧に足す)
            /// </summary>
            /// <param name="TOjapanese">日本語に翻訳</param>
            /// <param name="text">文字列</param>
            public static string language_translation(bool TOjapanese, string text)
            {
                // Rows are scanned in order, and the first row where either column matches wins.
                // Text already in the target language therefore comes back unchanged:
                // language_translation(false, "Male") returns "Male".
                for (var i = 0; i <= ク日本語英語.GetLength(0) - 1; i++)
                {
                    if (ク日本語英語[i, TOjapanese ? 1 : 0] == text || ク日本語英語[i, TOjapanese ? 0 : 1] == text)
                    {
                        return ク日本語英語[i, TOjapanese ? 0 : 1];
                    }
                }
                // A miss is appended on every call, so repeated misses add duplicates; the list is
                // static and keeps growing for the life of the process.
                クlanguage_translation_CouldNotTranslate.Add(text);
                return text;
            }

            /// <summary>
            /// フォルダ内のファイル(無いフォルダは空の配列)
            /// </summary>
            /// <param name="folder">フォルダ</param>
            /// <param name="subfolders">サブフォルダも含める</param>
            public static string[] filesINfolder(string folder, bool subfolders)
            {
                // A missing folder yields an empty array instead of letting Directory.GetFiles
                // throw.
                if (Directory.Exists(folder) == false)
                    return new string[0];

                // Returns file paths only, not folder paths; with subfolders set to true, files at
                // every depth below folder are included.
                return Directory.GetFiles(folder, "*", subfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
            }

            /// <summary>
            /// 文字列に無い文字(ASCIIの記号から順に探す/英数字は使わない)
            /// </summary>
            /// <param name="text">文字列</param>
            public static char notHASstring(string text)
            {
                // Candidates start at '!' and go upward, skipping letters, digits, whitespace,
                // control characters and surrogate halves, so the result is the lowest eligible
                // char missing from text; for "a!b" the result is '"'.
                for (var c = '!'; c < char.MaxValue; c++)
                {
                    if (char.IsLetterOrDigit(c) || char.IsWhiteSpace(c) || char.IsControl(c) || char.IsSurrogate(c))
                        continue;
                    if (text.IndexOf(c) < 0)
                        return c;
                }
                // Reached only when text contains every eligible char; the exception message is
                // text itself.
                throw new ArgumentException(text);
            }

            /// <summary>
            /// 重複削除(最初に出た順)
            /// </summary>
            public static List<string> distinct(List<string> list)
            {
                // Enumerable.Distinct keeps the first occurrence of each string in the original
                // order and compares strings ordinally.
                return list.Distinct().ToList();
            }

            /// <summary>
            /// 共通鍵(AES)で暗号化する(パスワードから鍵を作る)
            /// </summary>
            /// <param name="text">文章</param>
            /// <param name="password">パスワード</param>
            public static string EncryptString(string text, string password)
            {
                // A new random 16-byte salt on each call gives a different derived key each time,
                // so the same text and password produce different output.
                var HSsalt = new byte[16];
                using (var rng = RandomNumberGenerator.Create())
                {
                    rng.GetBytes(HSsalt);
                }
                using (var aes = AES(password, HSsalt))
                {
                    // A new random IV is generated; the IV and the salt are written into the
                    // output so that DecryptString can rebuild the same key and IV.
                    aes.GenerateIV();
                    var HSdata = Encoding.UTF8.GetBytes(text);
                    var HSenc = aes.CreateEncryptor().TransformFinalBlock(HSdata, 0, HSdata.Length);
                    // Output layout is salt in bytes 0–15, IV in bytes 16–31 and ciphertext from
                    // byte 32. DecryptString reads these fixed offsets, so the sizes used here and
                    // there have to match.
                    return Convert.ToBase64String(HSsalt.Concat(aes.IV).Concat(HSenc).ToArray());
                }
            }

            /// <summary>
            /// 共通鍵(AES)で復号化する
            /// </summary>
            /// <param name="text">暗号化された文章</param>
            /// <param name="password">パスワード</param>
            public static string DecryptString(string text, string password)
            {
                // Input must have the layout produced by EncryptString. Bad Base64 or ciphertext
                // that fails to decrypt throws, and Encryption2 turns that exception into its err
                // value.
                var HSall = Convert.FromBase64String(text);
                using (var aes = AES(password, HSall.Take(16).ToArray()))
                {
                    aes.IV = HSall.Skip(16).Take(16).ToArray();
                    // Decrypts every byte after the 32-byte salt-and-IV prefix.
                    var HSdec = aes.CreateDecryptor().TransformFinalBlock(HSall, 32, HSall.Length - 32);
                    return Encoding.UTF8.GetString(HSdec);
                }
            }

            private static Aes AES(string password, byte[] salt)
            {
                var aes = Aes.Create();
                // PBKDF2 with 1000 iterations turns the password and salt into a 32-byte, that is
                // AES-256, key; the same password and salt always give the same key.
                using (var HSkey = new Rfc2898DeriveBytes(password, salt, 1000))
                {
                    aes.Key = HSkey.GetBytes(32);
                }
                // The caller owns the returned Aes instance and disposes it in its using block.
                return aes;
            }

            /// <summary>
            /// 共通鍵暗号
            /// </summary>
            public static class CommonKeyCryptography2
            {
                /// <summary>
                /// 暗号化/復号化(エラーの場合はerrを返す)
                /// </summary>
                /// <param name="encrypt">暗号化</param>
                /// <param name="text">文章</param>
                /// <param name="key">鍵</param>
                /// <param name="err">エラーの場合の返答</param>
                public static string Encryption2(bool encrypt, string text, string key, string err)
                {
                    try
                    {
                        // Any exception from either direction is caught and err returned, so a
                        // caller cannot tell a wrong key from malformed input.
                        return encrypt ? EncryptString(text, key) : DecryptString(text, key);
                    }
                    catch
                    {
                        return err;
                    }
                }
            }
        }

        /// <summary>
        /// 汎用機能(INTEGER型)
        /// </summary>
        public static class INTEGER
        {
            /// <summary>
            /// 文字列を整数にする(整数でなければerr)
            /// </summary>
            /// <param name="text">文字列</param>
            /// <param name="err">エラーの場合の返答</param>
            public static int strTOint(string text, int err)
            {
                int HSret;
                // Invariant culture with NumberStyles.Integer accepts an optional sign and
                // surrounding whitespace, but not thousands separators or decimals. "12.0",
                // "1,000", null and out-of-range values all return err.
                if (int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out HSret))
                    return HSret;
                return err;
            }
        }
    }
}
