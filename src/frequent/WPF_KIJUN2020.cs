/*
 * Gives the program access to several reference tables kept as CSV files in a KIJUN2020 folder
 * under a root path that the caller supplies. Each nested static class owns one table, except
 * KCAL, which owns two. A private MASTER loader creates the folder if needed and writes the
 * table's DEFAULT() text when the file reads back null or empty. It then parses the text into a
 * SOLRIDOR_NETstandard.textbag and caches it in a static field. Every public method calls MASTER
 * first, then passes the cached textbag and its own arguments, unchanged, to the method of the
 * same name in SOLRIDOR_NETstandard.KIJUN2020.
 */
using System.IO;
using System.Collections.Generic;

namespace IXRETRA
{
	/// <summary>
	/// Holds no state of its own. Each table has its own cache in its nested class, so loading one
	/// table never touches another table's file.
	/// </summary>
	public static class WPF_KIJUN2020
	{
			public static class PROTEIN
			{
				/// <summary>
				/// Null until the first MASTER call, then reused by every method in this class.
				/// Edits made to the CSV while the program runs are not seen until the process
				/// restarts.
				/// </summary>
				private static SOLRIDOR_NETstandard.textbag クobj;
				/// <summary>
				/// @"\".Substring(0, 1) is a single backslash. With central "C:\data", the file is
				/// C:\data\KIJUN2020\PROTEIN_KIDS.csv. Once the cache is set, central is ignored,
				/// so the root passed on the first call decides the file for the rest of the
				/// process.
				/// </summary>
				private static SOLRIDOR_NETstandard.textbag MASTER(string central)
				{
					if (クobj == null)
					{
						string folder = central + @"\".Substring(0, 1) + "KIJUN2020";
						if (Directory.Exists(folder) == false)
						{
							Directory.CreateDirectory(folder);
						}
						string file = folder + @"\".Substring(0, 1) + "PROTEIN_KIDS.csv";
						string text = WPF_GENERIC.STRING.fileTOtext(file, "");
						// A null result and a zero-length result both count as no table. The
						// default is written, then the file is read again, so the parsed text is
						// what actually landed on disk. A non-empty file, edited or not, is never
						// overwritten.
						if (text == null || text.Length == 0)
						{
							WPF_GENERIC.VOID.textTOfile(file, SOLRIDOR_NETstandard.KIJUN2020.PROTEIN.DEFAULT());
							text = WPF_GENERIC.STRING.fileTOtext(file, "");
						}
						クobj = new SOLRIDOR_NETstandard.textbag();
						// Rows are split on CRLF and fields on commas. The α/β pair passed here
						// differs between tables (γ/δ and ω/Ψ appear elsewhere), so a loader
						// copied to another class must keep its own pair.
						クobj.set(text, 0, 1, 0, "\r\n", ",", "α", "β");
					}
					return クobj;
				}
				/// <summary>
				/// Puts the loaded table first, then forwards every flag and err in the same order.
				/// A change to the library signature must be mirrored here.
				/// </summary>
				public static double 諸情報(string central, string sex, int age, bool minTRUEmaxFALSE, bool is参照体重kg, bool is体重増加量kg, bool is体たんぱく質percent, bool is蓄積効率percent, bool is良質な動物性たんぱく質における維持必要量_gkg, bool is日常食混合たんぱく質の利用効率percent, double err)
				{
					return SOLRIDOR_NETstandard.KIJUN2020.PROTEIN.諸情報(MASTER(central), sex, age, minTRUEmaxFALSE, is参照体重kg, is体重増加量kg, is体たんぱく質percent, is蓄積効率percent, is良質な動物性たんぱく質における維持必要量_gkg, is日常食混合たんぱく質の利用効率percent, err);
				}
			}

