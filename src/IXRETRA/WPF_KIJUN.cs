/*
 * Loads and serves the reference tables (attributes, nutrients, macronutrient energy shares,
 * protein requirements and energy estimation) that the SOLRIDOR_NETstandard.KIJUN library computes
 * over. Each nested static class keeps one parsed textbag in a static field. Its MASTER builds the
 * path central\folder\file, creates the folder if needed, writes a default CSV when the file is
 * missing or empty, rereads it and parses it with textbag.set. Public methods then pass that
 * cached bag and their own arguments to the matching library method. Some classes also have save
 * routines that copy the current file into a Backup folder before writing the text returned by
 * textbag.save. dicdiretary_reference_intakes combines three of these tables to turn a daily
 * energy figure into grams per nutrient.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace IXRETRA
{
    /// <summary>
    /// Only a container for the nested table classes; it holds no state of its own, so each nested
    /// class's cached bag is independent of the others.
    /// </summary>
    public static class WPF_KIJUN
    {

        /// <summary>
        /// Attribute table. In the default data each row has a numeric key in column 0, an
        /// attribute name in column 1 and, in column 2, the additions that apply to that attribute,
        /// each preceded by a pipe. The first row holds an empty addition column.
        /// </summary>
        public static class ZOKUSEI
        {

            /// <summary>
            /// Parsed attribute table shared by every call in this class; it stays null until
            /// MASTER first runs and is never reset afterwards.
            /// </summary>
            private static SOLRIDOR_NETstandard.textbag obj;

            /// <summary>
            /// Builds the bag once and returns the same instance from then on. The central passed
            /// on the first call decides which file is read: a later call with a different central
            /// still gets the bag from the first folder, and no file is read again.
            /// </summary>
            private static SOLRIDOR_NETstandard.textbag MASTER(string central)
            {
                if (obj == null)
                {
                    //パスを作る
                    string folder = @"ISO_5218";
                    
                    // The verbatim literal @"\" is a single backslash, so Substring(0, 1) returns
                    // it unchanged and the path becomes central\ISO_5218. The same construction is
                    // used for every path in this file.
                    string first_path = central + @"\".Substring(0, 1) + folder;

                    // The folder must exist before the default file can be written below on a
                    // fresh data root.
                    if (System.IO.Directory.Exists(first_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(first_path);

                    }

                    string file = @"ISO_5218.csv";
                    
                    // The full data path is central\ISO_5218\ISO_5218.csv; SAVE rebuilds the same
                    // string, so the two must be kept in step if either name changes.
                    string second_path = first_path + @"\".Substring(0, 1) + file;

                    //ファイルを読む
                    string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    //データがない場合、あるいは空欄の場合の対処
                    if (text == null || text.Equals(""))
                    {
                        //default値を作る
                        string default_string = ",属性,加算属性（配列変換）" + "\r\n" +
                                    "1,男性,"
                                    + "\r\n" +
                                    "2,女性,|妊娠初期|妊娠中期|妊娠後期|授乳";

                        //default値をテキストファイルに登録する
                        WPF_GENERIC.VOID.textTOfile(second_path, default_string);

                        //テキストファイルをふたたび読む
                        text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    }
                    //テキストの読み込み
                    obj = new SOLRIDOR_NETstandard.textbag();

                    // Parsing runs only after a possible default write-back and reread, so the bag
                    // always reflects what is actually on disk. Every table in this file is parsed
                    // with these same row, key and separator settings.
                    obj.set(text, 0, 1, 0, "\r\n", ",", "=", "-");
                    //0行スタート、１行目からキーワード、0桁目キーワード、行区切りは改行、桁区切りは、、加算区切りはイコール、空欄区切りはマイナス

                }

                // Returns the cached bag whether it was built just now or on an earlier call.
                return obj;
            }




            /// <summary>
            /// Copies the current CSV into a timestamped file under Backup, then asks the cached
            /// bag to produce new text from the file's current content and overwrites the CSV with
            /// that text. It returns false when save yields null or empty text, which leaves the
            /// CSV untouched, or when any step throws. The catch also covers exceptions from MASTER
            /// and from directory creation.
            /// </summary>
            private static bool SAVE(string central)
            {

                // Everything, including folder creation and the backup write, sits inside the try,
                // so any I/O exception becomes a false return instead of propagating.
                try
                {
                    string folder = @"ISO_5218";

                    // Rebuilds the same central\ISO_5218 path that MASTER uses; the folder is not
                    // created here, so a missing folder makes the backup step throw and the method
                    // return false.
                    string first_path = central + @"\".Substring(0, 1) + folder;

                    string file = @"ISO_5218.csv";

                    string second_path = first_path + @"\".Substring(0, 1) + file;

                    //バックアップをとる
                    string backup_path = first_path + @"\".Substring(0, 1) + @"Backup";

                    // The Backup subfolder is created on first save and reused afterwards.
                    if (System.IO.Directory.Exists(backup_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(backup_path);

                    }

                    // The timestamp has one-second resolution, so two saves within the same second
                    // produce the same backup name and the later copy replaces the earlier one.
                    // For example, a save at 14:05:09 writes a file whose name ends in
                    // 140509ZOKUSEI.csv.
                    string add_path = backup_path + @"\".Substring(0, 1) + System.DateTime.Now.ToString("yyyyMMddHHmmss") + "ZOKUSEI.csv";

                    // The backup holds the file exactly as read. Null from the reader is passed on
                    // unchanged to textTOfile.
                    string sample = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    // The backup is written before the data file is touched, so the previous
                    // content survives even if the later write fails.
                    WPF_GENERIC.VOID.textTOfile(add_path, sample);

                    string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    // If the bag has not been loaded yet, MASTER runs here and may seed the
                    // default file after the backup was taken; in that case the backup holds the
                    // empty pre-seed content.
                    string text2 = MASTER(central).save(text, "");



                    // An empty result is treated as failure, so the data file is never overwritten
                    // with nothing.
                    if (text2 == null || text2.Equals(""))
                    {

                        return false;

                    }

                    else
                    {

                        // Overwrites the data file in place; the cached bag is not rebuilt from
                        // the new text.
                        WPF_GENERIC.VOID.textTOfile(second_path, text2);

                        return true;

                    }

                }
                catch
                {

                    // Any exception anywhere in the method ends up here and is reported only as
                    // false.
                    return false;

                }

            }




            /// <summary>
            /// Forwards the cached attribute table and the boolean unchanged to the library. The
            /// returned dictionary from string to list of strings has the same shape as the
            /// sexTOaddition and zokuseiTOaddition parameters taken by
            /// FIVE_EIYO.absolutelyAddition_item, KCAL.Estimation_energy and
            /// ADDITION_ENERGY.ADDITION_energy.
            /// </summary>
            public static Dictionary<string, List<string>> zokuseiANDaddition(string central, bool zokuseiTOaddition)
            {

                return SOLRIDOR_NETstandard.KIJUN.ZOKUSEI.zokuseiANDaddition(MASTER(central), zokuseiTOaddition);
            }
        }
       




        /// <summary>
        /// Nutrient master table; its bag supplies the eiyo lists that
        /// dicdiretary_reference_intakes and other callers use as dictionary keys.
        /// </summary>
        public static class EIYO
        {

            /// <summary>
            /// Cached nutrient bag, filled by MASTER on first use and shared by MASTER_PUBLIC and
            /// all four list methods.
            /// </summary>
            private static SOLRIDOR_NETstandard.textbag obj;

            /// <summary>
            /// Shared loader with no caching of its own. Each call creates the folder if needed,
            /// reads the file, seeds and rereads it when empty, and returns a new bag. Callers must
            /// keep the result themselves, as MASTER does. The parameters after defaulttext go
            /// straight to textbag.set.
            /// </summary>
            private static SOLRIDOR_NETstandard.textbag MMASTER(string central,string folder,string file,string defaulttext, int titlerow, int startrow, int keycolumn, string rowkugiri, string columnkugiri, string outkugiri, string outkugiri2)
            {
 
                    //パスを作る
                    string first_path = central + @"\".Substring(0, 1) + folder;

                    // The folder is created before any read so that the default write can succeed
                    // on a fresh data root.
                    if (System.IO.Directory.Exists(first_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(first_path);

                    }

                    // Path is central\folder\file; folder and file are joined as given, so the
                    // file name may itself include a subfolder only if that folder already exists.
                    string second_path = first_path + @"\".Substring(0, 1) + file;

                    //ファイルを読む
                    string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    //データがない場合、あるいは空欄の場合の対処
                    if (text == null || text.Equals(""))
                    {
                        // Seeding happens only when the read yields null or empty text. A file
                        // with any content, even a header row alone, is parsed as it is and no
                        // defaults are merged in.
                        WPF_GENERIC.VOID.textTOfile(second_path, defaulttext);

                        //テキストファイルをふたたび読む
                        text = WPF_GENERIC.STRING.fileTOtext(second_path, "");
                    }

                    //テキストの読み込み
                    SOLRIDOR_NETstandard.textbag Nobj = new SOLRIDOR_NETstandard.textbag();

                // The parsing settings come from the caller rather than being fixed here, so each
                // table could be parsed differently; every caller in this file passes the same
                // values.
                Nobj.set(text, titlerow, startrow, keycolumn, rowkugiri, columnkugiri, outkugiri, outkugiri2);
                    

                    // A new bag is returned on every call; nothing here remembers it.
                    return Nobj;
                
            }



            /// <summary>
            /// Saves a caller-supplied bag to central\folder\file. It copies the current file to
            /// backupfolder\backupfile inside the same folder, then writes the text returned by
            /// HSbag.save(old text). The backup name is whatever the caller passes, so a fixed name
            /// keeps only the most recent backup. Any exception yields false.
            /// </summary>
            private static bool SSAVE(SOLRIDOR_NETstandard.textbag HSbag, string central, string folder, string file, string backupfolder, string backupfile)
            {

                // Folder creation, reads and writes are all inside the try, so every I/O failure
                // becomes a false return.
                try
                {

                    string first_path = central + @"\".Substring(0, 1) + folder;

                    
                    // Unlike the ZOKUSEI save, this creates the data folder itself, so it works
                    // even if the table was never loaded.
                    if (System.IO.Directory.Exists(first_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(first_path);

                    }

                    
                    string second_path = first_path + @"\".Substring(0, 1) + file ;

                    // The old text is read once and used both as the backup content and as the
                    // input to HSbag.save.
                    string sample = WPF_GENERIC.STRING.fileTOtext(second_path, "");


                    //バックアップを保存する
                    string backup_path = first_path + @"\".Substring(0, 1) + backupfolder;

                    // The backup folder sits inside the data folder, for example
                    // central\EIYO\Backup when backupfolder is "Backup".
                    if (System.IO.Directory.Exists(backup_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(backup_path);

                    }

                    string third_path = backup_path + @"\".Substring(0, 1) + backupfile;

                    // The backup is written before the data file changes, so the previous version
                    // survives a failed save.
                    WPF_GENERIC.VOID.textTOfile(third_path, sample);

                    // The bag's save receives the text as it was on disk; the resulting string is
                    // what gets written back.
                    string text2 = HSbag.save(sample, "");



                    // Null or empty output counts as failure and leaves the data file untouched.
                    if (text2 == null || text2.Equals(""))
                    {

                        return false;

                    }

                    else
                    {

                        // The data file is overwritten in place; the caller's bag is not reloaded
                        // from it.
                        WPF_GENERIC.VOID.textTOfile(second_path, text2);

                        return true;

                    }

                }
                catch
                {

                    return false;

                }
            }



            /// <summary>
            /// Lazily loads the nutrient table, using the library's DEFAULT text as seed data. The
            /// bag built on the first call is returned from then on, regardless of central.
            /// </summary>
            private static SOLRIDOR_NETstandard.textbag MASTER(string central)
            {
                if (obj == null)
                {
                    string folder = "EIYO";
                    string file = @"EIYO_From202010.csv";

                    // Passes the table's folder, file and default text together with the same
                    // parsing settings used everywhere else in this file.
                    obj = MMASTER(central, folder, file, SOLRIDOR_NETstandard.KIJUN.EIYO.DEFAULT, 0, 1, 0, "\r\n", ",", "=", "-");
                }
                return obj;
            }

            /// <summary>
            /// Gives other classes a way to force the load, as dicdiretary_reference_intakes does
            /// before it starts any lookup.
            /// </summary>
            public static SOLRIDOR_NETstandard.textbag MASTER_PUBLIC(string central)
            {
                return MASTER(central);
            }


            /// <summary>
            /// This list is the set of nutrients dicdiretary_reference_intakes iterates over. Its
            /// elements are looked up as keys in the percent and per-unit dictionaries, so matching
            /// depends on how eiyo implements equality.
            /// </summary>
            public static List<SOLRIDOR_NETstandard.eiyo> three_eiyolist(string central)
            {
                return SOLRIDOR_NETstandard.KIJUN.EIYO.three_eiyolist(MASTER(central));
            }
            /// <summary>
            /// Forwards the cached nutrient bag to the library's vitamin list method.
            /// </summary>
            public static List<SOLRIDOR_NETstandard.eiyo> vitaminlist(string central)
            {

                return SOLRIDOR_NETstandard.KIJUN.EIYO.vitaminlist(MASTER(central));
            }

            /// <summary>
            /// Forwards the cached nutrient bag to the library's mineral list method.
            /// </summary>
            public static List<SOLRIDOR_NETstandard.eiyo> minerallist(string central)
            {

                return SOLRIDOR_NETstandard.KIJUN.EIYO.minerallist(MASTER(central));
            }


            /// <summary>
            /// Forwards the cached nutrient bag to the library's full list method.
            /// </summary>
            public static List<SOLRIDOR_NETstandard.eiyo> alleiyolist(string central)
            {
                return SOLRIDOR_NETstandard.KIJUN.EIYO.alleiyolist(MASTER(central));
            }
        }





        /// <summary>
        /// Groups the tables behind macronutrient requirements. Its own MMASTER and SSAVE repeat
        /// EIYO's and are shared by the nested classes, each of which caches one bag.
        /// </summary>
        public static class THREE_EIYO
        {
            /// <summary>
            /// Same behaviour as EIYO.MMASTER: it has no cache, reads the file or seeds it when
            /// empty, and returns a new bag. The nested classes below store what it returns.
            /// </summary>
            private static SOLRIDOR_NETstandard.textbag MMASTER(string central, string folder, string file, string defaulttext, int titlerow, int startrow, int keycolumn, string rowkugiri, string columnkugiri, string outkugiri, string outkugiri2)
            {

                //パスを作る
                string first_path = central + @"\".Substring(0, 1) + folder;

                if (System.IO.Directory.Exists(first_path) == false)
                {

                    System.IO.Directory.CreateDirectory(first_path);

                }

                string second_path = first_path + @"\".Substring(0, 1) + file;

                //ファイルを読む
                string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                //データがない場合、あるいは空欄の場合の対処
                if (text == null || text.Equals(""))
                {
                    WPF_GENERIC.VOID.textTOfile(second_path, defaulttext);

                    //テキストファイルをふたたび読む
                    text = WPF_GENERIC.STRING.fileTOtext(second_path, "");
                }

                //テキストの読み込み
                SOLRIDOR_NETstandard.textbag NNobj = new SOLRIDOR_NETstandard.textbag();
                NNobj.set(text, titlerow, startrow, keycolumn, rowkugiri, columnkugiri, outkugiri, outkugiri2);

                return NNobj;
            }



            /// <summary>
            /// Same behaviour as EIYO.SSAVE: it backs up the current file under
            /// backupfolder\backupfile, writes HSbag.save(old text), and returns false on empty
            /// output or on any exception.
            /// </summary>
            private static bool SSAVE(SOLRIDOR_NETstandard.textbag HSbag, string central, string folder, string file, string backupfolder, string backupfile)
            {

                try
                {

                    string first_path = central + @"\".Substring(0, 1) + folder;


                    if (System.IO.Directory.Exists(first_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(first_path);

                    }


                    string second_path = first_path + @"\".Substring(0, 1) + file;

                    string sample = WPF_GENERIC.STRING.fileTOtext(second_path, "");


                    //バックアップを保存する
                    string backup_path = first_path + @"\".Substring(0, 1) + backupfolder;

                    if (System.IO.Directory.Exists(backup_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(backup_path);

                    }

                    string third_path = backup_path + @"\".Substring(0, 1) + backupfile;

                    WPF_GENERIC.VOID.textTOfile(third_path, sample);

                    string text2 = HSbag.save(sample, "");



                    if (text2 == null || text2.Equals(""))
                    {

                        return false;

                    }

                    else
                    {

                        WPF_GENERIC.VOID.textTOfile(second_path, text2);

                        return true;

                    }

                }
                catch
                {

                    return false;

                }
            }




            /// <summary>
            /// Turns an energy intake into grams per day for each nutrient in the EIYO
            /// three-nutrient list: grams = kcal × percent ÷ 100 ÷ kcal per unit. With 2000 kcal
            /// and a 15 percent protein share at 4 kcal per gram, 2000 × 15 / 100 / 4 = 75 g.
            /// HSzokusei, HSage and minTRUEmaxFALSE only reach the percent lookup.
            /// </summary>
            public static Dictionary<SOLRIDOR_NETstandard.eiyo, double> dicdiretary_reference_intakes(string central, double kcal, string HSzokusei, int HSage, bool minTRUEmaxFALSE)
            {

                // These three calls only make sure the tables are loaded, and seeded on disk if
                // empty, before any lookup. Their return values are discarded.
                WPF_KIJUN.THREE_EIYO.PERCENT_ENERGY.MASTER_PUBLIC(central);
                WPF_KIJUN.THREE_EIYO.SPECIFIED_TANI_ENERGY.MASTER_PUBLIC(central);
                WPF_KIJUN.EIYO.MASTER_PUBLIC(central);

                //kcal × %エネルギー ÷ 100 ÷ 1gあたりkcal = 1日あたりグラム
                List<SOLRIDOR_NETstandard.eiyo> HSthree = WPF_KIJUN.EIYO.three_eiyolist(central);
                // The error dictionary passed to the library is null, so no per-nutrient fallback
                // values are supplied.
                Dictionary<SOLRIDOR_NETstandard.eiyo, double> HSpercent = WPF_KIJUN.THREE_EIYO.PERCENT_ENERGY.percent_energy(central, HSthree, HSzokusei, HSage, minTRUEmaxFALSE, null);
                Dictionary<SOLRIDOR_NETstandard.eiyo, double> HStani = WPF_KIJUN.THREE_EIYO.SPECIFIED_TANI_ENERGY.specified_tani_energy(central);
                // Only a null percent table ends the method early and returns null. An empty one
                // runs the loop and gives an empty result.
                if (HSpercent == null)
                {
                    return null;
                }

                Dictionary<SOLRIDOR_NETstandard.eiyo, double> HSret = new Dictionary<SOLRIDOR_NETstandard.eiyo, double>();
                // A nutrient missing from either table is left out rather than given zero, so the
                // result may have fewer entries than HSthree.
                foreach (SOLRIDOR_NETstandard.eiyo HSeiyo in HSthree)
                {
                    if (HSpercent.ContainsKey(HSeiyo) && HStani.ContainsKey(HSeiyo))
                    {
                        // With fat at 25 percent of 2000 kcal and 9 kcal per gram, 2000 × 25 / 100
                        // / 9 ≈ 55.6 g. Because this is double arithmetic, a per-unit value of 0
                        // gives Infinity instead of throwing. Add would throw on a duplicate key,
                        // so HSthree is expected to contain each nutrient once.
                        HSret.Add(HSeiyo, kcal * HSpercent[HSeiyo] / 100 / HStani[HSeiyo]);
                    }
                }

                return HSret;

            }



            /// <summary>
            /// Protein requirement table plus two formula helpers that combine values looked up
            /// from it.
            /// </summary>
            public static class PROTEIN
            {
                /// <summary>
                /// Cached protein bag, built on the first MASTER call and reused by every method in
                /// this class.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag obj;


                /// <summary>
                /// Lazily loads the protein table with the library's DEFAULT text as seed data; the
                /// first central passed decides the file.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag MASTER(string central)
                {
                    if (obj == null)
                    {
                        string folder = "THREE_EIYO_Protein";

                        string file = @"THREE_EIYO_Protein_From2020.csv";

                        obj = MMASTER(central, folder, file, SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PROTEIN.DEFAULT, 0, 1, 0, "\r\n", ",", "=", "-");
                    }

                    return obj;
                }


                /// <summary>
                /// Forwards zokusei, age, the bound flag and err unchanged to the library, in the
                /// same order this method receives them.
                /// </summary>
                public static double GoodProteinKeep(string central, string zokusei, int age, bool minTRUEmaxFALSE, double err)
                {
                    return SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PROTEIN.GoodProteinKeep(MASTER(central), zokusei, age, minTRUEmaxFALSE, err);
                }

                /// <summary>
                /// The wrapper takes age before zokusei but passes zokusei first to the library, so
                /// callers must follow this method's order and not the library's.
                /// </summary>
                public static double ProteinAccmulationEfficiency(string central, int age, string zokusei, bool minTRUEmaxFALSE, double err)
                {
                    return SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PROTEIN.ProteinAccmulationEfficiency(MASTER(central), zokusei, age, minTRUEmaxFALSE, err);

                }

                /// <summary>
                /// Like ProteinAccmulationEfficiency, the wrapper takes age before zokusei and
                /// swaps them when it calls the library.
                /// </summary>
                public static double KeepEfficencyPercent(string central, int age, string zokusei, bool minTRUEmaxFALSE, double err)
                {
                    return SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PROTEIN.KeepEfficencyPercent(MASTER(central), zokusei, age, minTRUEmaxFALSE, err);

                }

                /// <summary>
                /// Here the library call receives age before zokusei, unlike the two methods above,
                /// so each wrapper must keep the order its own library method expects.
                /// </summary>
                public static double BodyProteinPercent(string central, int age, string zokusei, bool minTRUEmaxFALSE, double err)
                {
                    return SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PROTEIN.BodyProteinPercent(MASTER(central), age, zokusei, minTRUEmaxFALSE, err);

                }

                /// <summary>
                /// Passes age before zokusei, matching BodyProteinPercent's library ordering.
                /// </summary>
                public static double defaultWeightPlus(string central, int age, string zokusei, bool minTRUEmaxFALSE, double err)
                {

                    return SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PROTEIN.defaultWeightPlus(MASTER(central), age, zokusei, minTRUEmaxFALSE, err);
                }

                /// <summary>
                /// Converts yearly weight gain into grams of protein stored per day. For a 2 kg
                /// yearly gain at 15 percent body protein: 2 × 15 / 100 × 1000 / 365 = 300 / 365 ≈
                /// 0.82 g per day. The result depends only on weight_oneyearplus and
                /// body_protein_percent.
                /// </summary>
                public static double protein_accumulation(string central, string zokusei, int age, bool minTRUEMaxFALSE,
                   double HSweight, double weight_oneyearplus, double body_protein_percent, double err)
                {

                    // Called only so that the protein table is loaded, and seeded on disk if
                    // empty; its return value is discarded.
                    MASTER(central);
                    //体重増加量(kg/年) × 体たんぱく質(%) ÷ 100 × 1000 ÷ 365 = g/日
                    return weight_oneyearplus * body_protein_percent / 100 * 1000 / 365;


                }

                /// <summary>
                /// Adds maintenance and accumulation needs, each divided by its efficiency given in
                /// percent. With a maintenance need of 0.66 g/kg, a weight of 60 kg and an
                /// efficiency of 90 percent: 0.66 × 60 / 0.9 = 44. With an accumulation of 1 g at
                /// 40 percent: 1 / 0.4 = 2.5. The total is 46.5 g per day.
                /// </summary>
                public static double protein_requied(string central, string zokusei, int age, bool minTRUEmaxFALSE,
                    double protein_accumulation, double protein_accumulation_efficiencyPercent,
                    double protein_keep, double protein_keep_efficencyPercent, double HSweight, double err)
                {
                    // Loads the table as a side effect only. Because the arithmetic uses doubles,
                    // an efficiency of 0 gives Infinity, or NaN when the numerator is also 0,
                    // instead of an exception.
                    MASTER(central);
                    //維持必要量 × 体重 ÷ 利用効率 + たんぱく質蓄積量 ÷ 蓄積効率 = g/日
                    return protein_keep * HSweight / (protein_keep_efficencyPercent / 100) + protein_accumulation / (protein_accumulation_efficiencyPercent / 100);

                }


            }


            /// <summary>
            /// Per-gram energy table for the three macronutrients, read through the library's
            /// gramme_energy method.
            /// </summary>
            public static class GRAMME_THREE_EIYO
            {

                /// <summary>
                /// Cached bag, built on the first MASTER call and reused afterwards.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag obj;

                private static SOLRIDOR_NETstandard.textbag MASTER(string central)
                {
                    if (obj == null)
                    {
                        string folder = "GRAMME_THREE_EIYO";

                        string file = @"GRAMME_THREE_EIYO_From2020.csv";
                        // Seeds from the library's DEFAULT text when the file is empty and caches
                        // the resulting bag.
                        obj = MMASTER(central,folder,file,SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.GRAMME_THREE_EIYO.DEFAULT, 0, 1, 0, "\r\n", ",", "=", "-");
                        //0行スタート、１行目からキーワード、0桁目キーワード、行区切りは改行、桁区切りは、、加算区切りはイコール、空欄区切りはマイナス

                    }

                    return obj;
                }


                /// <summary>
                /// The err dictionary is forwarded as is; this wrapper applies no fallback of its
                /// own and returns whatever the library returns.
                /// </summary>
                public static Dictionary<SOLRIDOR_NETstandard.eiyo, double> gramme_energy(string central, string zokusei, int age, bool minTRUEmaxFALSE,
    Dictionary<SOLRIDOR_NETstandard.eiyo, double> err)
                {
                    return SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.GRAMME_THREE_EIYO.gramme_energy(MASTER(central), zokusei, age, minTRUEmaxFALSE, err);
                }

            }






            /// <summary>
            /// Table of additional protein needs per addition, where an addition is one of the
            /// strings that ZOKUSEI associates with an attribute.
            /// </summary>
            public static class PROTEIN_ADDITION
            {

                /// <summary>
                /// Cached bag, built on the first MASTER call and reused afterwards.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag obj;

                private static SOLRIDOR_NETstandard.textbag MASTER(string central)
                {

                    if (obj == null)
                    {

                        string folder = "THREE_EIYO_PROTEIN_ADDITION";

                        string file = @"THREE_EIYO_PROTEIN_ADDITION_From2020.csv";

                        // The seed text comes from the library field spelled DEFALUT, and the
                        // parsing settings are the same as for every other table here.
                        obj = MMASTER(central, folder, file, SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PROTEIN_ADDITION.DEFALUT, 0, 1, 0, "\r\n", ",", "=", "-");
                    }

                    return obj;
                }


                /// <summary>
                /// Looks up accumulation by the addition string alone; neither attribute nor age is
                /// involved here.
                /// </summary>
                public static double protein_accumulation(string central, string addition, double err)
                {
                    return SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PROTEIN_ADDITION.protein_accumulation(MASTER(central), addition, err);
                }

                /// <summary>
                /// Forwards the addition string and err unchanged to the library's efficiency
                /// lookup.
                /// </summary>
                public static double ProteinAccmulationEfficiency(string central, string addition, double err)
                {
                    return SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PROTEIN_ADDITION.ProteinAccmulationEfficiency(MASTER(central), addition, err);
                }

            }




            /// <summary>
            /// Table of macronutrient shares of energy, in percent, used by
            /// dicdiretary_reference_intakes.
            /// </summary>
            public static class PERCENT_ENERGY
            {
                /// <summary>
                /// Cached bag, built on the first MASTER call and reused afterwards.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag obj;


                private static SOLRIDOR_NETstandard.textbag MASTER(string central)
                {
                    if (obj == null)
                    {
                        string folder = "THREE_EIYO_PercentEnergy";
                        string file = @"THREE_EIYO_PercentEnergy_From2020.csv";

                        // Seeds from the library's DEFAULT text when the file is empty; the call
                        // is split over several lines but takes the same settings as the others.
                        obj = MMASTER(central,folder,file,
                            SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PERCENT_ENERGY.DEFAULT, 0, 1, 0, "\r\n",
                            ",", "=", "-");

                    }

                    return obj;
                }


                /// <summary>
                /// Public accessor used by dicdiretary_reference_intakes to load the table ahead of
                /// the percent lookup.
                /// </summary>
                public static SOLRIDOR_NETstandard.textbag MASTER_PUBLIC(string central)
                {

                    return MASTER(central);

                }




                /// <summary>
                /// three_eiyo supplies the nutrients to look up; the other arguments are forwarded
                /// unchanged. A null return from the library makes dicdiretary_reference_intakes
                /// return null.
                /// </summary>
                public static Dictionary<SOLRIDOR_NETstandard.eiyo, double> percent_energy(string central, List<SOLRIDOR_NETstandard.eiyo> three_eiyo, string zokusei, int age,
                    bool minTRUEmaxFALSE,
                    Dictionary<SOLRIDOR_NETstandard.eiyo, double> err)
                {

                    return SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.PERCENT_ENERGY.percent_energy(MASTER(central), three_eiyo, zokusei, age, minTRUEmaxFALSE, err);

                }
            }


            /// <summary>
            /// Energy per unit of each macronutrient; its values become the divisors in
            /// dicdiretary_reference_intakes.
            /// </summary>
            public static class SPECIFIED_TANI_ENERGY
            {
                /// <summary>
                /// Cached bag, built on the first MASTER call and reused afterwards.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag obj;


                private static SOLRIDOR_NETstandard.textbag MASTER(string central)
                {
                    if (obj == null)
                    {
                        //パスを作る
                        string folder = "THREE_EIYO_SpecifiedTaniEnergy";

                        string file = @"THREE_EIYO_SpecifiedTaniEnergy.csv";




                        // Inline seed data with columns for key, nutrient name, unit and kcal per
                        // unit: protein and carbohydrate have 4, while fat and saturated fatty
                        // acid have 9. Only the first file creation uses it; edits to an existing
                        // file take precedence.
                        string defaulttext = ",栄養素名,単位,１単位あたりkcal" + "\r\n" +
                                                  "1,たんぱく質,g,4" + "\r\n" +
                                                  "2,脂質,g,9" + "\r\n" +
                                                  "3,飽和脂肪酸,g,9" + "\r\n" +
                                                  "4,炭水化物,g,4";

                        // Passes the inline default to the shared loader with the usual parsing
                        // settings.
                        obj = MMASTER(central, folder, file, defaulttext, 0, 1, 0, "\r\n", ",", "=", "-");
                    }

                    return obj;
                }


                /// <summary>
                /// Public accessor used by dicdiretary_reference_intakes to load the table before
                /// any lookup.
                /// </summary>
                public static SOLRIDOR_NETstandard.textbag MASTER_PUBLIC(string central)
                {

                    return MASTER(central);

                }

                /// <summary>
                /// Returns the library's nutrient-to-kcal mapping; dicdiretary_reference_intakes
                /// divides by these values, so an entry of 0 would produce Infinity there.
                /// </summary>
                public static Dictionary<SOLRIDOR_NETstandard.eiyo, double> specified_tani_energy(string central)
                {
                    return SOLRIDOR_NETstandard.KIJUN.THREE_EIYO.SPECIFIED_TANI_ENERGY.specified_tani_energy(MASTER(central));
                }
            }



        }


        /// <summary>
        /// Table read by the library's FIVE_EIYO methods. Its default comes from a method call
        /// rather than a field, and its MMASTER and SSAVE repeat the EIYO versions.
        /// </summary>
        public static class FIVE_EIYO
        {
            /// <summary>
            /// Cached bag, built on the first MASTER call and reused afterwards.
            /// </summary>
            private static SOLRIDOR_NETstandard.textbag obj;

            /// <summary>
            /// Same behaviour as EIYO.MMASTER: it has no cache, reads the file or seeds it when
            /// empty, and returns a new bag.
            /// </summary>
            private static SOLRIDOR_NETstandard.textbag MMASTER(string central, string folder, string file, string defaulttext, int titlerow, int startrow, int keycolumn, string rowkugiri, string columnkugiri, string outkugiri, string outkugiri2)
            {

                //パスを作る
                string first_path = central + @"\".Substring(0, 1) + folder;

                if (System.IO.Directory.Exists(first_path) == false)
                {

                    System.IO.Directory.CreateDirectory(first_path);

                }

                string second_path = first_path + @"\".Substring(0, 1) + file;

                //ファイルを読む
                string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                //データがない場合、あるいは空欄の場合の対処
                if (text == null || text.Equals(""))
                {
                    WPF_GENERIC.VOID.textTOfile(second_path, defaulttext);

                    //テキストファイルをふたたび読む
                    text = WPF_GENERIC.STRING.fileTOtext(second_path, "");
                }

                //テキストの読み込み
                SOLRIDOR_NETstandard.textbag NNobj = new SOLRIDOR_NETstandard.textbag();
                NNobj.set(text, titlerow, startrow, keycolumn, rowkugiri, columnkugiri, outkugiri, outkugiri2);

                return NNobj;
            }



            /// <summary>
            /// Same behaviour as EIYO.SSAVE: it backs up under backupfolder\backupfile, writes
            /// HSbag.save(old text), and returns false on empty output or on any exception.
            /// </summary>
            private static bool SSAVE(SOLRIDOR_NETstandard.textbag HSbag, string central, string folder, string file, string backupfolder, string backupfile)
            {

                try
                {

                    string first_path = central + @"\".Substring(0, 1) + folder;


                    if (System.IO.Directory.Exists(first_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(first_path);

                    }


                    string second_path = first_path + @"\".Substring(0, 1) + file;

                    string sample = WPF_GENERIC.STRING.fileTOtext(second_path, "");


                    //バックアップを保存する
                    string backup_path = first_path + @"\".Substring(0, 1) + backupfolder;

                    if (System.IO.Directory.Exists(backup_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(backup_path);

                    }

                    string third_path = backup_path + @"\".Substring(0, 1) + backupfile;

                    WPF_GENERIC.VOID.textTOfile(third_path, sample);

                    string text2 = HSbag.save(sample, "");



                    if (text2 == null || text2.Equals(""))
                    {

                        return false;

                    }

                    else
                    {

                        WPF_GENERIC.VOID.textTOfile(second_path, text2);

                        return true;

                    }

                }
                catch
                {

                    return false;

                }
            }



            private static SOLRIDOR_NETstandard.textbag MASTER(string central)
            {
                if (obj == null)
                {
                    string folder = "FIVE_EIYO";
                    string file = @"FIVE_EIYO_From20200809.csv";

                    // DEFAULT() is evaluated only on the first load, when obj is still null; later
                    // calls skip it entirely.
                    obj = MMASTER(central, folder, file, SOLRIDOR_NETstandard.KIJUN.FIVE_EIYO.DEFAULT(), 0, 1, 0, "\r\n", ",", "=", "-");

                }

                return obj;
            }


            /// <summary>
            /// Unlike absolutely_item, this also receives an energy range and amounts of other
            /// nutrients. All of these, along with the sex, age and flags, are forwarded unchanged
            /// to the library.
            /// </summary>
            public static double relative_item(string central, SOLRIDOR_NETstandard.eiyo HSeiyo, double kcalmin, double kcalmax,
                Dictionary<SOLRIDOR_NETstandard.eiyo, double> anothereiyo,
                string sex, int age,
                bool isFeLess, bool minTRUEmaxFALSE, double err)
            {
                return SOLRIDOR_NETstandard.KIJUN.FIVE_EIYO.relative_item(MASTER(central), HSeiyo, kcalmin, kcalmax, anothereiyo, sex, age,
        isFeLess, minTRUEmaxFALSE, err);


            }
            /// <summary>
            /// Forwards the nutrient, sex, age, the two flags and err unchanged to the library.
            /// </summary>
            public static double absolutely_item(string central, SOLRIDOR_NETstandard.eiyo HSeiyo, string sex, int age, bool isFeLess,
                bool minTRUEmaxFALSE, double err)
            {
                return SOLRIDOR_NETstandard.KIJUN.FIVE_EIYO.absolutely_item(MASTER(central), HSeiyo, sex, age, isFeLess,
        minTRUEmaxFALSE, err);


            }
            /// <summary>
            /// sexTOaddition has the shape returned by ZOKUSEI.zokuseiANDaddition. The addition
            /// string is forwarded unchanged together with it.
            /// </summary>
            public static double absolutelyAddition_item(string central, SOLRIDOR_NETstandard.eiyo HSeiyo,
                Dictionary<string, List<string>> sexTOaddition, string sex, string addition,
                bool minTRUEmaxFALSE, double err)
            {
                return SOLRIDOR_NETstandard.KIJUN.FIVE_EIYO.absolutelyAddition_item(MASTER(central), HSeiyo, sexTOaddition, sex, addition,
        minTRUEmaxFALSE, err);


            }
        }





        /// <summary>
        /// Energy estimation: Estimation_energy combines values of the kinds that the nested table
        /// classes look up, each of which keeps its own cached bag.
        /// </summary>
        public static class KCAL
        {
            /// <summary>
            /// No table is loaded here; every input, including values the nested classes below can
            /// look up, must be passed in by the caller and is forwarded unchanged to the library.
            /// </summary>
            public static double Estimation_energy(string zokusei, int age, string addition, Dictionary<string, List<string>> zokuseiTOaddition,
    double bms, double Accumulation_level, double Accumulation_energy, double Addition_energy)
            {
                return SOLRIDOR_NETstandard.KIJUN.KCAL.Estimation_energy(zokusei, age, addition, zokuseiTOaddition,
        bms, Accumulation_level, Accumulation_energy, Addition_energy);


            }


            /// <summary>
            /// Default weight per attribute and age. It loads its file inline instead of through a
            /// shared MMASTER, but behaves the same way.
            /// </summary>
            public static class ZOKUSEI_TO_WEIGHT_default
            {

                /// <summary>
                /// Cached bag, built on the first MASTER call and reused afterwards.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag obj;

                /// <summary>
                /// Builds the bag once; the first central passed decides which folder is read for
                /// the rest of the process.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag MASTER(string central)
                {
                    if (obj == null)
                    {
                        //パスを作る
                        string folder = @"KCAL_ZOKUSEItoWEIGHTdefault";

                        string first_path = central + @"\".Substring(0, 1) + folder;

                        string file = @"KCAL_ZOKUSEItoWEIGHTdefault_From2020.csv";
                        // The library default is read even when the file already has content, but
                        // it is written only if the file read comes back null or empty.
                        string default_string = SOLRIDOR_NETstandard.KIJUN.KCAL.ZOKUSEI_TO_WEIGHT_default.DEFALULT;

                        if (System.IO.Directory.Exists(first_path) == false)
                        {

                            System.IO.Directory.CreateDirectory(first_path);

                        }


                        string second_path = first_path + @"\".Substring(0, 1) + file;

                        //ファイルを読む
                        string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                        //データがない場合、あるいは空欄の場合の対処

                        if (text == null || text.Equals(""))
                        {
                            //default値をテキストファイルに登録する
                            WPF_GENERIC.VOID.textTOfile(second_path, default_string);

                            //テキストファイルをふたたび読む
                            text = WPF_GENERIC.STRING.fileTOtext(second_path, "");
                        }

                        //テキストの読み込み
                        obj = new SOLRIDOR_NETstandard.textbag();

                        // Parsed with the same settings as every other table, after any default
                        // write-back, so the bag matches the file.
                        obj.set(text, 0, 1, 0, "\r\n", ",", "=", "-");
                        //0行スタート、１行目からキーワード、0桁目キーワード、行区切りは改行、桁区切りは、、加算区切りはイコール、空欄区切りはマイナス

                    }

                    return obj;
                }




                /// <summary>
                /// There is no try/catch here, so a failed directory creation, read or write
                /// propagates as an exception, whereas the ZOKUSEI save and SSAVE return false.
                /// Only a null or empty save result returns false.
                /// </summary>
                private static bool SAVE(string central)
                {
                    //パスを作る
                    string folder = @"KCAL_ZOKUSEItoWEIGHTdefault";

                    string first_path = central + @"\".Substring(0, 1) + folder;

                    if (System.IO.Directory.Exists(first_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(first_path);

                    }

                    string file = @"KCAL_ZOKUSEItoWEIGHTdefault_From2020.csv";

                    string second_path = first_path + @"\".Substring(0, 1) + file;

                    //バックアップを保存する
                    string backup_path = first_path + @"\".Substring(0, 1) + @"Backup";

                    if (System.IO.Directory.Exists(backup_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(backup_path);

                    }
                    // The backup uses the same file name as the data file, so each save replaces
                    // the previous backup.
                    string backup_file = @"KCAL_ZOKUSEItoWEIGHTdefault_From2020.csv";
                    string third_path = backup_path + @"\".Substring(0, 1) + backup_file;

                    string sample = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    // The backup is written before MASTER is consulted. If the table was never
                    // loaded and the file was empty, MASTER seeds the defaults afterwards and the
                    // backup keeps the empty text.
                    WPF_GENERIC.VOID.textTOfile(third_path, sample);

                    //古い設定値をフォルダ内のキロカロリー基準クラスのストリングに移し、これに新しいのを足して合体させる。

                    SOLRIDOR_NETstandard.textbag bag = MASTER(central);

                    string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    // The bag's save receives the current file text, and its output becomes the
                    // new file content.
                    string text2 = bag.save(text, "");


                    // Null or empty output leaves the data file untouched and returns false.
                    if (text2 == null || text2.Equals(""))
                    {

                        return false;
                    }

                    else
                    {
                        //あるいはセーブ

                        WPF_GENERIC.VOID.textTOfile(second_path, text2);

                        return true;
                    }



                }


                /// <summary>
                /// Forwards zokusei, age and err unchanged to the library's weight lookup.
                /// </summary>
                public static double ZOKUSEItoWEIGHTdefault(string central, string zokusei, int age, double err)
                {

                    return SOLRIDOR_NETstandard.KIJUN.KCAL.ZOKUSEI_TO_WEIGHT_default.ZOKUSEItoWEIGHTdefault(MASTER(central), zokusei, age, err);
                }

            }

            /// <summary>
            /// Default value per attribute and age, returned by ZOKUSEItoBMSdefault. Loading and
            /// saving follow ZOKUSEI_TO_WEIGHT_default exactly, with different folder and file
            /// names.
            /// </summary>
            public static class ZOKUSEI_TO_BMSdefault
            {

                /// <summary>
                /// Cached bag, built on the first MASTER call and reused afterwards.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag obj;

                /// <summary>
                /// Builds the bag once; the first central passed decides which folder is read.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag MASTER(string central)
                {
                    if (obj == null)
                    {
                        string folder = @"KCAL_ZOKUSEI_TO_BMSdefault";

                        string file = @"KCAL_ZOKUSEI_TO_BMSdefault_From2020.csv";
                        string default_string = SOLRIDOR_NETstandard.KIJUN.KCAL.ZOKUSEI_TO_BMSdefault.DEFALULT;

                        //パスを作る

                        string first_path = central + @"\".Substring(0, 1) + folder;

                        if (System.IO.Directory.Exists(first_path) == false)
                        {

                            System.IO.Directory.CreateDirectory(first_path);

                        }


                        string second_path = first_path + @"\".Substring(0, 1) + file;

                        //ファイルを読む
                        string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                        //データがない場合、あるいは空欄の場合の対処

                        if (text == null || text.Equals(""))
                        {
                            //default値をテキストファイルに登録する
                            WPF_GENERIC.VOID.textTOfile(second_path, default_string);

                            //テキストファイルをふたたび読む
                            text = WPF_GENERIC.STRING.fileTOtext(second_path, "");
                        }



                        //テキストの読み込み
                        obj = new SOLRIDOR_NETstandard.textbag();

                        // Parsed with the usual settings after any default write-back, so the bag
                        // matches the file.
                        obj.set(text, 0, 1, 0, "\r\n", ",", "=", "-");
                        //0行スタート、１行目からキーワード、0桁目キーワード、行区切りは改行、桁区切りは、、加算区切りはイコール、空欄区切りはマイナス
                    }

                    return obj;
                }



                /// <summary>
                /// As in the weight table's SAVE, exceptions propagate because there is no catch,
                /// and the fixed backup name keeps only the latest copy.
                /// </summary>
                private static bool SAVE(string central)
                {
                    //パスを作る
                    string folder = @"KCAL_ZOKUSEI_TO_BMSdefault";

                    string first_path = central + @"\".Substring(0, 1) + folder;

                    if (System.IO.Directory.Exists(first_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(first_path);

                    }

                    string file = @"KCAL_ZOKUSEI_TO_BMSdefault_From2020.csv";

                    string second_path = first_path + @"\".Substring(0, 1) + file;

                    //バックアップを保存する
                    string backup_path = first_path + @"\".Substring(0, 1) + @"Backup";

                    if (System.IO.Directory.Exists(backup_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(backup_path);

                    }
                    string backup_file = @"KCAL_ZOKUSEI_TO_BMSdefault_From2020.csv";
                    string third_path = backup_path + @"\".Substring(0, 1) + backup_file;

                    string sample = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    // The backup is written before MASTER is consulted; an unloaded table may be
                    // seeded with defaults only after this copy is made.
                    WPF_GENERIC.VOID.textTOfile(third_path, sample);

                    //古い設定値をフォルダ内のキロカロリー基準クラスのストリングに移し、これに新しいのを足して合体させる。

                    SOLRIDOR_NETstandard.textbag bag = MASTER(central);

                    string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    // The output of the bag's save replaces the file only when it is non-empty.
                    string text2 = bag.save(text, "");


                    if (text2 == null || text2.Equals(""))
                    {

                        return false;
                    }

                    else
                    {
                        //あるいはセーブ

                        WPF_GENERIC.VOID.textTOfile(second_path, text2);

                        return true;
                    }



                }


                /// <summary>
                /// Forwards zokusei, age and err unchanged to the library.
                /// </summary>
                public static double ZOKUSEItoBMSdefault(string central, string zokusei, int age, double err)
                {

                    return SOLRIDOR_NETstandard.KIJUN.KCAL.ZOKUSEI_TO_BMSdefault.ZOKUSEItoBMSdefault(MASTER(central), zokusei, age, err);
                }
            }

            /// <summary>
            /// Level table; integer_list and Accumulation_level both read from the same cached bag.
            /// </summary>
            public static class ACCUMULATION_LEVEL
            {

                /// <summary>
                /// Cached bag, built on the first MASTER call and reused afterwards.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag obj;

                /// <summary>
                /// Builds the bag once; the first central passed decides which folder is read.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag MASTER(string central)
                {
                    if (obj == null)
                    {
                        string folder = @"KCAL_AccumulationLevel";

                        string file = @"KCAL_AccumulationLevel.csv";
                        string default_string = SOLRIDOR_NETstandard.KIJUN.KCAL.ACCUMULATION_LEVEL.DEFAULT;

                        //パスを作る

                        string first_path = central + @"\".Substring(0, 1) + folder;

                        if (System.IO.Directory.Exists(first_path) == false)
                        {

                            System.IO.Directory.CreateDirectory(first_path);

                        }


                        string second_path = first_path + @"\".Substring(0, 1) + file;

                        //ファイルを読む
                        string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                        //データがない場合、あるいは空欄の場合の対処

                        if (text == null || text.Equals(""))
                        {
                            //default値をテキストファイルに登録する
                            WPF_GENERIC.VOID.textTOfile(second_path, default_string);

                            //テキストファイルをふたたび読む
                            text = WPF_GENERIC.STRING.fileTOtext(second_path, "");
                        }



                        //テキストの読み込み
                        obj = new SOLRIDOR_NETstandard.textbag();

                        // Parsed with the usual settings after any default write-back, so the bag
                        // matches the file.
                        obj.set(text, 0, 1, 0, "\r\n", ",", "=", "-");
                        //0行スタート、１行目からキーワード、0桁目キーワード、行区切りは改行、桁区切りは、、加算区切りはイコール、空欄区切りはマイナス

                    }

                    return obj;
                }




                /// <summary>
                /// Same pattern as the other KCAL saves: a fixed backup name, no exception
                /// handling, and no write when the save output is empty.
                /// </summary>
                private static bool SAVE(string central)
                {
                    //パスを作る
                    string folder = @"KCAL_AccumulationLevel";

                    string first_path = central + @"\".Substring(0, 1) + folder;

                    if (System.IO.Directory.Exists(first_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(first_path);

                    }

                    string file = @"KCAL_AccumulationLevel.csv";

                    string second_path = first_path + @"\".Substring(0, 1) + file;

                    //バックアップを保存する
                    string backup_path = first_path + @"\".Substring(0, 1) + @"Backup";

                    if (System.IO.Directory.Exists(backup_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(backup_path);

                    }
                    string backup_file = @"KCAL_AccumulationLevel.csv";
                    string third_path = backup_path + @"\".Substring(0, 1) + backup_file;

                    string sample = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    // The backup is taken before MASTER is consulted, so an unloaded table may be
                    // seeded afterwards.
                    WPF_GENERIC.VOID.textTOfile(third_path, sample);

                    //古い設定値をフォルダ内のキロカロリー基準クラスのストリングに移し、これに新しいのを足して合体させる。

                    SOLRIDOR_NETstandard.textbag bag = MASTER(central);

                    string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    string text2 = bag.save(text, "");


                    if (text2 == null || text2.Equals(""))
                    {

                        return false;
                    }

                    else
                    {
                        //あるいはセーブ

                        WPF_GENERIC.VOID.textTOfile(second_path, text2);

                        return true;
                    }



                }

                /// <summary>
                /// Returns the library's list for this table; the caller receives whatever list the
                /// library builds from the cached bag.
                /// </summary>
                public static List<int> integer_list(string central)
                {

                    return SOLRIDOR_NETstandard.KIJUN.KCAL.ACCUMULATION_LEVEL.integer_list(MASTER(central));
                }

                /// <summary>
                /// Takes age and a level number and forwards both unchanged with the cached bag.
                /// </summary>
                public static double Accumulation_level(string central, int age, int level)
                {
                    return SOLRIDOR_NETstandard.KIJUN.KCAL.ACCUMULATION_LEVEL.Accumulation_level(MASTER(central), age, level);
                }
            }

            /// <summary>
            /// Energy table keyed by attribute and age, returned by AccumulationEnergy.
            /// </summary>
            public static class ACCUMULATION_ENERGY
            {


                /// <summary>
                /// Cached bag, built on the first MASTER call and reused afterwards.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag obj;

                /// <summary>
                /// Builds the bag once; the first central passed decides which folder is read.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag MASTER(string central)
                {
                    if (obj == null)
                    {
                        string folder = @"KCAL_AccumulationEnergy";

                        string file = @"KCAL_AccumulationEnergy_From2020.csv";
                        string default_string = SOLRIDOR_NETstandard.KIJUN.KCAL.ACCUMULATION_ENERGY.DEFAULT;

                        //パスを作る

                        string first_path = central + @"\".Substring(0, 1) + folder;

                        if (System.IO.Directory.Exists(first_path) == false)
                        {

                            System.IO.Directory.CreateDirectory(first_path);

                        }


                        string second_path = first_path + @"\".Substring(0, 1) + file;

                        //ファイルを読む
                        string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                        //データがない場合、あるいは空欄の場合の対処

                        if (text == null || text.Equals(""))
                        {
                            //default値をテキストファイルに登録する
                            WPF_GENERIC.VOID.textTOfile(second_path, default_string);

                            //テキストファイルをふたたび読む
                            text = WPF_GENERIC.STRING.fileTOtext(second_path, "");
                        }



                        //テキストの読み込み
                        obj = new SOLRIDOR_NETstandard.textbag();

                        // Parsed with the usual settings after any default write-back, so the bag
                        // matches the file.
                        obj.set(text, 0, 1, 0, "\r\n", ",", "=", "-");
                        //0行スタート、１行目からキーワード、0桁目キーワード、行区切りは改行、桁区切りは、、加算区切りはイコール、空欄区切りはマイナス
                    }

                    return obj;
                }



                /// <summary>
                /// Same pattern as the other KCAL saves: a fixed backup name, no exception
                /// handling, and no write when the save output is empty.
                /// </summary>
                private static bool SAVE(string central)
                {
                    //パスを作る
                    string folder = @"KCAL_AccumulationEnergy";

                    string first_path = central + @"\".Substring(0, 1) + folder;

                    if (System.IO.Directory.Exists(first_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(first_path);

                    }

                    string file = @"KCAL_AccumulationEnergy_From2020.csv";

                    string second_path = first_path + @"\".Substring(0, 1) + file;

                    //バックアップを保存する
                    string backup_path = first_path + @"\".Substring(0, 1) + @"Backup";

                    if (System.IO.Directory.Exists(backup_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(backup_path);

                    }
                    string backup_file = @"KCAL_AccumulationEnergy_From2020.csv";
                    string third_path = backup_path + @"\".Substring(0, 1) + backup_file;

                    string sample = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    // The backup is taken before MASTER is consulted, so an unloaded table may be
                    // seeded afterwards.
                    WPF_GENERIC.VOID.textTOfile(third_path, sample);

                    //古い設定値をフォルダ内のキロカロリー基準クラスのストリングに移し、これに新しいのを足して合体させる。

                    SOLRIDOR_NETstandard.textbag bag = MASTER(central);

                    string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    string text2 = bag.save(text, "");


                    if (text2 == null || text2.Equals(""))
                    {

                        return false;
                    }

                    else
                    {
                        //あるいはセーブ

                        WPF_GENERIC.VOID.textTOfile(second_path, text2);

                        return true;
                    }



                }


                /// <summary>
                /// There is no err argument here, unlike most lookups in this file; zokusei and age
                /// go to the library unchanged.
                /// </summary>
                public static double AccumulationEnergy(string central, string zokusei, int age)
                {

                    return SOLRIDOR_NETstandard.KIJUN.KCAL.ACCUMULATION_ENERGY.AccumulationEnergy(MASTER(central), zokusei, age);
                }
            }

            /// <summary>
            /// Extra energy per addition, looked up together with the attribute-to-addition mapping
            /// from ZOKUSEI.
            /// </summary>
            public static class ADDITION_ENERGY
            {


                /// <summary>
                /// Cached bag, built on the first MASTER call and reused afterwards.
                /// </summary>
                private static SOLRIDOR_NETstandard.textbag obj;

                private static SOLRIDOR_NETstandard.textbag MASTER(string central)
                {
                    if (obj == null)
                    {
                        string folder = @"KCAL_AdditionEnergy";

                        string file = @"KCAL_AdditionEnergy.csv";
                        string default_string = @",加算属性,出典,デフォルト値,1,2,3" + "\r\n" +
                                                "1,妊娠初期,厚生労働省「日本人の食事摂取基準（２０１５年版）の概要\u3000７３ページ,50,50,50,50" +
                                                "\r\n" +
                                                "2,妊娠中期,厚生労働省「日本人の食事摂取基準（２０１５年版）の概要\u3000７３ページ,250,250,250,250" +
                                                "\r\n" +
                                                "3,妊娠後期,厚生労働省「日本人の食事摂取基準（２０１５年版）の概要\u3000７３ページ,450,450,450,450" +
                                                "\r\n" +
                                                "4,授乳,厚生労働省「日本人の食事摂取基準（２０１５年版）の概要\u3000７３ページ,350,350,350,350";

                        //パスを作る

                        string first_path = central + @"\".Substring(0, 1) + folder;

                        if (System.IO.Directory.Exists(first_path) == false)
                        {

                            System.IO.Directory.CreateDirectory(first_path);

                        }


                        string second_path = first_path + @"\".Substring(0, 1) + file;

                        //ファイルを読む
                        string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                        //データがない場合、あるいは空欄の場合の対処

                        if (text == null || text.Equals(""))
                        {
                            //default値をテキストファイルに登録する
                            WPF_GENERIC.VOID.textTOfile(second_path, default_string);

                            //テキストファイルをふたたび読む
                            text = WPF_GENERIC.STRING.fileTOtext(second_path, "");
                        }



                        //テキストの読み込み
                        obj = new SOLRIDOR_NETstandard.textbag();

                        // Parsed with the usual settings after any default write-back, so the bag
                        // matches the file.
                        obj.set(text, 0, 1, 0, "\r\n", ",", "=", "-");
                        //0行スタート、１行目からキーワード、0桁目キーワード、行区切りは改行、桁区切りは、、加算区切りはイコール、空欄区切りはマイナス
                    }

                    return obj;
                }


                /// <summary>
                /// Same pattern as the other KCAL saves: a fixed backup name, no exception
                /// handling, and no write when the save output is empty.
                /// </summary>
                private static bool SAVE(string central)
                {
                    //パスを作る
                    string folder = @"KCAL_AdditionEnergy";

                    string first_path = central + @"\".Substring(0, 1) + folder;

                    if (System.IO.Directory.Exists(first_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(first_path);

                    }

                    string file = @"KCAL_AdditionEnergy.csv";

                    string second_path = first_path + @"\".Substring(0, 1) + file;

                    //バックアップを保存する
                    string backup_path = first_path + @"\".Substring(0, 1) + @"Backup";

                    if (System.IO.Directory.Exists(backup_path) == false)
                    {

                        System.IO.Directory.CreateDirectory(backup_path);

                    }
                    string backup_file = @"KCAL_AdditionEnergy.csv";
                    string third_path = backup_path + @"\".Substring(0, 1) + backup_file;

                    string sample = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    // The backup is taken before MASTER is consulted, so an unloaded table may be
                    // seeded afterwards.
                    WPF_GENERIC.VOID.textTOfile(third_path, sample);

                    //古い設定値をフォルダ内のキロカロリー基準クラスのストリングに移し、これに新しいのを足して合体させる。

                    SOLRIDOR_NETstandard.textbag bag = MASTER(central);

                    string text = WPF_GENERIC.STRING.fileTOtext(second_path, "");

                    string text2 = bag.save(text, "");


                    if (text2 == null || text2.Equals(""))
                    {

                        return false;
                    }

                    else
                    {
                        //あるいはセーブ

                        WPF_GENERIC.VOID.textTOfile(second_path, text2);

                        return true;
                    }



                }

                /// <summary>
                /// zokuseiTOaddition has the shape returned by ZOKUSEI.zokuseiANDaddition. It is
                /// forwarded with the attribute, the addition and err, so the library can relate
                /// the addition to the attribute before reading the energy table.
                /// </summary>
                public static double ADDITION_energy(string central, Dictionary<string, List<string>> zokuseiTOaddition, string zokusei, string addition, double err)
                {
                    return SOLRIDOR_NETstandard.KIJUN.KCAL.ADDITION_ENERGY.ADDITION_energy(MASTER(central), zokuseiTOaddition, zokusei, addition, err);
                }
            }

        }

    }
}
