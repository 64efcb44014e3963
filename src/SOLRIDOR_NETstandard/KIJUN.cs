/*
 * Exposes the 2020 dietary reference values from KIJUN2020 through methods that read a textbag.
 * Each nested class pairs a DEFAULT text built from KIJUN2020 rows with lookup methods that take
 * the bag, an attribute or sex, an age and a min/max flag, and then delegate to a KIJUN2020
 * helper. Pregnancy and lactation additions are resolved through a dictionary built by
 * ZOKUSEI.zokuseiANDaddition, and the private 加算属性を持つ check gates the addition values in FIVE_EIYO
 * and KCAL. Estimation_energy only does arithmetic, so callers look up the metabolism, activity,
 * accumulation and addition values first. Missing data comes back as the caller's err value or as
 * NaN.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SOLRIDOR_NETstandard
{
    /// <summary>
    /// 食事摂取基準の計算(2020年版の値をKIJUN2020の表から, 加算区切りはイコール, 空欄区切りはマイナス)
    /// </summary>
    public static class KIJUN
    {
        /// <summary>
        /// Shared formatter for DEFAULT texts, called with an empty third argument; PERCENT_ENERGY
        /// and FIVE_EIYO call KIJUN2020.表 directly so they can pass their own column names there.
        /// </summary>
        private static string 表(IEnumerable<string> rows)
        {
            return KIJUN2020.表("=", "-", "", rows);
        }

        /// <summary>
        /// 属性が加算属性を持つか
        /// </summary>
        private static bool 加算属性を持つ(Dictionary<string, List<string>> zokuseiTOaddition, string zokusei, string addition)
        {
            // Returns false for a null dictionary, a null or unknown attribute, or an addition not
            // listed for that attribute. The null checks must come first because ContainsKey
            // throws on a null key.
            return zokuseiTOaddition != null && zokusei != null && zokuseiTOaddition.ContainsKey(zokusei) && zokuseiTOaddition[zokusei].Contains(addition);
        }

        /// <summary>
        /// 属性(ISO 5218)と加算属性(妊娠・授乳)
        /// </summary>
        public static class ZOKUSEI
        {
            /// <summary>
            /// true: 属性ごとの加算属性/false: 加算属性ごとの属性(加算属性の桁は最初の文字が区切りの配列)
            /// </summary>
            public static Dictionary<string, List<string>> zokuseiANDaddition(textbag bag, bool zokuseiTOaddition)
            {
                var HSret = new Dictionary<string, List<string>>();
                foreach (var HSkey in bag.keys())
                {
                    var HSzokusei = KIJUN2020.値(bag, HSkey, "属性");
                    var HSarray = KIJUN2020.値(bag, HSkey, "加算属性（配列変換）");
                    // The first character of the cell is its own separator: "|妊娠初期|授乳" splits into
                    // 妊娠初期 and 授乳, and an empty cell gives no additions.
                    var HSadditions = HSarray.Length == 0 ? new string[0] : HSarray.Substring(1).Split(HSarray[0]);
                    if (zokuseiTOaddition)
                    {
                        // In attribute-keyed mode, a repeated attribute replaces the earlier row's
                        // list instead of merging with it.
                        HSret[HSzokusei] = HSadditions.ToList();
                        continue;
                    }
                    // In inverted mode, each addition collects every attribute that lists it, in
                    // row order, so one addition can map to several attributes.
                    foreach (var HSaddition in HSadditions)
                    {
                        if (HSret.ContainsKey(HSaddition) == false)
                        {
                            HSret.Add(HSaddition, new List<string>());
                        }
                        HSret[HSaddition].Add(HSzokusei);
                    }
                }
                return HSret;
            }
        }

        /// <summary>
        /// 栄養素の一覧(名前, 単位, 分類)
        /// </summary>
        public static class EIYO
        {
            private static IEnumerable<string> 分類(string group, IEnumerable<string> rows)
            {
                // Rows with more than 21 cells are skipped, and only the first two cells are kept.
                // Rows that share the same name and unit, such as separate rows for each sex,
                // collapse into one "name,unit,group" line.
                return rows.Select(HSrow => HSrow.Split(',')).Where(HScells => HScells.Length <= 21)
                    .Select(HScells => HScells[0] + "," + HScells[1]).Distinct().Select(HSrow => HSrow + "," + group);
            }

            /// <summary>
            /// The three-nutrient rows are first cut down to their name plus a fixed unit of g.
            /// Numbering runs from 1 across all three groups in order, so the first PERCENTENERGY
            /// name X becomes "1,X,g,三大栄養素" under the header ",名前,単位,分類".
            /// </summary>
            public static readonly string DEFAULT = ",名前,単位,分類\r\n" + String.Join("\r\n",
                分類("三大栄養素", KIJUN2020.PERCENTENERGY.ク行.Select(HSrow => HSrow.Split(',')[0] + ",g"))
                .Concat(分類("ビタミン", KIJUN2020.VITAMIN.ク行))
                .Concat(分類("ミネラル", KIJUN2020.MINERALS_LARGE.ク行.Concat(KIJUN2020.MINERALS_SMALL.ク行)))
                .Select((HSrow, i) => (i + 1).ToString() + "," + HSrow));

            private static List<eiyo> list(textbag bag, string group)
            {
                // A null group turns the filter off, which is how alleiyolist returns every
                // nutrient; any other group must equal the 分類 cell exactly.
                return KIJUN2020.栄養素(bag, HSkey => group == null || KIJUN2020.値(bag, HSkey, "分類") == group).ToList();
            }

            public static List<eiyo> three_eiyolist(textbag bag)
            {
                return list(bag, "三大栄養素");
            }

            public static List<eiyo> vitaminlist(textbag bag)
            {
                return list(bag, "ビタミン");
            }

            public static List<eiyo> minerallist(textbag bag)
            {
                return list(bag, "ミネラル");
            }

            public static List<eiyo> alleiyolist(textbag bag)
            {
                return list(bag, null);
            }
        }

        /// <summary>
        /// 三大栄養素
        /// </summary>
        public static class THREE_EIYO
        {
            /// <summary>
            /// たんぱく質(小児の参照値はKIJUN2020.PROTEINの表)
            /// </summary>
            public static class PROTEIN
            {
                public static readonly string DEFAULT = 表(KIJUN2020.PROTEIN.行());

                /// <summary>
                /// 良質な動物性たんぱく質における維持必要量(g/kg体重/日)
                /// </summary>
                public static double GoodProteinKeep(textbag bag, string zokusei, int age, bool minTRUEmaxFALSE, double err)
                {
                    // Six flags follow minTRUEmaxFALSE, and each wrapper in this class sets
                    // exactly one of them to select its value, each wrapper a different one
                    // (second through sixth); none of them sets the first flag.
                    return KIJUN2020.PROTEIN.諸情報(bag, zokusei, age, minTRUEmaxFALSE, false, false, false, false, true, false, err);
                }

                /// <summary>
                /// 蓄積効率(%)
                /// </summary>
                public static double ProteinAccmulationEfficiency(textbag bag, string zokusei, int age, bool minTRUEmaxFALSE, double err)
                {
                    return KIJUN2020.PROTEIN.諸情報(bag, zokusei, age, minTRUEmaxFALSE, false, false, false, true, false, false, err);
                }

                /// <summary>
                /// 日常食混合たんぱく質の利用効率(%)
                /// </summary>
                public static double KeepEfficencyPercent(textbag bag, string zokusei, int age, bool minTRUEmaxFALSE, double err)
                {
                    return KIJUN2020.PROTEIN.諸情報(bag, zokusei, age, minTRUEmaxFALSE, false, false, false, false, false, true, err);
                }

                /// <summary>
                /// 体たんぱく質(%)
                /// </summary>
                public static double BodyProteinPercent(textbag bag, int age, string zokusei, bool minTRUEmaxFALSE, double err)
                {
                    // This method and defaultWeightPlus take age before zokusei, unlike the other
                    // three wrappers, but the call passes zokusei first as usual.
                    return KIJUN2020.PROTEIN.諸情報(bag, zokusei, age, minTRUEmaxFALSE, false, false, true, false, false, false, err);
                }

                /// <summary>
                /// 体重増加量(kg/年)
                /// </summary>
                public static double defaultWeightPlus(textbag bag, int age, string zokusei, bool minTRUEmaxFALSE, double err)
                {
                    return KIJUN2020.PROTEIN.諸情報(bag, zokusei, age, minTRUEmaxFALSE, false, true, false, false, false, false, err);
                }
            }

            /// <summary>
            /// グラムの基準(たんぱく質の推奨量, n-6系・n-3系脂肪酸と食物繊維はKIJUN2020.FATandCARBOHYDRATESの表)
            /// </summary>
            public static class GRAMME_THREE_EIYO
            {
                /// <summary>
                /// Protein recommended amounts are fixed here per sex, each with twelve values
                /// after the sex and kind cells; the fat and carbohydrate rows are appended after
                /// them.
                /// </summary>
                public static readonly string DEFAULT = 表(new[]
                {
                    "たんぱく質,g,男性,推奨量,20,25,30,40,45,60,65,65,65,65,60,60",
                    "たんぱく質,g,女性,推奨量,20,25,30,40,50,55,55,50,50,50,50,50",
                }.Concat(KIJUN2020.FATandCARBOHYDRATES.ク行));

                /// <summary>
                /// 性別と年齢の1日あたりのグラム(値の無い栄養素は除く/ひとつも無ければerr)
                /// </summary>
                public static Dictionary<eiyo, double> gramme_energy(textbag bag, string zokusei, int age, bool minTRUEmaxFALSE, Dictionary<eiyo, double> err)
                {
                    return KIJUN2020.栄養素ごと(bag, zokusei, age, minTRUEmaxFALSE, err);
                }
            }

            /// <summary>
            /// 妊娠・授乳のたんぱく質(妊娠は体たんぱく質蓄積量と蓄積効率, 授乳は母乳のたんぱく質 12.6g/L×0.78L/日と変換効率)
            /// </summary>
            public static class PROTEIN_ADDITION
            {
                /// <summary>
                /// The last value in each row matches lactation in the class summary: 9.828 is 12.6
                /// × 0.78, with an efficiency of 70. The other stages use 0, 1.94 and 8.16 with an
                /// efficiency of 43.
                /// </summary>
                public static readonly string DEFALUT = 表(new[]
                {
                    "たんぱく質蓄積量,g/日,女性,," + KIJUN2020.全年齢("") + ",0,1.94,8.16,9.828,付加",
                    "蓄積効率,%,女性,," + KIJUN2020.全年齢("") + ",43,43,43,70,付加",
                });

                /// <summary>
                /// たんぱく質蓄積量(妊娠)または母乳のたんぱく質(授乳) g/日
                /// </summary>
                public static double protein_accumulation(textbag bag, string addition, double err)
                {
                    // The min/max position is fixed at true here, so callers get one value per
                    // addition no matter which bound they want.
                    return KIJUN2020.付加(bag, "たんぱく質蓄積量", addition, true, err, KIJUN2020.全行);
                }

                /// <summary>
                /// 蓄積効率または変換効率(%)
                /// </summary>
                public static double ProteinAccmulationEfficiency(textbag bag, string addition, double err)
                {
                    return KIJUN2020.付加(bag, "蓄積効率", addition, true, err, KIJUN2020.全行);
                }
            }

            /// <summary>
            /// エネルギー比の目標量(KIJUN2020.PERCENTENERGYの表)
            /// </summary>
            public static class PERCENT_ENERGY
            {
                public static readonly string DEFAULT = KIJUN2020.表("=", "-", ",kcal/g", KIJUN2020.PERCENTENERGY.ク行);

                /// <summary>
                /// three_eiyoの栄養素の%エネルギー(ひとつも無ければerr)
                /// </summary>
                public static Dictionary<eiyo, double> percent_energy(textbag bag, List<eiyo> three_eiyo, string zokusei, int age, bool minTRUEmaxFALSE, Dictionary<eiyo, double> err)
                {
                    // Every nutrient is fetched with an empty-dictionary fallback so that the
                    // filter below always runs; the caller's err is substituted only afterwards,
                    // e.g. when none of the requested nutrients is in the table.
                    var HSall = KIJUN2020.PERCENTENERGY.kcalTOpercent(bag, zokusei, age, minTRUEmaxFALSE, new Dictionary<eiyo, double>());
                    // eiyo equality uses only the name, so an entry in three_eiyo whose unit
                    // differs from the table's still matches.
                    var HSret = HSall.Where(HSpair => three_eiyo.Contains(HSpair.Key)).ToDictionary(HSpair => HSpair.Key, HSpair => HSpair.Value);
                    return HSret.Count == 0 ? err : HSret;
                }
            }

            /// <summary>
            /// 1単位あたりkcal
            /// </summary>
            public static class SPECIFIED_TANI_ENERGY
            {
                public static Dictionary<eiyo, double> specified_tani_energy(textbag bag)
                {
                    // Rows become eiyo keys, and because eiyo compares by name, two rows with the
                    // same 栄養素名 make ToDictionary throw. A kcal cell that cannot be parsed gives
                    // NaN.
                    return bag.keys().ToDictionary(HSkey => new eiyo(KIJUN2020.値(bag, HSkey, "栄養素名"), KIJUN2020.値(bag, HSkey, "単位")),
                        HSkey => KIJUN2020.数(KIJUN2020.値(bag, HSkey, "１単位あたりkcal"), double.NaN));
                }
            }
        }

        /// <summary>
        /// ビタミンとミネラル(KIJUN2020のVITAMIN, MINERALS_LARGE, MINERALS_SMALLの表)
        /// </summary>
        public static class FIVE_EIYO
        {
            public static string DEFAULT()
            {
                var HSsmall = KIJUN2020.MINERALS_SMALL.ク行.Select(HSrow =>
                {
                    //月経の桁を基準, 基準量の後ろへ
                    var HScells = HSrow.Split(',').Concat(Enumerable.Repeat("", 22)).Take(22).ToList();
                    // Each row is padded or cut to exactly 22 cells first, so inserting two blanks
                    // at index 21 always leaves 24 cells, with the former cell at index 21 moved
                    // to the end; this lines up the small-mineral rows with the extra column names
                    // below.
                    HScells.InsertRange(21, new[] { "", "" });
                    return String.Join(",", HScells);
                });
                return KIJUN2020.表("=", "-", ",基準,基準量,月経", KIJUN2020.VITAMIN.ク行.Concat(KIJUN2020.MINERALS_LARGE.ク行).Concat(HSsmall));
            }

            /// <summary>
            /// 1日あたり
            /// </summary>
            public static double absolutely_item(textbag bag, eiyo HSeiyo, string sex, int age, bool isFeLess, bool minTRUEmaxFALSE, double err)
            {
                // Both row filters are built once per call, and the lambda below accepts a row
                // only when both pass; isFeLess is handed to the menstruation filter.
                var HS相対 = KIJUN2020.VITAMIN.相対(bag, false);
                var HS月経 = KIJUN2020.MINERALS_SMALL.月経(bag, isFeLess);
                return KIJUN2020.性別年齢(bag, HSeiyo.name, sex, age, minTRUEmaxFALSE, err, HSkey => HS相対(HSkey) && HS月経(HSkey));
            }

            /// <summary>
            /// エネルギーあたりはkcalmin(最小)かkcalmax(最大)の1000kcalあたり, ほかは基準の栄養素のanothereiyoの量あたり
            /// </summary>
            public static double relative_item(textbag bag, eiyo HSeiyo, double kcalmin, double kcalmax, Dictionary<eiyo, double> anothereiyo, string sex, int age, bool isFeLess, bool minTRUEmaxFALSE, double err)
            {
                var HSenergy = new eiyo("エネルギー", "kcal");
                // The energy entry goes into copies of anothereiyo, so the caller's dictionary is
                // never changed; a null anothereiyo becomes an empty set.
                var HSmin = new Dictionary<eiyo, double>(anothereiyo ?? new Dictionary<eiyo, double>());
                // HSmax is copied from HSmin before energy is set, so the two share every other
                // nutrient and differ only in energy, e.g. 1800 kcal in HSmin and 2400 kcal in
                // HSmax.
                var HSmax = new Dictionary<eiyo, double>(HSmin);
                HSmin[HSenergy] = kcalmin;
                HSmax[HSenergy] = kcalmax;
                return KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax_relative(bag, HSeiyo, sex, age, minTRUEmaxFALSE, HSmin, HSmax, err);
            }

            /// <summary>
            /// 妊娠・授乳の値(sexTOaddition[sex]にadditionが無ければerr)
            /// </summary>
            public static double absolutelyAddition_item(textbag bag, eiyo HSeiyo, Dictionary<string, List<string>> sexTOaddition, string sex, string addition, bool minTRUEmaxFALSE, double err)
            {
                // Returns err without any lookup when the sex does not list this addition, e.g. 男性
                // with 授乳 when only 女性 lists it.
                if (加算属性を持つ(sexTOaddition, sex, addition) == false)
                    return err;
                return KIJUN2020.付加(bag, HSeiyo.name, addition, minTRUEmaxFALSE, err, KIJUN2020.VITAMIN.相対(bag, false));
            }
        }

        /// <summary>
        /// エネルギー
        /// </summary>
        public static class KCAL
        {
            /// <summary>
            /// Keeps the KCAL rows whose first cell equals one of the given names.
            /// </summary>
            private static IEnumerable<string> 行(params string[] names)
            {
                return KIJUN2020.KCAL.ク行.Where(HSrow => names.Contains(HSrow.Split(',')[0]));
            }

            /// <summary>
            /// 推定エネルギー必要量 = 基礎代謝量 × 身体活動レベル + エネルギー蓄積量 (+ 属性が加算属性を持つならエネルギー付加量)
            /// </summary>
            public static double Estimation_energy(string zokusei, int age, string addition, Dictionary<string, List<string>> zokuseiTOaddition, double bms, double Accumulation_level, double Accumulation_energy, double Addition_energy)
            {
                // Example: 1500 × 1.75 + 15 = 2640 kcal; the addition is added on top only when
                // the attribute lists it.
                var HSret = bms * Accumulation_level + Accumulation_energy;
                if (加算属性を持つ(zokuseiTOaddition, zokusei, addition))
                {
                    HSret = HSret + Addition_energy;
                }
                return HSret;
            }

            /// <summary>
            /// 参照体重
            /// </summary>
            public static class ZOKUSEI_TO_WEIGHT_default
            {
                public static readonly string DEFALULT = 表(行("参照体重"));

                public static double ZOKUSEItoWEIGHTdefault(textbag bag, string zokusei, int age, double err)
                {
                    // The fourth argument selects the value: false gives the reference weight
                    // here, and true gives the basal metabolic reference value in
                    // ZOKUSEI_TO_BMSdefault.
                    return KIJUN2020.KCAL.基礎代謝基準値または参照体重_BasalMetabolicReferenceValueOrReferenceWeight(bag, zokusei, age, false, true, err);
                }
            }

            /// <summary>
            /// 基礎代謝基準値
            /// </summary>
            public static class ZOKUSEI_TO_BMSdefault
            {
                public static readonly string DEFALULT = 表(行("基礎代謝基準値"));

                public static double ZOKUSEItoBMSdefault(textbag bag, string zokusei, int age, double err)
                {
                    return KIJUN2020.KCAL.基礎代謝基準値または参照体重_BasalMetabolicReferenceValueOrReferenceWeight(bag, zokusei, age, true, true, err);
                }
            }

            /// <summary>
            /// 身体活動レベル(番号は低い方から1, 2, 3)
            /// </summary>
            public static class ACCUMULATION_LEVEL
            {
                /// <summary>
                /// Rows are selected by their second cell, unlike the other KCAL DEFAULTs, which
                /// select by the first cell.
                /// </summary>
                public static readonly string DEFAULT = 表(KIJUN2020.KCAL.ク行.Where(HSrow => HSrow.Split(',')[1] == KIJUN2020.KCAL.ク身体活動レベル));

                public static List<int> integer_list(textbag bag)
                {
                    // Level numbers run from 1 to the number of levels, e.g. three levels give [1,
                    // 2, 3].
                    return Enumerable.Range(1, KIJUN2020.KCAL.身体活動レベル一覧_ListOfPhysicalActivityLevels(bag).Length).ToList();
                }

                /// <summary>
                /// 年齢と番号の身体活動レベル(無ければNaN)
                /// </summary>
                public static double Accumulation_level(textbag bag, int age, int level)
                {
                    var HSlevels = KIJUN2020.KCAL.身体活動レベル一覧_ListOfPhysicalActivityLevels(bag);
                    // Numbers outside that range return NaN before indexing, so level 0 or level 4
                    // with three levels cannot throw.
                    if (level < 1 || HSlevels.Length < level)
                        return double.NaN;
                    //身体活動レベルは男女共通
                    return KIJUN2020.KCAL.身体活動レベルから数値(bag, "男性", age, HSlevels[level - 1], true, double.NaN);
                }
            }

            /// <summary>
            /// エネルギー蓄積量(体重増加量 × 組織増加分のエネルギー密度)
            /// </summary>
            public static class ACCUMULATION_ENERGY
            {
                public static readonly string DEFAULT = 表(行("体重増加量", "組織増加分のエネルギー密度"));

                /// <summary>
                /// エネルギー蓄積量 kcal/日(成長の終わった年齢は0)
                /// </summary>
                public static double AccumulationEnergy(textbag bag, string zokusei, int age)
                {
                    var HSgain = KIJUN2020.KCAL.体重増加量またはエネルギー密度_WeightGainOrEnergyDensity(bag, zokusei, age, true, true, double.NaN);
                    var HSdensity = KIJUN2020.KCAL.体重増加量またはエネルギー密度_WeightGainOrEnergyDensity(bag, zokusei, age, false, true, double.NaN);
                    // If either part is missing, as for an age with no growth row, the result is 0
                    // instead of NaN, which keeps the sum in Estimation_energy a number.
                    if (double.IsNaN(HSgain) || double.IsNaN(HSdensity))
                        return 0;
                    return HSgain * HSdensity * 1000 / 365;
                }
            }

            /// <summary>
            /// 妊娠・授乳のエネルギー付加量
            /// </summary>
            public static class ADDITION_ENERGY
            {
                /// <summary>
                /// 加算属性の行のデフォルト値(属性がその加算属性を持たなければerr)
                /// </summary>
                public static double ADDITION_energy(textbag bag, Dictionary<string, List<string>> zokuseiTOaddition, string zokusei, string addition, double err)
                {
                    if (加算属性を持つ(zokuseiTOaddition, zokusei, addition) == false)
                        return err;
                    // The first row whose 加算属性 cell equals addition is used. If there is no such
                    // row, or its デフォルト値 cannot be parsed, the method returns err.
                    var HSkey = bag.keys().FirstOrDefault(HSrow => KIJUN2020.値(bag, HSrow, "加算属性") == addition);
                    return HSkey == null ? err : KIJUN2020.数(KIJUN2020.値(bag, HSkey, "デフォルト値"), err);
                }
            }
        }
    }
}
