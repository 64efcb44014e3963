/*
 * Checks WPF_KIJUN against one temporary folder: the sex and addition attribute maps, nutrient
 * lists, protein inputs and formulas, gram and energy-ratio targets, vitamin and mineral values,
 * and the pieces of estimated energy. Several facts chain calls. Values read from one lookup are
 * fed into protein_accumulation, protein_requied or Estimation_energy, so the expected numbers are
 * those formulas worked by hand. The map that zokuseiANDaddition returns is what the addition
 * lookups use to refuse a sex with no such addition. Numeric lookups return their trailing -1 on a
 * miss, and dictionary lookups return null.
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
    /// WPF_KIJUN はマスタをプロセスごとに持つので, ひとつのデータフォルダで確かめる
    /// </summary>
    public class KIJUNTests
    {
        private static readonly string central = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "KIJUNTests_" + Guid.NewGuid())).FullName;

        private static eiyo 栄養素(IEnumerable<eiyo> list, string name)
        {
            return list.Single(HSeiyo => HSeiyo.name == name);
        }

        [Fact]
        public void 属性と加算属性を両方向に()
        {
            // With true, the map goes from each sex to its additions; men have none.
            var HSzokusei = WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(central, true);
            Assert.Empty(HSzokusei["男性"]);
            Assert.Equal(new[] { "妊娠初期", "妊娠中期", "妊娠後期", "授乳" }, HSzokusei["女性"]);
            // With false, the map is inverted: each of the four additions points to the sexes that
            // carry it.
            var HSaddition = WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(central, false);
            Assert.Equal(4, HSaddition.Count);
            Assert.Equal(new[] { "女性" }, HSaddition["授乳"]);
        }

        [Fact]
        public void 栄養素の一覧()
        {
            Assert.Equal(new[] { "たんぱく質", "脂質", "飽和脂肪酸", "炭水化物" }, WPF_KIJUN.EIYO.three_eiyolist(central).Select(HSeiyo => HSeiyo.name));
            Assert.Equal(13, WPF_KIJUN.EIYO.vitaminlist(central).Count);
            // A newly constructed eiyo with the same name and unit is found, so Contains matches
            // by value.
            Assert.Contains(new eiyo("鉄", "mg"), WPF_KIJUN.EIYO.minerallist(central));
            Assert.Equal(30, WPF_KIJUN.EIYO.alleiyolist(central).Count);
        }

        [Fact]
        public void たんぱく質の参照値と蓄積量と必要量()
        {
            // These are the values for boys aged 10 that feed the formulas below.
            Assert.Equal(0.66, WPF_KIJUN.THREE_EIYO.PROTEIN.GoodProteinKeep(central, "男性", 10, true, -1));
            Assert.Equal(40, WPF_KIJUN.THREE_EIYO.PROTEIN.ProteinAccmulationEfficiency(central, 10, "男性", true, -1));
            Assert.Equal(75, WPF_KIJUN.THREE_EIYO.PROTEIN.KeepEfficencyPercent(central, 10, "男性", true, -1));
            Assert.Equal(13.9, WPF_KIJUN.THREE_EIYO.PROTEIN.BodyProteinPercent(central, 10, "男性", true, -1));
            Assert.Equal(4.6, WPF_KIJUN.THREE_EIYO.PROTEIN.defaultWeightPlus(central, 10, "男性", true, -1));
            // The default weight gain exists only for children, so age 30 misses.
            Assert.Equal(-1, WPF_KIJUN.THREE_EIYO.PROTEIN.defaultWeightPlus(central, 30, "男性", true, -1));

            //10～11歳男児: 参照体重 35.6kg
            var HSaccumulation = WPF_KIJUN.THREE_EIYO.PROTEIN.protein_accumulation(central, "男性", 10, true, 35.6, 4.6, 13.9, -1);
            // Worked example: 4.6 × 13.9 / 100 = 0.6394, then × 1000 / 365 ≈ 1.752 per day.
            Assert.Equal(4.6 * 13.9 / 100 * 1000 / 365, HSaccumulation, 9);
            // The 40 and 75 percents enter the formula as 0.40 and 0.75. So 0.66 × 35.6 / 0.75 =
            // 31.328, plus 1.752 / 0.40 ≈ 4.379, for a total of about 35.71.
            Assert.Equal(0.66 * 35.6 / 0.75 + HSaccumulation / 0.40,
                WPF_KIJUN.THREE_EIYO.PROTEIN.protein_requied(central, "男性", 10, true, HSaccumulation, 40, 0.66, 75, 35.6, -1), 9);

            Assert.Equal(8.16, WPF_KIJUN.THREE_EIYO.PROTEIN_ADDITION.protein_accumulation(central, "妊娠後期", -1));
            Assert.Equal(70, WPF_KIJUN.THREE_EIYO.PROTEIN_ADDITION.ProteinAccmulationEfficiency(central, "授乳", -1));
            // "男性" is not an addition, so the lookup misses.
            Assert.Equal(-1, WPF_KIJUN.THREE_EIYO.PROTEIN_ADDITION.protein_accumulation(central, "男性", -1));
        }

        [Fact]
        public void グラムとエネルギー比の目標量()
        {
            var HSgram = WPF_KIJUN.THREE_EIYO.GRAMME_THREE_EIYO.gramme_energy(central, "女性", 30, true, null);
            Assert.Equal(new[] { "たんぱく質", "n-6系脂肪酸", "n-3系脂肪酸", "食物繊維" }, HSgram.Keys.Select(HSeiyo => HSeiyo.name));
            // Gram targets for women aged 30, in this key order.
            Assert.Equal(new[] { 50, 8, 1.6, 18 }, HSgram.Values);
            Assert.Null(WPF_KIJUN.THREE_EIYO.GRAMME_THREE_EIYO.gramme_energy(central, "不明", 30, true, null));

            var HSthree = WPF_KIJUN.EIYO.three_eiyolist(central);
            // Only protein and fat are passed in, so only their two ratios come back.
            var HSpercent = WPF_KIJUN.THREE_EIYO.PERCENT_ENERGY.percent_energy(central, HSthree.Take(2).ToList(), "男性", 50, true, null);
            Assert.Equal(new[] { 14.0, 20 }, HSpercent.Values);

            //2000kcal × %エネルギー ÷ 100 ÷ 1gあたりkcal
            var HSintake = WPF_KIJUN.THREE_EIYO.dicdiretary_reference_intakes(central, 2000, "男性", 30, false);
            Assert.Equal(100, HSintake[栄養素(HSthree, "たんぱく質")], 9);
            // With the false flag, fat is 30 % and saturated fat 7 % of 2000 kcal, both at 9 kcal
            // per gram; for fat, 600 / 9 ≈ 66.67.
            Assert.Equal(2000 * 0.30 / 9, HSintake[栄養素(HSthree, "脂質")], 9);
            Assert.Equal(2000 * 0.07 / 9, HSintake[栄養素(HSthree, "飽和脂肪酸")], 9);
            Assert.Equal(325, HSintake[栄養素(HSthree, "炭水化物")], 9);
            // Age 0 gives null for the whole dictionary.
            Assert.Null(WPF_KIJUN.THREE_EIYO.dicdiretary_reference_intakes(central, 2000, "男性", 0, false));
        }

        [Fact]
        public void ビタミンとミネラルの1日あたりと相対と付加()
        {
            var HSvitamin = WPF_KIJUN.EIYO.vitaminlist(central);
            var HSfe = 栄養素(WPF_KIJUN.EIYO.minerallist(central), "鉄");
            Assert.Equal(900, WPF_KIJUN.FIVE_EIYO.absolutely_item(central, 栄養素(HSvitamin, "ビタミンA"), "男性", 30, false, true, -1));
            // The iron values match the ones MINERALS_SMALL returns.
            Assert.Equal(6.5, WPF_KIJUN.FIVE_EIYO.absolutely_item(central, HSfe, "女性", 30, true, true, -1));
            Assert.Equal(10.5, WPF_KIJUN.FIVE_EIYO.absolutely_item(central, HSfe, "女性", 30, false, true, -1));

            var HSb1 = 栄養素(HSvitamin, "ビタミンB1");
            // B1 scales with energy at 0.54 per 1000 kcal. The last flag true uses 1800 kcal
            // (0.972), and false uses 2400 kcal (1.296).
            Assert.Equal(0.54 * 1.8, WPF_KIJUN.FIVE_EIYO.relative_item(central, HSb1, 1800, 2400, null, "男性", 30, false, true, -1), 9);
            Assert.Equal(0.54 * 2.4, WPF_KIJUN.FIVE_EIYO.relative_item(central, HSb1, 1800, 2400, null, "男性", 30, false, false, -1), 9);
            var HSprotein = new Dictionary<eiyo, double> { { new eiyo("たんぱく質", "g"), 60 } };
            // B6 scales with protein grams: 0.023 × 60 = 1.38. With no protein dictionary, the
            // lookup returns -1.
            Assert.Equal(0.023 * 60, WPF_KIJUN.FIVE_EIYO.relative_item(central, 栄養素(HSvitamin, "ビタミンB6"), 1800, 2400, HSprotein, "男性", 30, false, true, -1), 9);
            Assert.Equal(-1, WPF_KIJUN.FIVE_EIYO.relative_item(central, 栄養素(HSvitamin, "ビタミンB6"), 1800, 2400, null, "男性", 30, false, true, -1));

            var HSsexTOaddition = WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(central, true);
            Assert.Equal(450, WPF_KIJUN.FIVE_EIYO.absolutelyAddition_item(central, 栄養素(HSvitamin, "ビタミンA"), HSsexTOaddition, "女性", "授乳", true, -1));
            Assert.Equal(9.5, WPF_KIJUN.FIVE_EIYO.absolutelyAddition_item(central, HSfe, HSsexTOaddition, "女性", "妊娠後期", true, -1));
            // Men have no "授乳" in the map, so the lookup is refused before any value is read.
            Assert.Equal(-1, WPF_KIJUN.FIVE_EIYO.absolutelyAddition_item(central, 栄養素(HSvitamin, "ビタミンA"), HSsexTOaddition, "男性", "授乳", true, -1));
        }

        [Fact]
        public void 推定エネルギー必要量をKCALの表から()
        {
            var HSzokuseiTOaddition = WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(central, true);
            var HSbms = WPF_KIJUN.KCAL.ZOKUSEI_TO_BMSdefault.ZOKUSEItoBMSdefault(central, "女性", 30, -1)
                * WPF_KIJUN.KCAL.ZOKUSEI_TO_WEIGHT_default.ZOKUSEItoWEIGHTdefault(central, "女性", 30, -1);
            // Reference factor times reference weight: 21.9 × 53.0 = 1160.7.
            Assert.Equal(21.9 * 53.0, HSbms, 9);
            Assert.Equal(new[] { 1, 2, 3 }, WPF_KIJUN.KCAL.ACCUMULATION_LEVEL.integer_list(central));
            var HSlevel = WPF_KIJUN.KCAL.ACCUMULATION_LEVEL.Accumulation_level(central, 30, 2);
            Assert.Equal(1.75, HSlevel);
            // A missing level returns NaN here rather than an error value, since this lookup takes
            // none.
            Assert.True(double.IsNaN(WPF_KIJUN.KCAL.ACCUMULATION_LEVEL.Accumulation_level(central, 80, 3)));
            Assert.Equal(0, WPF_KIJUN.KCAL.ACCUMULATION_ENERGY.AccumulationEnergy(central, "女性", 30));
            // No energy term for women aged 30; for boys aged 10 it is 4.6 × 3.0 × 1000 / 365 ≈
            // 37.81.
            Assert.Equal(4.6 * 3.0 * 1000 / 365, WPF_KIJUN.KCAL.ACCUMULATION_ENERGY.AccumulationEnergy(central, "男性", 10), 9);

            var HSaddition = WPF_KIJUN.KCAL.ADDITION_ENERGY.ADDITION_energy(central, HSzokuseiTOaddition, "女性", "妊娠中期", -1);
            Assert.Equal(250, HSaddition);
            Assert.Equal(-1, WPF_KIJUN.KCAL.ADDITION_ENERGY.ADDITION_energy(central, HSzokuseiTOaddition, "男性", "妊娠中期", -1));
            // 1160.7 × 1.75 + 250 = 2281.225.
            Assert.Equal(HSbms * 1.75 + 250, WPF_KIJUN.KCAL.Estimation_energy("女性", 30, "妊娠中期", HSzokuseiTOaddition, HSbms, HSlevel, 0, HSaddition), 9);
            // The same addition is passed in, but it is dropped because the map gives men no
            // additions, leaving 2031.225.
            Assert.Equal(HSbms * 1.75, WPF_KIJUN.KCAL.Estimation_energy("男性", 30, "妊娠中期", HSzokuseiTOaddition, HSbms, HSlevel, 0, HSaddition), 9);
        }
    }
}