		public static class FATandCARBOHYDRATES
		{
			/// <summary>
			/// A separate cache from PROTEIN's, so FATandCARBOHYDRATES.csv is loaded independently.
			/// </summary>
			private static SOLRIDOR_NETstandard.textbag クobj;
			/// <summary>
			/// Follows the same load-or-create steps as PROTEIN's MASTER. Only the file name, the
			/// default text and the γ/δ pair passed to set differ.
			/// </summary>
			private static SOLRIDOR_NETstandard.textbag MASTER(string central)
			{
				if (クobj == null)
				{
					string folder = central + @"\".Substring(0, 1) + "KIJUN2020";
					if (Directory.Exists(folder) == false)
					{
						Directory.CreateDirectory(folder);
					}
					string file = folder + @"\".Substring(0, 1) + "FATandCARBOHYDRATES.csv";
					string text = WPF_GENERIC.STRING.fileTOtext(file, "");
					if (text == null || text.Length == 0)
					{
						WPF_GENERIC.VOID.textTOfile(file, SOLRIDOR_NETstandard.KIJUN2020.FATandCARBOHYDRATES.DEFAULT());
						text = WPF_GENERIC.STRING.fileTOtext(file, "");
					}
					クobj = new SOLRIDOR_NETstandard.textbag();
					クobj.set(text, 0, 1, 0, "\r\n", ",", "γ", "δ");
				}
				return クobj;
			}
			/// <summary>
			/// Yields values of the same eiyo type that the two lookups below take as eiyoname, all
			/// read from the one cached table.
			/// </summary>
			public static SOLRIDOR_NETstandard.eiyo[] eiyolist(string central)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.FATandCARBOHYDRATES.eiyolist(MASTER(central));
			}
			/// <summary>
			/// Passes minTRUEmaxFALSE and err through untouched. This wrapper adds nothing but the
			/// loaded table.
			/// </summary>
			public static double sexANDageANDeiyokindTOminmax(string central, string sex, int age, SOLRIDOR_NETstandard.eiyo eiyoname, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.FATandCARBOHYDRATES.sexANDageANDeiyokindTOminmax(MASTER(central), sex, age, eiyoname, minTRUEmaxFALSE, err);
			}
			/// <summary>
			/// The addition string and addTRUEchangeFALSE go straight through. Neither one affects
			/// which file is loaded.
			/// </summary>
			public static double additionANDeiyokindTOminmax(string central, SOLRIDOR_NETstandard.eiyo eiyoname, string addition, bool minTRUEmaxFALSE, bool addTRUEchangeFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.FATandCARBOHYDRATES.additionANDeiyokindTOminmax(MASTER(central), eiyoname, addition, minTRUEmaxFALSE, addTRUEchangeFALSE, err);
			}
		}

