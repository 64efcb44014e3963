/*
 * Holds tables from the Japanese Dietary Reference Intakes (2020) as comma-separated rows and
 * answers lookups against a textbag whose rows carry the same column titles. Each nested class
 * keeps its rows in ク行, and its DEFAULT passes them through 表 to get numbered table text with
 * separator placeholders. Every numeric lookup goes through 性別年齢 or 付加. These use 指標 to gather,
 * for one column, the matching rows' values keyed by each row's 指標. 最小最大 then picks a bound and 数
 * parses it, and any miss yields the caller's err value. Row filters (全行, 付加か変更, 相対, 月経) narrow
 * which rows count.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SOLRIDOR_NETstandard
{
    /// <summary>
    /// 日本人の食事摂取基準(2020年版, 厚生労働省)
    /// 表: 行ごとに名前, 単位, 性別(空欄は男女とも), 指標, 年齢区分(桁名はその区分の下限の歳), 妊娠・授乳の値, 付加か変更
    /// 目標量の幅は「下限(加算区切り)上限」で, 以上・以下の片側は空ける
    /// </summary>
    public static class KIJUN2020
    {
        /// <summary>
        /// Lower bounds of the age groups, in column order. 性別年齢 picks the last bound not above the
        /// age, and 全年齢 repeats a value once per entry, which is 12 times.
        /// </summary>
        private static readonly string[] ク年齢 = { "1", "3", "6", "8", "10", "12", "15", "18", "30", "50", "65", "75" };
        /// <summary>
        /// The four pregnancy and lactation column titles. 付加 returns err for any other addition
        /// string, and uses the accepted string as the column name.
        /// </summary>
        private static readonly string[] ク付加 = { "妊娠初期", "妊娠中期", "妊娠後期", "授乳" };
        /// <summary>
        /// The leading comma leaves an empty title for the row-number column. The 21 titles after
        /// it set how many cells 表 keeps per row when no extra header is added.
        /// </summary>
        private const string ク見出し = ",名前,単位,性別,指標,1,3,6,8,10,12,15,18,30,50,65,75,妊娠初期,妊娠中期,妊娠後期,授乳,付加か変更";

        /// <summary>
        /// 表を作る(行に番号を振り, 空欄は空欄区切りに, ~は加算区切りにする)
        /// </summary>
        internal static string 表(string outkugiri, string outkugiri2, string 追加見出し, IEnumerable<string> rows)
        {
            // Extra titles such as ",基準,基準量" start with a comma, so they append columns. HScount
            // counts titles without the number column: 21 for the base header, 23 with the VITAMIN
            // extra.
            var HStitle = ク見出し + 追加見出し;
            var HScount = HStitle.Split(',').Length - 1;
            var HSrows = new List<string> { HStitle };
            foreach (var HSrow in rows)
            {
                // Short rows are padded with empty cells and long ones are cut to exactly HScount
                // cells. For example, a 22-cell PERCENTENERGY row placed in the
                // FATandCARBOHYDRATES table loses its trailing kcal/g cell. Blank cells become
                // outkugiri2 and every ~ becomes outkugiri, so a range like 13~20 keeps its two
                // ends apart.
                var HScells = HSrow.Split(',').Concat(Enumerable.Repeat("", HScount)).Take(HScount)
                    .Select(HScell => HScell.Length == 0 ? outkugiri2 : HScell.Replace("~", outkugiri));
                // HSrows already holds the header, so the first data row is numbered 1, the next
                // 2, and so on.
                HSrows.Add(HSrows.Count.ToString() + "," + String.Join(",", HScells));
            }
            // Rows are joined with CR LF and there is no line break after the last row.
            return String.Join("\r\n", HSrows);
        }

        /// <summary>
        /// すべての年齢区分に同じ値
        /// </summary>
        internal static string 全年齢(string value)
        {
            // 全年齢("0.54") fills every age cell with 0.54. 全年齢("") yields 11 commas, that is 12
            // blank age cells, which is how a row skips ahead to the pregnancy columns.
            return String.Join(",", Enumerable.Repeat(value, ク年齢.Length));
        }

        /// <summary>
        /// 行の桁の値(空欄は"")
        /// </summary>
        internal static string 値(textbag bag, string key, string title)
        {
            // Only the first value of the cell is used. When the bag gives no values, "" is
            // returned, so the filters compare strings and never see null.
            var HSvalues = bag.values(key, title, null);
            return HSvalues == null ? "" : HSvalues[0];
        }

        /// <summary>
        /// Row filter that accepts every key; it is passed wherever no narrowing is wanted.
        /// </summary>
        internal static bool 全行(string key)
        {
            return true;
        }

        /// <summary>
        /// 名前と性別(nullは問わない)の行の, 桁の値を指標ごとに(条件に合う行だけ, 空欄は除く)
        /// </summary>
        private static Dictionary<string, string[]> 指標(textbag bag, string name, string sex, string column, Func<string, bool> 行条件)
        {
            // Maps each row's 指標 (推奨量, 耐容上限量, 目標量 and so on) to that row's values in the requested
            // column.
            var HSret = new Dictionary<string, string[]>();
            // A null column happens when the age is below every bound in ク年齢, for example age 0.
            // The empty map then makes the lookup end as err.
            if (column == null)
                return HSret;

            foreach (var HSkey in bag.keys())
            {
                var HSsex = 値(bag, HSkey, "性別");
                // A row with a blank 性別 matches either sex, and a null sex argument (used by 付加
                // and grammekcal) skips the sex test. The name must match exactly, and the row
                // filter must also accept the key.
                if (値(bag, HSkey, "名前") != name || (sex != null && HSsex.Length != 0 && HSsex != sex) || 行条件(HSkey) == false)
                    continue;

                var HSvalues = bag.values(HSkey, column, null);
                var HSindex = 値(bag, HSkey, "指標");
                // Rows with no values in the column are skipped, and only the first row per 指標 is
                // kept, so row order decides between duplicates. A blank cell in an earlier row
                // therefore leaves the slot free for a later row, as with the female 鉄 推奨量 rows
                // that are split by 月経.
                if (HSvalues != null && HSret.ContainsKey(HSindex) == false)
                {
                    HSret.Add(HSindex, HSvalues);
                }
            }
            return HSret;
        }

        /// <summary>
        /// Returns the first entry as the lower end or the last entry as the upper end of one 指標's
        /// values. A missing 指標 or an empty end gives null, so the ?? chain in 最小最大 falls through
        /// to the next 指標.
        /// </summary>
        private static string 端(Dictionary<string, string[]> HSfigs, string index, bool lowerTRUEupperFALSE)
        {
            string[] HSvalues;
            if (HSfigs.TryGetValue(index, out HSvalues) == false)
                return null;
            var HSret = lowerTRUEupperFALSE ? HSvalues[0] : HSvalues[HSvalues.Length - 1];
            return HSret.Length == 0 ? null : HSret;
        }

        /// <summary>
        /// 最小は推奨量, 目安量, 目標量の下限の順/最大は耐容上限量, 目標量の上限の順/値がひとつならどちらもそれ
        /// </summary>
        private static double 最小最大(Dictionary<string, string[]> HSfigs, bool minTRUEmaxFALSE, double err)
        {
            // The values of all 指標 are pooled here only to count them.
            var HSall = HSfigs.Values.SelectMany(HSvalues => HSvalues).ToList();
            string HSret;
            // A single value in total serves as both min and max. For example, パントテン酸 for a man of
            // 30 has only 目安量 5, so both calls return 5.
            if (HSall.Count == 1)
                HSret = HSall[0];
            else if (minTRUEmaxFALSE)
                HSret = 端(HSfigs, "推奨量", true) ?? 端(HSfigs, "目安量", true) ?? 端(HSfigs, "目標量", true);
            else
                HSret = 端(HSfigs, "耐容上限量", true) ?? 端(HSfigs, "目標量", false);

            return HSret == null ? err : 数(HSret, err);
        }

        /// <summary>
        /// 文字列を数にする(数でなければerr)
        /// </summary>
        internal static double 数(string text, double err)
        {
            double HSret;
            // Parsing uses the invariant culture with float style, so the decimal point is always
            // '.' and exponent forms are accepted. Empty or non-numeric text gives err.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out HSret) ? HSret : err;
        }

        /// <summary>
        /// 性別と年齢の値
        /// </summary>
        internal static double 性別年齢(textbag bag, string name, string sex, int age, bool minTRUEmaxFALSE, double err, Func<string, bool> 行条件)
        {
            // Only the exact strings 男性 and 女性 pass. Anything else, null included, returns err.
            if (sex != "男性" && sex != "女性")
                return err;
            // Chooses the age group whose lower bound is the last one not above age: 17 maps to
            // 15, 30 to 30 and 100 to 75. Below 1 there is no match, and the null column makes 指標
            // return an empty map.
            var HSage = ク年齢.LastOrDefault(HStitle => int.Parse(HStitle) <= age);
            return 最小最大(指標(bag, name, sex, HSage, 行条件), minTRUEmaxFALSE, err);
        }

        /// <summary>
        /// 表の栄養素ごとの性別と年齢の値(値の無い栄養素は除く/ひとつも無ければerr)
        /// </summary>
        internal static Dictionary<eiyo, double> 栄養素ごと(textbag bag, string sex, int age, bool minTRUEmaxFALSE, Dictionary<eiyo, double> err)
        {
            var HSret = new Dictionary<eiyo, double>();
            foreach (var HSeiyo in 栄養素(bag, 全行))
            {
                // Each distinct nutrient of the table is tried with NaN as the miss marker, so
                // misses can be told apart from real values and left out.
                var HSvalue = 性別年齢(bag, HSeiyo.name, sex, age, minTRUEmaxFALSE, double.NaN, 全行);
                if (double.IsNaN(HSvalue) == false)
                {
                    HSret.Add(HSeiyo, HSvalue);
                }
            }
            // When no nutrient has a value, the err dictionary object passed in is returned as is.
            return HSret.Count == 0 ? err : HSret;
        }

        /// <summary>
        /// 妊娠・授乳の値
        /// </summary>
        internal static double 付加(textbag bag, string name, string addition, bool minTRUEmaxFALSE, double err, Func<string, bool> 行条件)
        {
            if (ク付加.Contains(addition) == false)
                return err;
            // Sex is passed as null here, so rows for either sex, or for both, qualify. The column
            // read is the addition title itself, and the row filter can restrict the lookup to 付加
            // or 変更 rows.
            return 最小最大(指標(bag, name, null, addition, 行条件), minTRUEmaxFALSE, err);
        }

        /// <summary>
        /// 付加(true)か変更(false)の行
        /// </summary>
        private static Func<string, bool> 付加か変更(textbag bag, bool addTRUEchangeFALSE)
        {
            // Compares the row's 付加か変更 cell with 付加 or 変更; a row with a blank cell matches
            // neither.
            return HSkey => 値(bag, HSkey, "付加か変更") == (addTRUEchangeFALSE ? "付加" : "変更");
        }

        /// <summary>
        /// 表の栄養素(行の順, 条件に合う行だけ)
        /// </summary>
        internal static eiyo[] 栄養素(textbag bag, Func<string, bool> 行条件)
        {
            // Keeps keys in the order bag.keys() gives them, filters them, and builds one eiyo per
            // row from its name and unit. Duplicates are then dropped by eiyo equality, so a
            // nutrient spread over several rows appears once per distinct eiyo.
            return bag.keys().Where(行条件).Select(HSkey => new eiyo(値(bag, HSkey, "名前"), 値(bag, HSkey, "単位"))).Distinct().ToArray();
        }

        /// <summary>
        /// 小児(1～17歳)のたんぱく質の推定平均必要量算定の参照値
        /// </summary>
        public static class PROTEIN
        {
            /// <summary>
            /// The order matches the six flags of 諸情報: the index of the single true flag selects
            /// the row name.
            /// </summary>
            private static readonly string[] ク名前 = { "参照体重", "体重増加量", "体たんぱく質", "蓄積効率", "良質な動物性たんぱく質における維持必要量", "日常食混合たんぱく質の利用効率" };

            /// <summary>
            /// Each row has 4 label cells and 7 age cells (groups 1 to 15, covering ages 1 to 17).
            /// The last three rows have a blank sex and so apply to both sexes.
            /// </summary>
            internal static readonly string[] ク行 =
            {
                "体たんぱく質,%,男性,,13.2,14.7,15.5,14.5,13.9,14.6,15.7",
                "体たんぱく質,%,女性,,13.0,14.1,14.1,14.1,14.1,14.6,14.7",
                "蓄積効率,%,,,40,40,40,40,40,40,40",
                "良質な動物性たんぱく質における維持必要量,g/kg体重/日,,,0.66,0.66,0.66,0.66,0.66,0.66,0.66",
                "日常食混合たんぱく質の利用効率,%,,,70,70,70,70,75,80,85",
            };

            /// <summary>
            /// 参照体重と体重増加量はKCALの表の1～17歳
            /// </summary>
            internal static IEnumerable<string> 行()
            {
                // The comma after the name restricts the match to that exact row name. Each KCAL
                // row is cut to 4 + 7 cells, dropping 18 and up; the male 参照体重 row, for example,
                // ends at 59.7 for the 15 group.
                return KCAL.ク行.Where(HSrow => HSrow.StartsWith("参照体重,") || HSrow.StartsWith("体重増加量,"))
                    .Select(HSrow => String.Join(",", HSrow.Split(',').Take(4 + 7))).Concat(ク行);
            }

            public static string DEFAULT()
            {
                // α separates range ends and β marks blank cells; no extra columns are added.
                return 表("α", "β", "", 行());
            }

            /// <summary>
            /// 真の項目の値(真がひとつでなければerr)
            /// </summary>
            public static double 諸情報(textbag bag, string sex, int age, bool minTRUEmaxFALSE, bool is参照体重kg, bool is体重増加量kg, bool is体たんぱく質percent, bool is蓄積効率percent, bool is良質な動物性たんぱく質における維持必要量_gkg, bool is日常食混合たんぱく質の利用効率percent, double err)
            {
                var HSflags = new[] { is参照体重kg, is体重増加量kg, is体たんぱく質percent, is蓄積効率percent, is良質な動物性たんぱく質における維持必要量_gkg, is日常食混合たんぱく質の利用効率percent };
                // Exactly one flag must be true, and none or several return err. For example, only
                // is蓄積効率percent set gives index 3, the name 蓄積効率, and 40 for either sex at ages 1
                // to 17.
                if (HSflags.Count(HSflag => HSflag) != 1)
                    return err;
                return 性別年齢(bag, ク名前[Array.IndexOf(HSflags, true)], sex, age, minTRUEmaxFALSE, err, 全行);
            }
        }

        /// <summary>
        /// 脂質と炭水化物(エネルギー比の目標量はPERCENTENERGYの表から)
        /// </summary>
        public static class FATandCARBOHYDRATES
        {
            /// <summary>
            /// Female rows fill the pregnancy and lactation columns and are marked 変更. 食物繊維 targets
            /// have only a lower end (e.g. 21~), and its age-1 cell is blank.
            /// </summary>
            internal static readonly string[] ク行 =
            {
                "n-6系脂肪酸,g,男性,目安量,4,6,8,8,10,11,13,11,10,10,9,8",
                "n-6系脂肪酸,g,女性,目安量,4,6,7,7,8,9,9,8,8,8,8,7,9,9,9,10,変更",
                "n-3系脂肪酸,g,男性,目安量,0.7,1.1,1.5,1.5,1.6,1.9,2.1,2.0,2.0,2.2,2.2,2.1",
                "n-3系脂肪酸,g,女性,目安量,0.8,1.0,1.3,1.3,1.6,1.6,1.6,1.6,1.6,1.9,2.0,1.8,1.6,1.6,1.6,1.8,変更",
                "食物繊維,g,男性,目標量,,8~,10~,11~,13~,17~,19~,21~,21~,21~,20~,20~",
                "食物繊維,g,女性,目標量,,8~,10~,11~,13~,17~,18~,18~,18~,18~,17~,17~,18~,18~,18~,18~,変更",
            };

            public static string DEFAULT()
            {
                // Reuses PERCENTENERGY's %energy rows except たんぱく質. Their trailing kcal/g cell
                // falls outside the 21 columns and is dropped by 表.
                return 表("γ", "δ", "", PERCENTENERGY.ク行.Where(HSrow => HSrow.StartsWith("たんぱく質,") == false).Concat(ク行));
            }

            public static eiyo[] eiyolist(textbag bag)
            {
                return 栄養素(bag, 全行);
            }

            public static double sexANDageANDeiyokindTOminmax(textbag bag, string sex, int age, eiyo eiyoname, bool minTRUEmaxFALSE, double err)
            {
                return 性別年齢(bag, eiyoname.name, sex, age, minTRUEmaxFALSE, err, 全行);
            }

            public static double additionANDeiyokindTOminmax(textbag bag, eiyo eiyoname, string addition, bool minTRUEmaxFALSE, bool addTRUEchangeFALSE, double err)
            {
                // For the addition column, only rows whose marker equals the chosen 付加 or 変更 are
                // read.
                return 付加(bag, eiyoname.name, addition, minTRUEmaxFALSE, err, 付加か変更(bag, addTRUEchangeFALSE));
            }
        }

        /// <summary>
        /// エネルギー(基礎代謝基準値, 参照体重, 成長の組織増加分, 身体活動レベル)
        /// </summary>
        public static class KCAL
        {
            /// <summary>
            /// Placed in the unit column of the activity-level rows, so those rows can be found by
            /// unit while their names are the level names.
            /// </summary>
            internal const string ク身体活動レベル = "身体活動レベル";

            /// <summary>
            /// The 体重増加量 and energy-density rows stop at the 15 group. The activity rows leave 性別
            /// and 指標 blank. 低い starts at the 6 group and ends at 75, 高い starts at 6 and ends at
            /// 65, and ふつう spans 1 to 75.
            /// </summary>
            internal static readonly string[] ク行 =
            {
                "基礎代謝基準値,kcal/kg体重/日,男性,,61.0,54.8,44.3,40.8,37.4,31.0,27.0,23.7,22.5,21.8,21.6,21.5",
                "基礎代謝基準値,kcal/kg体重/日,女性,,59.7,52.2,41.9,38.3,34.8,29.6,25.3,22.1,21.9,20.7,20.7,20.7",
                "参照体重,kg,男性,,11.5,16.5,22.2,28.0,35.6,49.0,59.7,64.5,68.1,68.0,65.0,59.6",
                "参照体重,kg,女性,,11.0,16.1,21.9,27.4,36.3,47.5,51.9,50.3,53.0,53.8,52.1,48.8",
                "体重増加量,kg/年,男性,,2.1,2.1,2.6,3.4,4.6,4.5,2.0",
                "体重増加量,kg/年,女性,,2.2,2.2,2.5,3.6,6.5,3.0,0.6",
                "組織増加分のエネルギー密度,kcal/g,男性,,3.5,1.5,2.1,2.5,3.0,1.5,1.9",
                "組織増加分のエネルギー密度,kcal/g,女性,,2.4,2.0,2.8,3.2,2.6,3.0,4.7",
                "低い," + ク身体活動レベル + ",,,,,1.35,1.40,1.45,1.50,1.55,1.50,1.50,1.50,1.45,1.40",
                "ふつう," + ク身体活動レベル + ",,,1.35,1.45,1.55,1.60,1.65,1.70,1.75,1.75,1.75,1.75,1.70,1.65",
                "高い," + ク身体活動レベル + ",,,,,1.75,1.80,1.85,1.90,1.95,2.00,2.00,2.00,1.95",
            };

            public static string DEFAULT()
            {
                return 表("γ", "δ", "", ク行);
            }

            /// <summary>
            /// 妊婦と授乳婦のエネルギー付加量
            /// </summary>
            public static string DEFAULT_ENERGYADDITION()
            {
                // 全年齢("") leaves all 12 age cells blank, so 50, 250, 450 and 350 land in the 妊娠初期,
                // 妊娠中期, 妊娠後期 and 授乳 columns, and the row is marked 付加.
                return 表("γ", "δ", "", new[] { "エネルギー,kcal/日,女性,," + 全年齢("") + ",50,250,450,350,付加" });
            }

            public static double 基礎代謝基準値または参照体重_BasalMetabolicReferenceValueOrReferenceWeight(textbag bag, string sex, int age, bool 基礎代謝量BasalMetabolicRateTRUE_参照体重ReferenceWeightFALSE, bool minTRUEmaxFALSE, double err)
            {
                // The flag chooses between two row names. For example, reference weight for a
                // woman of 40 reads the 30 column, 53.0; it is the only value, so min and max
                // agree.
                return 性別年齢(bag, 基礎代謝量BasalMetabolicRateTRUE_参照体重ReferenceWeightFALSE ? "基礎代謝基準値" : "参照体重", sex, age, minTRUEmaxFALSE, err, 全行);
            }

            public static double 体重増加量またはエネルギー密度_WeightGainOrEnergyDensity(textbag bag, string sex, int age, bool 体重増加量WeightGainTRUE_エネルギー密度EnergyDensityFALSE, bool minTRUEmaxFALSE, double err)
            {
                // Both rows end at the 15 group, so for any age of 18 or more the column is blank
                // and err is returned.
                return 性別年齢(bag, 体重増加量WeightGainTRUE_エネルギー密度EnergyDensityFALSE ? "体重増加量" : "組織増加分のエネルギー密度", sex, age, minTRUEmaxFALSE, err, 全行);
            }

            public static double 妊婦および授乳婦のエネルギー付加量_AmountOfEnergyAddedToPregnantAndNursingWomen(textbag bag, string addition, bool minTRUEmaxFALSE, double err)
            {
                // There is no sex or row filter; the female-only row is read by its addition
                // column, so 妊娠中期 gives 250 for both min and max.
                return 付加(bag, "エネルギー", addition, minTRUEmaxFALSE, err, 全行);
            }

            public static string[] 身体活動レベル一覧_ListOfPhysicalActivityLevels(textbag bag)
            {
                // Keeps rows whose unit is ク身体活動レベル and returns their names, which are 低い, ふつう and
                // 高い with the default rows.
                return 栄養素(bag, HSkey => 値(bag, HSkey, "単位") == ク身体活動レベル).Select(HSlevel => HSlevel.name).ToArray();
            }

            public static double 身体活動レベルから数値(textbag bag, string sex, int age, string levelstring, bool minTRUEmaxFALSE, double err)
            {
                // The unit filter confines the name lookup to activity rows. Each such row has a
                // single blank 指標, so its one value is both min and max; ふつう at age 30, for
                // example, gives 1.75.
                return 性別年齢(bag, levelstring, sex, age, minTRUEmaxFALSE, err, HSkey => 値(bag, HSkey, "単位") == ク身体活動レベル);
            }
        }

        /// <summary>
        /// ビタミン(1日あたり, およびエネルギーやたんぱく質あたりの基準)
        /// </summary>
        public static class VITAMIN
        {
            /// <summary>
            /// Relative rows end with 基準 and 基準量 after five blank cells. Examples are ビタミンB1 at
            /// 0.54 mg per 1000 kcal of エネルギー and ビタミンB6 at 0.023 mg per 1 g of たんぱく質.
            /// </summary>
            internal static readonly string[] ク行 =
            {
                "ビタミンA,μgRAE,男性,推奨量,400,450,400,500,600,800,900,850,900,900,850,800",
                "ビタミンA,μgRAE,女性,推奨量,350,500,400,500,600,700,650,650,700,700,700,650,0,0,80,450,付加",
                "ビタミンA,μgRAE,男性,耐容上限量,600,700,950,1200,1500,2100,2500,2700,2700,2700,2700,2700",
                "ビタミンA,μgRAE,女性,耐容上限量,600,850,1200,1500,1900,2500,2800,2700,2700,2700,2700,2700",
                "ビタミンD,μg,男性,目安量,3.0,3.5,4.5,5.0,6.5,8.0,9.0,8.5,8.5,8.5,8.5,8.5",
                "ビタミンD,μg,女性,目安量,3.5,4.0,5.0,6.0,8.0,9.5,8.5,8.5,8.5,8.5,8.5,8.5,8.5,8.5,8.5,8.5,変更",
                "ビタミンD,μg,,耐容上限量,20,30,30,40,60,80,90,100,100,100,100,100",
                "ビタミンE,mg,男性,目安量,3.0,4.0,5.0,5.0,5.5,6.5,7.0,6.0,6.0,7.0,7.0,6.5",
                "ビタミンE,mg,女性,目安量,3.0,4.0,5.0,5.0,5.5,6.0,5.5,5.0,5.5,6.0,6.5,6.5,6.5,6.5,6.5,7.0,変更",
                "ビタミンE,mg,男性,耐容上限量,150,200,300,350,450,650,750,850,900,850,850,750",
                "ビタミンE,mg,女性,耐容上限量,150,200,300,350,450,600,650,650,700,700,650,650",
                "ビタミンK,μg,男性,目安量,50,60,80,90,110,140,160,150,150,150,150,150",
                "ビタミンK,μg,女性,目安量,60,70,90,110,140,170,150,150,150,150,150,150,150,150,150,150,変更",
                "ビタミンB1,mg,男性,推奨量,0.5,0.7,0.8,1.0,1.2,1.4,1.5,1.4,1.4,1.3,1.3,1.2",
                "ビタミンB1,mg,女性,推奨量,0.5,0.7,0.8,0.9,1.1,1.3,1.2,1.1,1.1,1.1,1.1,0.9,0.2,0.2,0.2,0.2,付加",
                "ビタミンB1,mg/1000kcal,,推奨量," + 全年齢("0.54") + ",,,,,,エネルギー,1000",
                "ビタミンB2,mg,男性,推奨量,0.6,0.8,0.9,1.1,1.4,1.6,1.7,1.6,1.6,1.5,1.5,1.3",
                "ビタミンB2,mg,女性,推奨量,0.5,0.8,0.9,1.0,1.3,1.4,1.4,1.2,1.2,1.2,1.2,1.0,0.3,0.3,0.3,0.6,付加",
                "ビタミンB2,mg/1000kcal,,推奨量," + 全年齢("0.60") + ",,,,,,エネルギー,1000",
                "ナイアシン,mgNE,男性,推奨量,6,8,9,11,13,15,17,15,15,14,14,13",
                "ナイアシン,mgNE,女性,推奨量,5,7,8,10,10,14,13,11,12,11,11,10,0,0,0,3,付加",
                "ナイアシン,mgNE/1000kcal,,推奨量," + 全年齢("5.8") + ",,,,,,エネルギー,1000",
                "ビタミンB6,mg,男性,推奨量,0.5,0.6,0.8,0.9,1.1,1.4,1.5,1.4,1.4,1.4,1.4,1.4",
                "ビタミンB6,mg,女性,推奨量,0.5,0.6,0.7,0.9,1.1,1.3,1.3,1.1,1.1,1.1,1.1,1.1,0.2,0.2,0.2,0.3,付加",
                "ビタミンB6,mg,男性,耐容上限量,10,15,20,25,30,40,50,55,60,55,50,50",
                "ビタミンB6,mg,女性,耐容上限量,10,15,20,25,30,40,45,45,45,45,40,40",
                "ビタミンB6,mg/gたんぱく質,,推奨量," + 全年齢("0.023") + ",,,,,,たんぱく質,1",
                "ビタミンB12,μg,,推奨量,0.9,1.1,1.3,1.6,1.9,2.4,2.4,2.4,2.4,2.4,2.4,2.4,0.4,0.4,0.4,0.8,付加",
                "葉酸,μg,,推奨量,90,110,140,160,190,240,240,240,240,240,240,240,0,240,240,100,付加",
                "葉酸,μg,,耐容上限量,200,300,400,500,700,900,900,900,1000,1000,900,900",
                "パントテン酸,mg,男性,目安量,3,4,5,6,6,7,7,5,5,6,6,6",
                "パントテン酸,mg,女性,目安量,4,4,5,5,6,6,6,5,5,5,5,5,5,5,5,6,変更",
                "ビオチン,μg,,目安量,20,20,30,30,40,50,50,50,50,50,50,50,50,50,50,50,変更",
                "ビタミンC,mg,,推奨量,40,50,60,70,85,100,100,100,100,100,100,100,10,10,10,45,付加",
            };

            public static string DEFAULT()
            {
                // The extra header adds the 基準 and 基準量 columns, so each row keeps 23 cells.
                return 表("ω", "Ψ", ",基準,基準量", ク行);
            }

            internal static Func<string, bool> 相対(textbag bag, bool isRelative)
            {
                // A row counts as relative when its 基準 cell is non-blank. The filter keeps the
                // rows whose status equals isRelative.
                return HSkey => (値(bag, HSkey, "基準").Length != 0) == isRelative;
            }

            /// <summary>
            /// ビタミンの一覧(isRelative: エネルギーやたんぱく質あたりの基準のあるもの)
            /// </summary>
            public static eiyo[] list(textbag bag, bool isRelative)
            {
                return 栄養素(bag, 相対(bag, isRelative));
            }

            public static double sexANDageANDeiyokindTOminmax(textbag bag, eiyo eiyokind, string sex, int age, bool minTRUEmaxFALSE, double err)
            {
                // Relative rows are excluded, so only the absolute rows supply the 指標 slots.
                return 性別年齢(bag, eiyokind.name, sex, age, minTRUEmaxFALSE, err, 相対(bag, false));
            }

            /// <summary>
            /// 基準あたりの値×基準の栄養素の量(最小はeiyoTOmin, 最大はeiyoTOmaxから/基準が無ければerr)
            /// </summary>
            public static double sexANDageANDeiyokindTOminmax_relative(textbag bag, eiyo eiyokind, string sex, int age, bool minTRUEmaxFALSE, Dictionary<eiyo, double> eiyoTOmin, Dictionary<eiyo, double> eiyoTOmax, double err)
            {
                // The first relative row with this name supplies the 基準 and 基準量 cells.
                var HSkey = bag.keys().FirstOrDefault(HSrow => 値(bag, HSrow, "名前") == eiyokind.name && 相対(bag, true)(HSrow));
                // NaN marks a missing per-base value, so it can be checked together with the other
                // misses below.
                var HSvalue = 性別年齢(bag, eiyokind.name, sex, age, minTRUEmaxFALSE, double.NaN, 相対(bag, true));
                // Min scales by the base nutrient's min and max by its max.
                var HSbase = minTRUEmaxFALSE ? eiyoTOmin : eiyoTOmax;
                if (HSkey == null || double.IsNaN(HSvalue) || HSbase == null)
                    return err;

                // The base nutrient key is built from the 基準 name with an empty unit, so the
                // caller's dictionaries must hold a key equal to that eiyo.
                var HSbaseeiyo = new eiyo(値(bag, HSkey, "基準"), "");
                double HSamount;
                if (HSbase.TryGetValue(HSbaseeiyo, out HSamount) == false)
                    return err;
                // Scales the per-base value by the base amount: ビタミンB1 min with 2000 kcal of
                // energy gives 0.54 × 2000 / 1000 = 1.08. An unparsable 基準量 makes the result NaN
                // rather than err.
                return HSvalue * HSamount / 数(値(bag, HSkey, "基準量"), double.NaN);
            }

            public static double eiyoANDadditionTOminmax_additionORchange(textbag bag, eiyo eiyokind, string HSaddition, bool minTRUEmaxFALSE, bool additionTRUEchangeFALSE, double err)
            {
                return 付加(bag, eiyokind.name, HSaddition, minTRUEmaxFALSE, err, 付加か変更(bag, additionTRUEchangeFALSE));
            }
        }

        /// <summary>
        /// 微量ミネラル(鉄の女性は月経なし/ありで分ける)
        /// </summary>
        public static class MINERALS_SMALL
        {
            /// <summary>
            /// 鉄 女性 推奨量 has three rows. The first covers ages 1 to 8 plus the pregnancy and
            /// lactation additions. The other two cover 10 and up and carry 月経なし or 月経あり in the
            /// extra column; the 月経あり row leaves 65 and 75 blank.
            /// </summary>
            internal static readonly string[] ク行 =
            {
                "鉄,mg,男性,推奨量,4.5,5.5,5.5,7.0,8.5,10.0,10.0,7.5,7.5,7.5,7.5,7.0",
                "鉄,mg,女性,推奨量,4.5,5.5,5.5,7.5,,,,,,,,,2.5,9.5,9.5,2.5,付加",
                "鉄,mg,女性,推奨量,,,,,8.5,8.5,7.0,6.5,6.5,6.5,6.0,6.0,,,,,,月経なし",
                "鉄,mg,女性,推奨量,,,,,12.0,12.0,10.5,10.5,10.5,11.0,,,,,,,,月経あり",
                "鉄,mg,男性,耐容上限量,25,25,30,35,35,40,50,50,50,50,50,50",
                "鉄,mg,女性,耐容上限量,20,25,30,35,35,40,40,40,40,40,40,40",
                "亜鉛,mg,男性,推奨量,3,4,5,6,7,10,12,11,11,11,11,10",
                "亜鉛,mg,女性,推奨量,3,3,4,5,6,8,8,8,8,8,8,8,2,2,2,4,付加",
                "亜鉛,mg,男性,耐容上限量,,,,,,,,40,45,45,40,40",
                "亜鉛,mg,女性,耐容上限量,,,,,,,,35,35,35,35,30",
                "銅,mg,男性,推奨量,0.3,0.4,0.4,0.5,0.6,0.8,0.9,0.9,0.9,0.9,0.9,0.8",
                "銅,mg,女性,推奨量,0.3,0.3,0.4,0.5,0.6,0.8,0.7,0.7,0.7,0.7,0.7,0.7,0.1,0.1,0.1,0.6,付加",
                "銅,mg,,耐容上限量,,,,,,,,7,7,7,7,7",
                "マンガン,mg,男性,目安量,1.5,1.5,2.0,2.5,3.0,4.0,4.5,4.0,4.0,4.0,4.0,4.0",
                "マンガン,mg,女性,目安量,1.5,1.5,2.0,2.5,3.0,4.0,3.5,3.5,3.5,3.5,3.5,3.5,3.5,3.5,3.5,3.5,変更",
                "マンガン,mg,,耐容上限量,,,,,,,,11,11,11,11,11",
                "ヨウ素,μg,,推奨量,50,60,75,90,110,140,140,130,130,130,130,130,110,110,110,140,付加",
                "ヨウ素,μg,,耐容上限量,300,400,550,700,900,2000,3000,3000,3000,3000,3000,3000,2000,2000,2000,,変更",
                "セレン,μg,男性,推奨量,10,15,15,20,25,30,35,30,30,30,30,30",
                "セレン,μg,女性,推奨量,10,10,15,20,25,30,25,25,25,25,25,25,5,5,5,20,付加",
                "セレン,μg,男性,耐容上限量,100,100,150,200,250,350,400,450,450,450,450,400",
                "セレン,μg,女性,耐容上限量,100,100,150,200,250,300,350,350,350,350,350,350",
                "クロム,μg,,目安量,,,,,,,,10,10,10,10,10,10,10,10,10,変更",
                "クロム,μg,,耐容上限量,,,,,,,,500,500,500,500,500",
                "モリブデン,μg,男性,推奨量,,,,,,,,30,30,30,30,25",
                "モリブデン,μg,女性,推奨量,,,,,,,,25,25,25,25,25,0,0,0,3,付加",
                "モリブデン,μg,男性,耐容上限量,,,,,,,,600,600,600,600,600",
                "モリブデン,μg,女性,耐容上限量,,,,,,,,500,500,500,500,500",
            };

            public static string DEFAULT()
            {
                // The extra header adds the 月経 column as the 22nd cell of each row.
                return 表("α", "β", ",月経", ク行);
            }

            internal static Func<string, bool> 月経(textbag bag, bool isFeLess)
            {
                // Rows with no 月経 cell always pass, and marked rows pass only when they match the
                // requested state. For a woman of 30, the first row's blank 30 cell leaves 推奨量 to
                // the chosen row: 6.5 without menstruation and 10.5 with it. Max is 40 from 耐容上限量
                // in either case.
                return HSkey => 値(bag, HSkey, "月経").Length == 0 || 値(bag, HSkey, "月経") == (isFeLess ? "月経なし" : "月経あり");
            }

            public static eiyo[] list(textbag bag)
            {
                return 栄養素(bag, 全行);
            }

            public static double sexANDageANDeiyokindTOminmax(textbag bag, eiyo eiyoobj, string sex, int age, bool isFeLess, bool minTRUEmaxFALSE, double err)
            {
                return 性別年齢(bag, eiyoobj.name, sex, age, minTRUEmaxFALSE, err, 月経(bag, isFeLess));
            }

            public static double eiyoANDadditionTOminmax(textbag bag, eiyo eiyoobj, string additionkind, bool isFeLess, bool minTRUEmaxFALSE, double err)
            {
                // The addition row has no 月経 cell, so it passes for either state; 妊娠中期, for
                // example, gives 9.5.
                return 付加(bag, eiyoobj.name, additionkind, minTRUEmaxFALSE, err, 月経(bag, isFeLess));
            }
        }

        /// <summary>
        /// 多量ミネラル(ナトリウムは食塩相当量)
        /// </summary>
        public static class MINERALS_LARGE
        {
            /// <summary>
            /// カリウム has both 目安量 and 目標量, and min prefers 目安量, so a man of 30 gets 2500. The ranges
            /// in ナトリウム and カリウム 目標量 each give only one end.
            /// </summary>
            internal static readonly string[] ク行 =
            {
                "ナトリウム,g(食塩相当量),男性,目標量,~3.0,~3.5,~4.5,~5.0,~6.0,~7.0,~7.5,~7.5,~7.5,~7.5,~7.5,~7.5",
                "ナトリウム,g(食塩相当量),女性,目標量,~3.0,~3.5,~4.5,~5.0,~6.0,~6.5,~6.5,~6.5,~6.5,~6.5,~6.5,~6.5,~6.5,~6.5,~6.5,~6.5,変更",
                "カリウム,mg,男性,目安量,900,1000,1300,1500,1800,2300,2700,2500,2500,2500,2500,2500",
                "カリウム,mg,女性,目安量,900,1000,1200,1500,1800,1900,2000,2000,2000,2000,2000,2000,2000,2000,2000,2200,変更",
                "カリウム,mg,男性,目標量,,1400~,1800~,2000~,2200~,2400~,3000~,3000~,3000~,3000~,3000~,3000~",
                "カリウム,mg,女性,目標量,,1400~,1800~,2000~,2000~,2400~,2600~,2600~,2600~,2600~,2600~,2600~,2600~,2600~,2600~,2600~,変更",
                "カルシウム,mg,男性,推奨量,450,600,600,650,700,1000,800,800,750,750,750,700",
                "カルシウム,mg,女性,推奨量,400,550,550,750,750,800,650,650,650,650,650,600,0,0,0,0,付加",
                "カルシウム,mg,,耐容上限量,,,,,,,,2500,2500,2500,2500,2500",
                "マグネシウム,mg,男性,推奨量,70,100,130,170,210,290,360,340,370,370,350,320",
                "マグネシウム,mg,女性,推奨量,70,100,130,160,220,290,310,270,290,290,280,260,40,40,40,0,付加",
                "リン,mg,男性,目安量,500,700,900,1000,1100,1200,1200,1000,1000,1000,1000,1000",
                "リン,mg,女性,目安量,500,700,800,1000,1000,1000,900,800,800,800,800,800,800,800,800,800,変更",
                "リン,mg,,耐容上限量,,,,,,,,3000,3000,3000,3000,3000",
            };

            public static string DEFAULT()
            {
                return 表("α", "β", "", ク行);
            }

            public static eiyo[] list(textbag bag)
            {
                return 栄養素(bag, 全行);
            }

            public static double sexANDageANDeiyokindTOminmax(textbag bag, string sex, int age, eiyo eiyokind, bool minTRUEmaxFALSE, double err)
            {
                return 性別年齢(bag, eiyokind.name, sex, age, minTRUEmaxFALSE, err, 全行);
            }

            public static double eiyoANDadditionTOminmax(textbag bag, eiyo eiyokind, string additionkind, bool minTRUEmaxFALSE, double err)
            {
                return 付加(bag, eiyokind.name, additionkind, minTRUEmaxFALSE, err, 全行);
            }
        }

        /// <summary>
        /// エネルギー産生栄養素バランス(%エネルギーの目標量, 1gあたりkcal)
        /// </summary>
        public static class PERCENTENERGY
        {
            /// <summary>
            /// The last cell of each row is kcal per gram (4 or 9), read by grammekcal through the
            /// extra kcal/g column. 飽和脂肪酸 has only upper ends and a blank age-1 cell.
            /// </summary>
            internal static readonly string[] ク行 =
            {
                "たんぱく質,%エネルギー,,目標量,13~20,13~20,13~20,13~20,13~20,13~20,13~20,13~20,13~20,14~20,15~20,15~20,13~20,13~20,15~20,15~20,変更,4",
                "脂質,%エネルギー,,目標量," + 全年齢("20~30") + ",20~30,20~30,20~30,20~30,変更,9",
                "飽和脂肪酸,%エネルギー,,目標量,,~10,~10,~10,~10,~10,~8,~7,~7,~7,~7,~7,~7,~7,~7,~7,変更,9",
                "炭水化物,%エネルギー,,目標量," + 全年齢("50~65") + ",50~65,50~65,50~65,50~65,変更,4",
            };

            public static string DEFAULT()
            {
                // The extra header makes kcal/g the 22nd column, so the last cell of each row
                // survives 表.
                return 表("γ", "δ", ",kcal/g", ク行);
            }

            /// <summary>
            /// 性別と年齢の%エネルギーの目標量(目標量の無い栄養素は除く/ひとつも無ければerr)
            /// </summary>
            public static Dictionary<eiyo, double> kcalTOpercent(textbag bag, string sex, int age, bool minTRUEmaxFALSE, Dictionary<eiyo, double> err)
            {
                // Every nutrient of the table is tried; at age 30, for example, 脂質 gives 20 as min
                // and 30 as max. A nutrient with no bound on the requested side is left out.
                return 栄養素ごと(bag, sex, age, minTRUEmaxFALSE, err);
            }

            /// <summary>
            /// 1gあたりkcal
            /// </summary>
            public static double grammekcal(textbag bag, eiyo eiyoname, bool minTRUEmaxFALSE, double err)
            {
                // Reads the kcal/g column for either sex. The single value there is both min and
                // max, so 脂質 gives 9.
                return 最小最大(指標(bag, eiyoname.name, null, "kcal/g", 全行), minTRUEmaxFALSE, err);
            }
        }
    }
}
