/*
 * Checks the WPF_KIJUN2020 table lookups for protein, fat and carbohydrate, energy, vitamins,
 * minerals and energy ratios, all against one temporary data folder that every fact shares. Each
 * call takes that folder first. Numeric lookups also take a trailing -1, which comes back when the
 * sex, age, nutrient, addition or flag combination has no entry; dictionary lookups take null
 * there instead. Nutrients are fetched by name from the lists the same class returns, so list
 * contents and value lookups are checked together. Some facts also confirm that a lookup leaves
 * its table as a CSV under KIJUN2020.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using IXRETRA;
using SOLRIDOR_NETstandard;
using Xunit;

namespace IXRETRA.Tests
{
    /// <summary>
    /// WPF_KIJUN2020 はマスタをプロセスごとに持つので, ひとつのデータフォルダで確かめる
    /// </summary>
    public class KIJUN2020Tests
    {
        /// <summary>
        /// Set once when the class is first used. The GUID in the name gives each run its own empty
        /// folder, so no files from an earlier run are read.
        /// </summary>
        private static readonly string central = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "KIJUN2020Tests_" + Guid.NewGuid())).FullName;

        /// <summary>
        /// Single throws if the name is missing or appears twice, so each use also checks that the
        /// list holds that nutrient exactly once.
        /// </summary>
        private static eiyo 栄養素(IEnumerable<eiyo> list, string name)
        {
            return list.Single(HSeiyo => HSeiyo.name == name);
        }

        [Fact]
        public void たんぱく質の小児の参照値()
        {
            Assert.Equal(13.9, WPF_KIJUN2020.PROTEIN.諸情報(central, "男性", 10, true, false, false, true, false, false, false, -1));
            Assert.Equal(35.6, WPF_KIJUN2020.PROTEIN.諸情報(central, "男性", 11, false, true, false, false, false, false, false, -1));
            Assert.Equal(85, WPF_KIJUN2020.PROTEIN.諸情報(central, "女性", 17, true, false, false, false, false, false, true, -1));
            // Same arguments as the 13.9 case, except that the second flag is also set; with both
            // of the first two flags on, the lookup returns the error value instead of either
            // number.
            Assert.Equal(-1, WPF_KIJUN2020.PROTEIN.諸情報(central, "男性", 10, true, true, false, true, false, false, false, -1));
            // Age 18 with the fifth flag set has no entry, so -1 comes back.
            Assert.Equal(-1, WPF_KIJUN2020.PROTEIN.諸情報(central, "男性", 18, true, false, false, false, true, false, false, -1));
            // The lookups leave their table on disk under this name.
            Assert.True(File.Exists(Path.Combine(central, "KIJUN2020", "PROTEIN_KIDS.csv")));
        }

        [Fact]
        public void 脂質と炭水化物()
        {
            var HSlist = WPF_KIJUN2020.FATandCARBOHYDRATES.eiyolist(central);
            // The sequence is compared in order, so the list order is part of the contract.
            Assert.Equal(new[] { "脂質", "飽和脂肪酸", "炭水化物", "n-6系脂肪酸", "n-3系脂肪酸", "食物繊維" }, HSlist.Select(HSeiyo => HSeiyo.name));
            // The boolean picks which end of the range is read: for women aged 40, true gives 20
            // and false gives 30.
            Assert.Equal(20, WPF_KIJUN2020.FATandCARBOHYDRATES.sexANDageANDeiyokindTOminmax(central, "女性", 40, 栄養素(HSlist, "脂質"), true, -1));
            Assert.Equal(30, WPF_KIJUN2020.FATandCARBOHYDRATES.sexANDageANDeiyokindTOminmax(central, "女性", 40, 栄養素(HSlist, "脂質"), false, -1));
            Assert.Equal(10, WPF_KIJUN2020.FATandCARBOHYDRATES.sexANDageANDeiyokindTOminmax(central, "男性", 30, 栄養素(HSlist, "n-6系脂肪酸"), false, -1));
            // No dietary-fiber value exists on this side for a 2-year-old boy, so the error value
            // returns.
            Assert.Equal(-1, WPF_KIJUN2020.FATandCARBOHYDRATES.sexANDageANDeiyokindTOminmax(central, "男性", 2, 栄養素(HSlist, "食物繊維"), true, -1));
            Assert.Equal(1.8, WPF_KIJUN2020.FATandCARBOHYDRATES.additionANDeiyokindTOminmax(central, 栄養素(HSlist, "n-3系脂肪酸"), "授乳", true, false, -1));
            // The flags (true, false) give 1.8 for "授乳", while (true, true) hit an empty cell.
            Assert.Equal(-1, WPF_KIJUN2020.FATandCARBOHYDRATES.additionANDeiyokindTOminmax(central, 栄養素(HSlist, "n-3系脂肪酸"), "授乳", true, true, -1));
        }

        [Fact]
        public void エネルギーの参照値と身体活動レベル()
        {
            // The first flag chooses which of the two quantities in the method name is read; the
            // rows used here give 22.5 and 27.4.
            Assert.Equal(22.5, WPF_KIJUN2020.KCAL.基礎代謝基準値または参照体重_BasalMetabolicReferenceValueOrReferenceWeight(central, "男性", 30, true, true, -1));
            Assert.Equal(27.4, WPF_KIJUN2020.KCAL.基礎代謝基準値または参照体重_BasalMetabolicReferenceValueOrReferenceWeight(central, "女性", 8, false, true, -1));
            Assert.Equal(3.2, WPF_KIJUN2020.KCAL.体重増加量またはエネルギー密度_WeightGainOrEnergyDensity(central, "女性", 9, false, true, -1));
            // No entry for a 30-year-old man, so -1.
            Assert.Equal(-1, WPF_KIJUN2020.KCAL.体重増加量またはエネルギー密度_WeightGainOrEnergyDensity(central, "男性", 30, true, true, -1));
            Assert.Equal(450, WPF_KIJUN2020.KCAL.妊婦および授乳婦のエネルギー付加量_AmountOfEnergyAddedToPregnantAndNursingWomen(central, "妊娠後期", true, -1));
            // "30" is not an addition name, so no row matches.
            Assert.Equal(-1, WPF_KIJUN2020.KCAL.妊婦および授乳婦のエネルギー付加量_AmountOfEnergyAddedToPregnantAndNursingWomen(central, "30", true, -1));

            Assert.Equal(new[] { "低い", "ふつう", "高い" }, WPF_KIJUN2020.KCAL.身体活動レベル一覧_ListOfPhysicalActivityLevels(central));
            Assert.Equal(1.75, WPF_KIJUN2020.KCAL.身体活動レベルから数値(central, "女性", 49, "ふつう", true, -1));
            // The table has no "高い" value for age 80.
            Assert.Equal(-1, WPF_KIJUN2020.KCAL.身体活動レベルから数値(central, "男性", 80, "高い", true, -1));
            // "参照体重" is not one of the three level labels, so it is rejected with the error value.
            Assert.Equal(-1, WPF_KIJUN2020.KCAL.身体活動レベルから数値(central, "男性", 30, "参照体重", true, -1));
            // Shows that the addition table was written out as a CSV.
            Assert.True(File.Exists(Path.Combine(central, "KIJUN2020", "KCAL_Energy addition.csv")));
        }

        [Fact]
        public void ビタミンの1日あたりと相対と付加()
        {
            // With false, the list holds all 13 vitamins; with true, it narrows to the four
            // checked next.
            var HSlist = WPF_KIJUN2020.VITAMIN.list(central, false);
            Assert.Equal(13, HSlist.Length);
            Assert.Equal(new[] { "ビタミンB1", "ビタミンB2", "ナイアシン", "ビタミンB6" }, WPF_KIJUN2020.VITAMIN.list(central, true).Select(HSeiyo => HSeiyo.name));
            var HSa = 栄養素(HSlist, "ビタミンA");
            // For vitamin A, true reads 900 and false reads 2700, for men aged 30.
            Assert.Equal(900, WPF_KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax(central, HSa, "男性", 30, true, -1));
            Assert.Equal(2700, WPF_KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax(central, HSa, "男性", 30, false, -1));
            Assert.Equal(100, WPF_KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax(central, 栄養素(HSlist, "ビタミンC"), "女性", 30, false, -1));

            // The min and max dictionaries hold only an energy entry: 2000 kcal and 2500 kcal.
            var HSenergy = new eiyo("エネルギー", "kcal");
            var HSmin = new Dictionary<eiyo, double> { { HSenergy, 2000 } };
            var HSmax = new Dictionary<eiyo, double> { { HSenergy, 2500 } };
            var HSb1 = 栄養素(HSlist, "ビタミンB1");
            // B1 scales with energy. The true call uses the 2000 kcal minimum and the false call
            // the 2500 kcal maximum, and both work out to 0.54 per 1000 kcal (1.08 = 0.54 × 2.0,
            // 1.35 = 0.54 × 2.5). The 6-digit tolerance absorbs floating-point error in the
            // product.
            Assert.Equal(1.08, WPF_KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax_relative(central, HSb1, "男性", 30, true, HSmin, HSmax, -1), 6);
            Assert.Equal(1.35, WPF_KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax_relative(central, HSb1, "男性", 30, false, HSmin, HSmax, -1), 6);
            // B6 is in the relative list, but these dictionaries carry only energy, so there is
            // nothing to scale by and -1 comes back.
            Assert.Equal(-1, WPF_KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax_relative(central, 栄養素(HSlist, "ビタミンB6"), "男性", 30, true, HSmin, HSmax, -1));
            // Vitamin A is not one of the four relative vitamins, so the relative lookup fails.
            Assert.Equal(-1, WPF_KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax_relative(central, HSa, "男性", 30, true, HSmin, HSmax, -1));

            // For nursing, the flags (true, true) give 450, while (true, false) find no value.
            Assert.Equal(450, WPF_KIJUN2020.VITAMIN.eiyoANDadditionTOminmax_additionORchange(central, HSa, "授乳", true, true, -1));
            Assert.Equal(-1, WPF_KIJUN2020.VITAMIN.eiyoANDadditionTOminmax_additionORchange(central, HSa, "授乳", true, false, -1));
            Assert.Equal(8.5, WPF_KIJUN2020.VITAMIN.eiyoANDadditionTOminmax_additionORchange(central, 栄養素(HSlist, "ビタミンD"), "妊娠初期", false, false, -1));
        }

        [Fact]
        public void 微量ミネラルの鉄は月経で分ける()
        {
            // The iron rows for women aged 30 are split three ways. Flipping the first flag moves
            // between 6.5 and 10.5, and clearing the second flag on the 10.5 row gives 40.
            var HSfe = 栄養素(WPF_KIJUN2020.MINERALS_SMALL.list(central), "鉄");
            Assert.Equal(6.5, WPF_KIJUN2020.MINERALS_SMALL.sexANDageANDeiyokindTOminmax(central, HSfe, "女性", 30, true, true, -1));
            Assert.Equal(10.5, WPF_KIJUN2020.MINERALS_SMALL.sexANDageANDeiyokindTOminmax(central, HSfe, "女性", 30, false, true, -1));
            Assert.Equal(40, WPF_KIJUN2020.MINERALS_SMALL.sexANDageANDeiyokindTOminmax(central, HSfe, "女性", 30, false, false, -1));
            // Children have their own iron row: 7.5 for an 8-year-old girl with the same flags as
            // the 10.5 case.
            Assert.Equal(7.5, WPF_KIJUN2020.MINERALS_SMALL.sexANDageANDeiyokindTOminmax(central, HSfe, "女性", 8, false, true, -1));
            Assert.Equal(9.5, WPF_KIJUN2020.MINERALS_SMALL.eiyoANDadditionTOminmax(central, HSfe, "妊娠中期", true, true, -1));
            // The file name is checked exactly as spelled.
            Assert.True(File.Exists(Path.Combine(central, "KIJUN2020", "MINERAKLS_SMALL.csv")));
        }

        [Fact]
        public void 多量ミネラル()
        {
            var HSlist = WPF_KIJUN2020.MINERALS_LARGE.list(central);
            Assert.Equal(5, HSlist.Length);
            Assert.Equal(1000, WPF_KIJUN2020.MINERALS_LARGE.sexANDageANDeiyokindTOminmax(central, "男性", 12, 栄養素(HSlist, "カルシウム"), true, -1));
            Assert.Equal(6.5, WPF_KIJUN2020.MINERALS_LARGE.sexANDageANDeiyokindTOminmax(central, "女性", 30, 栄養素(HSlist, "ナトリウム"), false, -1));
            // Sodium for women aged 30 has a value only on the false side, so true returns -1.
            Assert.Equal(-1, WPF_KIJUN2020.MINERALS_LARGE.sexANDageANDeiyokindTOminmax(central, "女性", 30, 栄養素(HSlist, "ナトリウム"), true, -1));
            // Potassium is the opposite case: the false side is empty for men aged 30.
            Assert.Equal(-1, WPF_KIJUN2020.MINERALS_LARGE.sexANDageANDeiyokindTOminmax(central, "男性", 30, 栄養素(HSlist, "カリウム"), false, -1));
            Assert.Equal(40, WPF_KIJUN2020.MINERALS_LARGE.eiyoANDadditionTOminmax(central, 栄養素(HSlist, "マグネシウム"), "妊娠初期", true, -1));
        }

        [Fact]
        public void エネルギー比の目標量とエネルギー換算係数()
        {
            // The null is the value returned on a miss. The keys come back as protein, fat and
            // carbohydrate, in that order.
            var HSmin = WPF_KIJUN2020.PERCENTENERGY.kcalTOpercent(central, "男性", 2, true, null);
            Assert.Equal(new[] { "たんぱく質", "脂質", "炭水化物" }, HSmin.Keys.Select(HSeiyo => HSeiyo.name));
            Assert.Equal(new[] { 13.0, 20, 50 }, HSmin.Values);
            // The false side for women aged 70 holds a fourth entry, so four values return instead
            // of three.
            Assert.Equal(new[] { 20.0, 30, 7, 65 }, WPF_KIJUN2020.PERCENTENERGY.kcalTOpercent(central, "女性", 70, false, null).Values);
            Assert.Equal(15, WPF_KIJUN2020.PERCENTENERGY.kcalTOpercent(central, "女性", 70, true, null).Values.First());
            // Age 0 and an unknown sex both find no row and return the null passed in.
            Assert.Null(WPF_KIJUN2020.PERCENTENERGY.kcalTOpercent(central, "男性", 0, true, null));
            Assert.Null(WPF_KIJUN2020.PERCENTENERGY.kcalTOpercent(central, "不明", 30, true, null));
            // A freshly built eiyo is accepted here, and fat converts at 9 kcal per gram.
            Assert.Equal(9, WPF_KIJUN2020.PERCENTENERGY.grammekcal(central, new eiyo("脂質", "g"), true, -1));
            // Dietary fiber has no energy factor, so -1.
            Assert.Equal(-1, WPF_KIJUN2020.PERCENTENERGY.grammekcal(central, new eiyo("食物繊維", "g"), true, -1));
        }
    }
}
