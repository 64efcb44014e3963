/*
 * Command-line example that takes a data folder, a sex, an age and a physical activity level,
 * prints the estimated energy requirement, and then prints a minimum-to-maximum line for each
 * vitamin, major mineral and trace mineral listed in that folder. The energy is three table
 * lookups multiplied together, plus a growth term when one exists. Each nutrient line comes from
 * two lookups of the same table that differ only in the min/max flag. Every lookup is given NaN as
 * its error value, and a NaN result prints as a dash.
 */
using System;
using IXRETRA;
using SOLRIDOR_NETstandard;

namespace KIJUN2020Example
{
    /// <summary>
    /// 例: データフォルダ, 性別, 年齢, 身体活動レベルから, 推定エネルギー必要量とビタミン・ミネラルの最小と最大を表示する
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // Exactly four arguments are required; with any other count the program prints the
            // usage line and exits with code 1 before reading anything.
            if (args.Length != 4)
            {
                Console.WriteLine("使い方: KIJUN2020Example.exe データフォルダ 性別 年齢 身体活動レベル");
                return 1;
            }
            // The Japanese labels are written as UTF-8, and passing false keeps byte-order-mark
            // bytes out of the output.
            Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            var central = args[0];
            var sex = args[1];
            // An age that is not an integer becomes -1, and that value is passed unchanged to
            // every lookup below.
            var age = GENERIC.INTEGER.strTOint(args[2], -1);
            var level = args[3];

            //推定エネルギー必要量 = 基礎代謝基準値 × 参照体重 × 身体活動レベル (+ 成長期は 体重増加量 × エネルギー密度 × 1000 ÷ 365)
            var HSkcal = WPF_KIJUN2020.KCAL.基礎代謝基準値または参照体重_BasalMetabolicReferenceValueOrReferenceWeight(central, sex, age, true, true, double.NaN)
                * WPF_KIJUN2020.KCAL.基礎代謝基準値または参照体重_BasalMetabolicReferenceValueOrReferenceWeight(central, sex, age, false, true, double.NaN)
                * WPF_KIJUN2020.KCAL.身体活動レベルから数値(central, sex, age, level, true, double.NaN);
            // The true and false calls return the two values that KCAL.ACCUMULATION_ENERGY uses as
            // weight gain and energy density; dividing by 365 spreads a yearly figure over days,
            // e.g. 3.0 × 2.5 × 1000 / 365 ≈ 20.5.
            var HSgrowth = WPF_KIJUN2020.KCAL.体重増加量またはエネルギー密度_WeightGainOrEnergyDensity(central, sex, age, true, true, double.NaN)
                * WPF_KIJUN2020.KCAL.体重増加量またはエネルギー密度_WeightGainOrEnergyDensity(central, sex, age, false, true, double.NaN) * 1000 / 365;
            // NaN means there is no growth value for this age, so the base value is kept; adding
            // NaN would make the whole total NaN.
            if (double.IsNaN(HSgrowth) == false)
            {
                HSkcal = HSkcal + HSgrowth;
            }
            Console.WriteLine(sex + " " + age + "歳 身体活動レベル " + level);
            // Only the energy is rounded; the nutrient bounds print at full precision.
            Console.WriteLine("推定エネルギー必要量: " + 表示(Math.Round(HSkcal)) + " kcal/日");

            Console.WriteLine("栄養素: 最小 〜 最大");
            foreach (var HSeiyo in WPF_KIJUN2020.VITAMIN.list(central, false))
            {
                行(HSeiyo, WPF_KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax(central, HSeiyo, sex, age, true, double.NaN),
                    WPF_KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax(central, HSeiyo, sex, age, false, double.NaN));
            }
            foreach (var HSeiyo in WPF_KIJUN2020.MINERALS_LARGE.list(central))
            {
                行(HSeiyo, WPF_KIJUN2020.MINERALS_LARGE.sexANDageANDeiyokindTOminmax(central, sex, age, HSeiyo, true, double.NaN),
                    WPF_KIJUN2020.MINERALS_LARGE.sexANDageANDeiyokindTOminmax(central, sex, age, HSeiyo, false, double.NaN));
            }
            foreach (var HSeiyo in WPF_KIJUN2020.MINERALS_SMALL.list(central))
            {
                //鉄は月経ありの値
                行(HSeiyo, WPF_KIJUN2020.MINERALS_SMALL.sexANDageANDeiyokindTOminmax(central, HSeiyo, sex, age, false, true, double.NaN),
                    WPF_KIJUN2020.MINERALS_SMALL.sexANDageANDeiyokindTOminmax(central, HSeiyo, sex, age, false, false, double.NaN));
            }
            return 0;
        }

        /// <summary>
        /// Prints one nutrient as its name, its unit in parentheses, and then min 〜 max, with each
        /// bound formatted by 表示.
        /// </summary>
        static void 行(eiyo HSeiyo, double HSmin, double HSmax)
        {
            Console.WriteLine(HSeiyo.name + " (" + HSeiyo.unit + "): " + 表示(HSmin) + " 〜 " + 表示(HSmax));
        }

        static string 表示(double HSvalue)
        {
            // A NaN value prints as "-"; any other value uses ToString with the current culture.
            return double.IsNaN(HSvalue) ? "-" : HSvalue.ToString();
        }
    }
}
