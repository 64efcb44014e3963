/*
 * Keeps a delimited text table in memory. set splits the text into rows and cells, takes column
 * names from one row, and indexes the data rows by their key-column cell. values reads one cell by
 * key and column name and splits it into parts, returning a caller-given fallback when nothing
 * usable is found. save merges the stored keyed rows back into another text. set must run first,
 * since save and split use the separators it stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLRIDOR_NETstandard
{
    /// <summary>
    /// 区切りテキストの表(行区切りで行, 桁区切りで桁, タイトル行で桁名, キー桁で行を引く)
    /// </summary>
    public class textbag
    {
        private int クtitlerow;
        private int クstartrow;
        private int クkeycolumn;
        private string クrowkugiri;
        private string クcolumnkugiri;
        private string クoutkugiri;
        private string クoutkugiri2;
        private List<string[]> クrows = new List<string[]>();
        private string[] クtitles = new string[0];
        private Dictionary<string, string[]> クkeyTOrow = new Dictionary<string, string[]>();
        private List<string> クkeys = new List<string>();

        /// <summary>
        /// 表を読む
        /// </summary>
        /// <param name="text">テキスト</param>
        /// <param name="titlerow">桁名の行</param>
        /// <param name="startrow">データの始まる行</param>
        /// <param name="keycolumn">キーの桁</param>
        /// <param name="rowkugiri">行区切り</param>
        /// <param name="columnkugiri">桁区切り</param>
        /// <param name="outkugiri">加算区切り(ひとつの桁に複数の値)</param>
        /// <param name="outkugiri2">空欄区切り(これだけの桁は空欄)</param>
        public void set(string text, int titlerow, int startrow, int keycolumn, string rowkugiri, string columnkugiri, string outkugiri, string outkugiri2)
        {
            クtitlerow = titlerow;
            クstartrow = startrow;
            クkeycolumn = keycolumn;
            クrowkugiri = rowkugiri;
            クcolumnkugiri = columnkugiri;
            クoutkugiri = outkugiri;
            クoutkugiri2 = outkugiri2;

            // A null text is treated as empty. Empty rows, such as one after a trailing row
            // separator, are dropped, so titlerow, startrow and every row index count only
            // non-empty rows.
            クrows = split(text ?? "");
            // If titlerow is past the last row there are no titles, so every values call returns
            // its err argument.
            クtitles = titlerow < クrows.Count ? クrows[titlerow] : new string[0];
            クkeyTOrow = new Dictionary<string, string[]>();
            クkeys = new List<string>();
            for (var i = startrow; i <= クrows.Count - 1; i++)
            {
                var HSkey = cell(クrows[i], keycolumn);
                // Rows with an empty key are skipped, and for a duplicate key only the first row
                // is indexed, which keeps keys in first-seen row order.
                if (HSkey.Length != 0 && クkeyTOrow.ContainsKey(HSkey) == false)
                {
                    クkeyTOrow.Add(HSkey, クrows[i]);
                    クkeys.Add(HSkey);
                }
            }
        }

        private List<string[]> split(string text)
        {
            return text.Split(new[] { クrowkugiri }, StringSplitOptions.RemoveEmptyEntries)
                .Select(row => row.Split(new[] { クcolumnkugiri }, StringSplitOptions.None)).ToList();
        }

        private static string cell(string[] row, int column)
        {
            // A row shorter than the column yields "" instead of throwing, so a row of two cells
            // read at column 5 gives "".
            return column < row.Length ? row[column] : "";
        }

        /// <summary>
        /// キーの一覧(行の順)
        /// </summary>
        public List<string> keys()
        {
            return クkeys.ToList();
        }

        /// <summary>
        /// 桁名の一覧
        /// </summary>
        public string[] titles()
        {
            return クtitles.ToArray();
        }

        /// <summary>
        /// キーの行, 桁名の桁の値(加算区切りで分ける/空欄, 無い行, 無い桁はエラーの場合の返答)
        /// </summary>
        /// <param name="key">キー</param>
        /// <param name="title">桁名</param>
        /// <param name="err">エラーの場合の返答</param>
        public string[] values(string key, string title, string[] err)
        {
            var HScolumn = Array.IndexOf(クtitles, title);
            if (key == null || HScolumn < 0 || クkeyTOrow.ContainsKey(key) == false)
                return err;

            var HScell = cell(クkeyTOrow[key], HScolumn);
            // A cell holding exactly the blank marker counts as empty, just like a cell of length
            // zero.
            if (HScell.Length == 0 || HScell == クoutkugiri2)
                return err;

            // With outkugiri "+", the cell "x+y" gives ["x","y"], and a cell without the separator
            // gives a single-element array.
            return HScell.Split(new[] { クoutkugiri }, StringSplitOptions.None);
        }

        /// <summary>
        /// テキストの行にキーの同じ行を上書きして(無い行は足して)つなげなおす
        /// </summary>
        /// <param name="text">テキスト</param>
        /// <param name="err">エラーの場合の返答</param>
        public string save(string text, string err)
        {
            try
            {
                var HSrows = split(text);
                // When the given text has fewer rows than startrow, the header rows of the loaded
                // text replace all of its rows.
                if (HSrows.Count < クstartrow)
                {
                    HSrows = クrows.Take(クstartrow).ToList();
                }

                var HSdone = new HashSet<string>();
                for (var i = クstartrow; i <= HSrows.Count - 1; i++)
                {
                    var HSkey = cell(HSrows[i], クkeycolumn);
                    // HSdone.Add fails on repeats, so only the first row with a stored key is
                    // overwritten and later rows with the same key are left as they are.
                    if (クkeyTOrow.ContainsKey(HSkey) && HSdone.Add(HSkey))
                    {
                        HSrows[i] = クkeyTOrow[HSkey];
                    }
                }
                // Stored rows whose key never appeared in the text are appended in their original
                // key order.
                HSrows.AddRange(クkeys.Where(HSkey => HSdone.Contains(HSkey) == false).Select(HSkey => クkeyTOrow[HSkey]));

                return String.Join(クrowkugiri, HSrows.Select(row => String.Join(クcolumnkugiri, row)));
            }
            catch
            {
                // Any exception raised while merging or joining makes save return the caller's err
                // text instead of a partial result.
                return err;
            }
        }
    }
}