		public static class KCAL
		{
			/// <summary>
			/// Filled from KCAL.csv, the table used by every KCAL method that passes false to
			/// MASTER.
			/// </summary>
			private static SOLRIDOR_NETstandard.textbag クobj;
			/// <summary>
			/// Filled from the energy-addition file. It is independent of クobj, so filling one
			/// leaves the other null.
			/// </summary>
			private static SOLRIDOR_NETstandard.textbag クobj_EnergyAddition;
			/// <summary>
			/// isEnergyAddition picks which cache is tested and which file is read, so reading
			/// turns true only when the selected cache is still null. For example, after a call
			/// with false, a first call with true still loads the second file, while a repeat call
			/// with false returns the first cache without touching disk.
			/// </summary>
			private static SOLRIDOR_NETstandard.textbag MASTER(string central, bool isEnergyAddition)
			{
				bool reading = false;
				if (isEnergyAddition && クobj_EnergyAddition == null)
				{
					reading = true;
				}
				else if (isEnergyAddition == false && クobj == null)
				{
					reading = true;
				}
				if (reading)
				{
					string folder = central + @"\".Substring(0, 1) + "KIJUN2020";
					if (Directory.Exists(folder) == false)
					{
						Directory.CreateDirectory(folder);
					}
					string file;
					if (isEnergyAddition == false)
					{
						file = folder + @"\".Substring(0, 1) + "KCAL.csv";
					}
					else
					{
						// The file name contains a space. The path is built by plain
						// concatenation, so no quoting is involved.
						file = folder + @"\".Substring(0, 1) + "KCAL_Energy addition.csv";
					}
					string text = WPF_GENERIC.STRING.fileTOtext(file, "");
					if (text == null || text.Length == 0)
					{
						// The flag also picks which default is written, so each file only ever
						// receives its own table's default text.
						if (isEnergyAddition == false)
						{
							WPF_GENERIC.VOID.textTOfile(file, SOLRIDOR_NETstandard.KIJUN2020.KCAL.DEFAULT());
						}
						else
						{
							WPF_GENERIC.VOID.textTOfile(file, SOLRIDOR_NETstandard.KIJUN2020.KCAL.DEFAULT_ENERGYADDITION());
						}
						text = WPF_GENERIC.STRING.fileTOtext(file, "");
					}
					// The same flag decides which field gets the new textbag, so the cache that is
					// filled always matches the file just read.
					if (isEnergyAddition == false)
					{
						クobj = new SOLRIDOR_NETstandard.textbag();
						クobj.set(text, 0, 1, 0, "\r\n", ",", "γ", "δ");
					}
					else
					{
						クobj_EnergyAddition = new SOLRIDOR_NETstandard.textbag();
						クobj_EnergyAddition.set(text, 0, 1, 0, "\r\n", ",", "γ", "δ");
					}
				}
				// Both caches are set by this point for the selected flag, so the returned field
				// is non-null unless set or the file calls threw.
				if (isEnergyAddition)
				{
					return クobj_EnergyAddition;
				}
				return クobj;
			}
			public static double 基礎代謝基準値または参照体重_BasalMetabolicReferenceValueOrReferenceWeight(string central, string sex, int age, bool 基礎代謝量BasalMetabolicRateTRUE_参照体重ReferenceWeightFALSE, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.KCAL.基礎代謝基準値または参照体重_BasalMetabolicReferenceValueOrReferenceWeight(MASTER(central, false), sex, age, 基礎代謝量BasalMetabolicRateTRUE_参照体重ReferenceWeightFALSE, minTRUEmaxFALSE, err);
			}
			public static double 体重増加量またはエネルギー密度_WeightGainOrEnergyDensity(string central, string sex, int age, bool 体重増加量WeightGainTRUE_エネルギー密度EnergyDensityFALSE, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.KCAL.体重増加量またはエネルギー密度_WeightGainOrEnergyDensity(MASTER(central, false), sex, age, 体重増加量WeightGainTRUE_エネルギー密度EnergyDensityFALSE, minTRUEmaxFALSE, err);
			}
			/// <summary>
			/// central_EnergyAddition serves as the root, just like central elsewhere, so both KCAL
			/// files sit in the same KIJUN2020 folder. Passing true selects the energy-addition
			/// table.
			/// </summary>
			public static double 妊婦および授乳婦のエネルギー付加量_AmountOfEnergyAddedToPregnantAndNursingWomen(string central_EnergyAddition, string addition, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.KCAL.妊婦および授乳婦のエネルギー付加量_AmountOfEnergyAddedToPregnantAndNursingWomen(MASTER(central_EnergyAddition, true), addition, minTRUEmaxFALSE, err);
			}
			/// <summary>
			/// Reads from the main KCAL table, like every other method here that passes false.
			/// </summary>
			public static string[] 身体活動レベル一覧_ListOfPhysicalActivityLevels(string central)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.KCAL.身体活動レベル一覧_ListOfPhysicalActivityLevels(MASTER(central, false));
			}
			public static double 身体活動レベルから数値(string central, string sex, int age, string levelstring, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.KCAL.身体活動レベルから数値(MASTER(central, false), sex, age, levelstring, minTRUEmaxFALSE, err);
			}
		}

		public static class VITAMIN
		{
			/// <summary>
			/// VITAMIN's loader is the only one that passes ω/Ψ to set.
			/// </summary>
			private static SOLRIDOR_NETstandard.textbag クobj;
			private static SOLRIDOR_NETstandard.textbag MASTER(string central)
			{
				if (クobj == null)
				{
					string folder = central + @"\".Substring(0, 1) + "KIJUN2020";
					if (Directory.Exists(folder) == false)
					{
						Directory.CreateDirectory(folder);
					}
					string file = folder + @"\".Substring(0, 1) + "VITAMIN.csv";
					string text = WPF_GENERIC.STRING.fileTOtext(file, "");
					if (text == null || text.Length == 0)
					{
						WPF_GENERIC.VOID.textTOfile(file, SOLRIDOR_NETstandard.KIJUN2020.VITAMIN.DEFAULT());
						text = WPF_GENERIC.STRING.fileTOtext(file, "");
					}
					クobj = new SOLRIDOR_NETstandard.textbag();
					クobj.set(text, 0, 1, 0, "\r\n", ",", "ω", "Ψ");
				}
				return クobj;
			}
			/// <summary>
			/// isRelative is forwarded as given. Whichever entries it selects, they come from the
			/// same cached table.
			/// </summary>
			public static SOLRIDOR_NETstandard.eiyo[] list(string central, bool isRelative)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.VITAMIN.list(MASTER(central), isRelative);
			}
			public static double sexANDageANDeiyokindTOminmax(string central, SOLRIDOR_NETstandard.eiyo eiyokind, string sex, int age, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax(MASTER(central), eiyokind, sex, age, minTRUEmaxFALSE, err);
			}
			/// <summary>
			/// The two dictionaries are handed over as given. This wrapper neither reads nor copies
			/// them.
			/// </summary>
			public static double sexANDageANDeiyokindTOminmax_relative(string central, SOLRIDOR_NETstandard.eiyo eiyokind, string sex, int age, bool minTRUEmaxFALSE, Dictionary<SOLRIDOR_NETstandard.eiyo, double> eiyoTOmin, Dictionary<SOLRIDOR_NETstandard.eiyo, double> eiyoTOmax, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.VITAMIN.sexANDageANDeiyokindTOminmax_relative(MASTER(central), eiyokind, sex, age, minTRUEmaxFALSE, eiyoTOmin, eiyoTOmax, err);
			}
			/// <summary>
			/// HSaddition and additionTRUEchangeFALSE pass through in the same positions the
			/// library method takes them.
			/// </summary>
			public static double eiyoANDadditionTOminmax_additionORchange(string central, SOLRIDOR_NETstandard.eiyo eiyokind, string HSaddition, bool minTRUEmaxFALSE, bool additionTRUEchangeFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.VITAMIN.eiyoANDadditionTOminmax_additionORchange(MASTER(central), eiyokind, HSaddition, minTRUEmaxFALSE, additionTRUEchangeFALSE, err);
			}
		}



		public static class MINERALS_SMALL
		{
			/// <summary>
			/// A separate cache from MINERALS_LARGE's, even though both tables use the α/β pair.
			/// </summary>
			private static SOLRIDOR_NETstandard.textbag クobj;
			private static SOLRIDOR_NETstandard.textbag MASTER(string central)
			{
				if (クobj == null)
				{
					string folder = central + @"\".Substring(0, 1) + "KIJUN2020";
					if (Directory.Exists(folder) == false)
					{
						Directory.CreateDirectory(folder);
					}
					// The same literal file name is used for reading and for writing the default.
					// Changing it makes the loader ignore an existing edited file and write a
					// fresh default under the new name.
					string file = folder + @"\".Substring(0, 1) + "MINERAKLS_SMALL.csv";
					string text = WPF_GENERIC.STRING.fileTOtext(file, "");
					if (text == null || text.Length == 0)
					{
						WPF_GENERIC.VOID.textTOfile(file, SOLRIDOR_NETstandard.KIJUN2020.MINERALS_SMALL.DEFAULT());
						text = WPF_GENERIC.STRING.fileTOtext(file, "");
					}
					クobj = new SOLRIDOR_NETstandard.textbag();
					クobj.set(text, 0, 1, 0, "\r\n", ",", "α", "β");
				}
				return クobj;
			}
			public static SOLRIDOR_NETstandard.eiyo[] list(string central)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.MINERALS_SMALL.list(MASTER(central));
			}
			/// <summary>
			/// isFeLess is forwarded here and in eiyoANDadditionTOminmax, alongside the cached
			/// table.
			/// </summary>
			public static double sexANDageANDeiyokindTOminmax(string central, SOLRIDOR_NETstandard.eiyo eiyoobj, string sex, int age, bool isFeLess, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.MINERALS_SMALL.sexANDageANDeiyokindTOminmax(MASTER(central), eiyoobj, sex, age, isFeLess, minTRUEmaxFALSE, err);
			}
			public static double eiyoANDadditionTOminmax(string central, SOLRIDOR_NETstandard.eiyo eiyoobj, string additionkind, bool isFeLess, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.MINERALS_SMALL.eiyoANDadditionTOminmax(MASTER(central), eiyoobj, additionkind, isFeLess, minTRUEmaxFALSE, err);
			}
		}
		
		public static class MINERALS_LARGE
		{
			/// <summary>
			/// Filled once from MINERALS_LARGE.csv and shared by list and both lookups below.
			/// </summary>
			private static SOLRIDOR_NETstandard.textbag クobj;
			private static SOLRIDOR_NETstandard.textbag MASTER(string central)
			{
				if (クobj == null)
				{
					string folder = central + @"\".Substring(0, 1) + "KIJUN2020";
					if (Directory.Exists(folder) == false)
					{
						Directory.CreateDirectory(folder);
					}
					string file = folder + @"\".Substring(0, 1) + "MINERALS_LARGE.csv";
					string text = WPF_GENERIC.STRING.fileTOtext(file, "");
					if (text == null || text.Length == 0)
					{
						WPF_GENERIC.VOID.textTOfile(file, SOLRIDOR_NETstandard.KIJUN2020.MINERALS_LARGE.DEFAULT());
						text = WPF_GENERIC.STRING.fileTOtext(file, "");
					}
					クobj = new SOLRIDOR_NETstandard.textbag();
					クobj.set(text, 0, 1, 0, "\r\n", ",", "α", "β");
				}
				return クobj;
			}
			public static SOLRIDOR_NETstandard.eiyo[] list(string central)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.MINERALS_LARGE.list(MASTER(central));
			}
			/// <summary>
			/// Takes sex and age before eiyokind, an order unlike VITAMIN's, so callers must match
			/// each class's own parameter order.
			/// </summary>
			public static double sexANDageANDeiyokindTOminmax(string central, string sex, int age, SOLRIDOR_NETstandard.eiyo eiyokind, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.MINERALS_LARGE.sexANDageANDeiyokindTOminmax(MASTER(central), sex, age, eiyokind, minTRUEmaxFALSE, err);
			}
			/// <summary>
			/// Unlike MINERALS_SMALL's version, this one takes no isFeLess flag.
			/// </summary>
			public static double eiyoANDadditionTOminmax(string central, SOLRIDOR_NETstandard.eiyo eiyokind, string additionkind, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.MINERALS_LARGE.eiyoANDadditionTOminmax(MASTER(central), eiyokind, additionkind, minTRUEmaxFALSE, err);
			}
		}

		
		public static class PERCENTENERGY
		{
			/// <summary>
			/// Filled from PERCENTENERGY.csv on the first call of either method below.
			/// </summary>
			private static SOLRIDOR_NETstandard.textbag クobj;
			private static SOLRIDOR_NETstandard.textbag MASTER(string central)
			{
				if (クobj == null)
				{
					string folder = central + @"\".Substring(0, 1) + "KIJUN2020";
					if (Directory.Exists(folder) == false)
					{
						Directory.CreateDirectory(folder);
					}
					string file = folder + @"\".Substring(0, 1) + "PERCENTENERGY.csv";
					string text = WPF_GENERIC.STRING.fileTOtext(file, "");
					if (text == null || text.Length == 0)
					{
						WPF_GENERIC.VOID.textTOfile(file, SOLRIDOR_NETstandard.KIJUN2020.PERCENTENERGY.DEFAULT());
						text = WPF_GENERIC.STRING.fileTOtext(file, "");
					}
					クobj = new SOLRIDOR_NETstandard.textbag();
					クobj.set(text, 0, 1, 0, "\r\n", ",", "γ", "δ");
				}
				return クobj;
			}
			/// <summary>
			/// Here err is a dictionary keyed by eiyo rather than a single double, and the result
			/// is a dictionary too. Both are passed and returned exactly as given.
			/// </summary>
			public static Dictionary<SOLRIDOR_NETstandard.eiyo, double> kcalTOpercent(string central, string sex, int age, bool minTRUEmaxFALSE, Dictionary<SOLRIDOR_NETstandard.eiyo, double> err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.PERCENTENERGY.kcalTOpercent(MASTER(central), sex, age, minTRUEmaxFALSE, err);
			}
			/// <summary>
			/// Uses the same cached table as kcalTOpercent, so whichever method is called first
			/// loads the file once for both.
			/// </summary>
			public static double grammekcal(string central, SOLRIDOR_NETstandard.eiyo eiyoname, bool minTRUEmaxFALSE, double err)
			{
				return SOLRIDOR_NETstandard.KIJUN2020.PERCENTENERGY.grammekcal(MASTER(central), eiyoname, minTRUEmaxFALSE, err);
			}
		}
	}
}
