/*
 * Builds and reads a table of well-known Game of Life patterns. DEFAULT turns the built-in array
 * into CSV text with Japanese and English names, and the two readers look up names or patterns in
 * a textbag loaded from such text. English names come from GENERIC.STRING.language_translation, so
 * a Japanese name missing from that table is copied unchanged and recorded as untranslated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLRIDOR_NETstandard
{
    /// <summary>
    /// ライフゲームのパターン表
    /// </summary>
    public static class LIFEGAME
    {
        /// <summary>
        /// よく知られたパターン(日本語名, 行ごとのセル 1=生)
        /// </summary>
        private static readonly string[,] クパターン =
        {
            { "ブロック", "11=11" },
            { "ビーハイブ", "0110=1001=0110" },
            { "ボート", "110=101=010" },
            { "ブリンカー", "111" },
            { "ヒキガエル", "0111=1110" },
            { "ビーコン", "1100=1100=0011=0011" },
            { "グライダー", "010=001=111" },
            { "軽量級宇宙船", "01001=10000=10001=11110" },
        };

        /// <summary>
        /// LIFEGAME.csvの既定値(行区切りは改行, 桁区切りは、, パターンの行区切りはイコール)
        /// </summary>
        public static string DEFAULT()
        {
            var HSrows = new List<string> { ",日本語名,英語名,パターン" };
            for (var i = 0; i <= クパターン.GetLength(0) - 1; i++)
            {
                // Rows are numbered from 1, e.g. "1,ブロック,Block,11=11".
                HSrows.Add((i + 1).ToString() + "," + クパターン[i, 0] + "," + GENERIC.STRING.language_translation(false, クパターン[i, 0]) + "," + クパターン[i, 1]);
            }
            return String.Join("\r\n", HSrows);
        }

        private static string title(bool jaTRUEenFALSE)
        {
            return jaTRUEenFALSE ? "日本語名" : "英語名";
        }

        /// <summary>
        /// パターン名の一覧
        /// </summary>
        public static string[] NameArr(textbag bag, bool jaTRUEenFALSE, string[] err)
        {
            // Rows where values returns the null fallback are skipped, and only the first value of
            // each remaining row is used; if no names are found, err is returned.
            var HSnames = bag.keys().Select(HSkey => bag.values(HSkey, title(jaTRUEenFALSE), null)).Where(HSname => HSname != null).Select(HSname => HSname[0]).ToArray();
            return HSnames.Length == 0 ? err : HSnames;
        }

        /// <summary>
        /// 名前のパターン(行ごと, 生きているセルがtrue/無い名前はerr)
        /// </summary>
        public static bool[][] NameToPattern(textbag bag, string HSname, bool jaTRUEenFALSE, bool[][] err)
        {
            foreach (var HSkey in bag.keys())
            {
                var HSnames = bag.values(HSkey, title(jaTRUEenFALSE), null);
                var HSrows = bag.values(HSkey, "パターン", null);
                // The first row whose first name value equals HSname exactly and that also has a
                // pattern wins; any later duplicates are ignored.
                if (HSnames != null && HSnames[0] == HSname && HSrows != null)
                {
                    // Each value returned for パターン becomes one row, with '1' as true and any other
                    // character as false; rows are not padded, so their lengths can differ.
                    return HSrows.Select(HSrow => HSrow.Select(c => c == '1').ToArray()).ToArray();
                }
            }
            return err;
        }
    }
}
