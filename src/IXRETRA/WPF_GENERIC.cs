/*
 * Static helpers for a WPF desktop app, grouped into the nested static classes BOOL and VOID of
 * the partial class WPF_GENERIC. BOOL asks yes/no questions and runs E_START. E_START checks the
 * OS caption through WMI and two CLSID registry entries, then shows a modal form and may launch a
 * setup program. VOID swaps control text through the shared translation routine and shows message
 * boxes. It also runs OS-dependent prompts that open a URL or a setup program beside the entry
 * assembly, loops an arithmetic quiz until it is answered, writes UTF-8 text files and draws a
 * horizontal bar chart into a StackPanel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace IXRETRA
{
    /// <summary>
    /// WPF 独自機能
    /// </summary>
    public partial class WPF_GENERIC
    {
        /// <summary>
        /// WPF 独自機能(BOOL型)
        /// </summary>
        public static class BOOL
        {
            /// <summary>
            /// 質問する
            /// </summary>
            /// <param name="title">タイトル</param>
            /// <param name="text">質問内容</param>
            /// <returns>回答(Yes==True)</returns>
            public static bool question_yesno(string title, string text)
            {
                // Only MessageBoxResult.Yes maps to true; any other result of the Yes/No box gives
                // false.
                if (MessageBox.Show(text, title, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            /// <summary>
            /// eStart型を導入しているか確認する(無ければ警告, 条件が合うかったらあるいはBooleanが真ならFalse)
            /// </summary>
            /// <returns></returns>
            public static bool E_START()
            {
                // HSret is false on every return taken before the form is shown, and set to true
                // once the form has been shown whatever the answer. The result therefore tells the
                // caller whether the prompt appeared, not whether anything was installed.
                var HSret = false;

                //確認
                try
                {
                    // Reads the Caption of the first Win32_OperatingSystem instance through WMI.
                    // Only a caption containing one of the four Windows 7/10 spellings lets the
                    // method continue; any other caption returns false. An exception in the query
                    // is swallowed, so a failed WMI read carries on as if the OS matched.
                    var mc = new System.Management.ManagementClass("Win32_OperatingSystem");
                    var moc = mc.GetInstances();
                    //1になる
                    var strCaption = "";
                    // Only the first instance is read and the loop breaks after it. With no
                    // instances the caption stays empty, no spelling is found and the method
                    // returns false.
                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        strCaption = mo["Caption"].ToString();
                        break;
                    }
                    if (strCaption.IndexOf("Windows 7") != -1 ||
                        strCaption.IndexOf("Windows7") != -1 ||
                        strCaption.IndexOf("Windows 10") != -1 ||
                        strCaption.IndexOf("Windows10") != -1)
                    {
                        //機能を実行
                        //Win10/7である場合は実行
                    }
                    else
                    {
                        return HSret;
                    }
                }
                catch
                {

                }

                try
                {
                    // Lists every subkey name under HKEY_CLASSES_ROOT\CLSID and returns false
                    // without prompting if either of the two listed CLSIDs is registered. Any
                    // exception here, including a missing CLSID key, is swallowed and the prompt
                    // goes ahead.
                    var HSclsids = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID", false).GetSubKeyNames().ToList();
                    if (HSclsids.Contains(@"{B83FC273-3522-4CC6-92EC-75CC86678DA4}") ||
                        HSclsids.Contains(@"{2ACECADE-0BC7-4c6f-95CF-A221CC161B52}")
                    )
                    {
                        return HSret;
                    }
                }
                catch
                {

                }

                // The form is shown modally, topmost and centered on screen. Its answer member is
                // read only after ShowDialog returns, so it holds the user's choice.
                var HSmessage = new message_E_START();

                HSmessage.TopMost = true;
                HSmessage.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                HSmessage.ShowDialog();
                var HSanswer = HSmessage.グanswer;

                HSret = true;

                // A false answer returns true without launching the setup program.
                if (HSanswer == false)
                {
                    return HSret;
                }

                //eStartをインストール
                try
                {
                    // The setup executable is looked up in the folder of the entry assembly and
                    // started with "/S" and two identifier arguments. If Process.Start throws, for
                    // example because the file is missing, the message appears in an error box
                    // with the Hand icon and the method still returns true.
                    var HSexe = System.Reflection.Assembly.GetEntryAssembly().Location;
                    System.Diagnostics.Process.Start(Path.Combine(Path.GetDirectoryName(HSexe), "ESTARTsetup_common.exe"), "/S YOUR_PARTNER_ID YOUR_PARTNER_ID__soft");

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
                }

                return HSret;
            }
        }
        /// <summary>
        /// WPF 独自機能(VOID型)
        /// </summary>
        public static class VOID
        {
            /// <summary>
            /// インターフェースを翻訳(日本語かその他)
            /// </summary>
            /// <param name="TOjapanese">日本語に翻訳</param>
            /// <param name="radio">radio</param>
            public static void language_translation(bool TOjapanese, Button radio)
            {
                // Round trip for a Button: Content is turned into text with ToString, passed
                // through the library translation in the direction set by TOjapanese, and written
                // back. Non-string content is therefore replaced by a plain string, and null
                // Content throws a NullReferenceException.
                var text = radio.Content.ToString();
                text = SOLRIDOR_NETstandard.GENERIC.STRING.language_translation(TOjapanese, text);
                radio.Content = text;
            }
            /// <summary>
            /// インターフェースを翻訳(日本語かその他)
            /// </summary>
            /// <param name="TOjapanese">日本語に翻訳</param>
            /// <param name="radio">radio</param>
            public static void language_translation(bool TOjapanese, System.Windows.Controls.RadioButton radio)
            {
                // Same round trip as the Button overload, applied to a RadioButton's Content.
                var text = radio.Content.ToString();
                text = SOLRIDOR_NETstandard.GENERIC.STRING.language_translation(TOjapanese, text);
                radio.Content = text;
            }
            /// <summary>
            /// インターフェースを翻訳(日本語かその他)
            /// </summary>
            /// <param name="TOjapanese">日本語に翻訳</param>
            /// <param name="obj">obj</param>
            public static void language_translation(bool TOjapanese, System.Windows.Controls.CheckBox obj)
            {
                // Same round trip for a CheckBox's Content.
                var text = obj.Content.ToString();
                text = SOLRIDOR_NETstandard.GENERIC.STRING.language_translation(TOjapanese, text);
                obj.Content = text;
            }
            /// <summary>
            /// インターフェースを翻訳(日本語かその他)
            /// </summary>
            /// <param name="TOjapanese">日本語に翻訳</param>
            /// <param name="obj">obj</param>
            public static void language_translation(bool TOjapanese, System.Windows.Controls.TextBlock obj)
            {
                // A TextBlock is read and written through Text rather than Content, so any
                // formatted Inlines are replaced by the single translated string.
                var text = obj.Text;
                text = SOLRIDOR_NETstandard.GENERIC.STRING.language_translation(TOjapanese, text);
                obj.Text = text;
            }
            /// <summary>
            /// メッセージ表示
            /// </summary>
            /// <param name="title">タイトル</param>
            /// <param name="data">メッセージ</param>
            public static void message(string title, string data)
            {
                // MessageBox.Show takes the body first, so data becomes the message text and title
                // the caption; only an OK button is offered.
                MessageBox.Show(data, title, MessageBoxButton.OK);
                return;
            }
            /// <summary>
            /// エラーウインドウ
            /// </summary>
            /// <param name="title">タイトル</param>
            /// <param name="data">内容</param>
            /// <param name="exclamationTRUEerrorFALSE">TRUEになると警告表示(通常)FALSEになるとエラーウインドウの描画が変わる。</param>
            public static void messageErr(string title, string data, bool exclamationTRUEerrorFALSE)
            {
                // true picks the Exclamation icon and false the Hand (error) icon; text, caption
                // and button are the same either way.
                if (exclamationTRUEerrorFALSE == true)
                {
                    MessageBox.Show(data, title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    MessageBox.Show(data, title, MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                return;
            }
            /// <summary>
            /// UWP版へ誘導する
            /// </summary>
            /// <param name="uwpurl">UWP版のURL</param>
            public static void UWP_induction(string uwpurl)
            {

                //確認
                try
                {
                    // Same WMI caption check as E_START, narrowed to the two Windows 10 spellings.
                    // Any other caption returns at once, while a failing query falls through to
                    // the question below.
                    var mc = new System.Management.ManagementClass("Win32_OperatingSystem");
                    var moc = mc.GetInstances();
                    //1になる
                    var strCaption = "";
                    foreach (System.Management.ManagementObject mo in moc)
                    {
                        strCaption = mo["Caption"].ToString();
                        break;
                    }
                    if (strCaption.IndexOf("Windows 10") != -1 ||
                        strCaption.IndexOf("Windows10") != -1)
                    {
                        //機能を実行
                        //Win10である場合は実行
                    }
                    else
                    {
                        return;
                    }
                }
                catch
                {

                }

                // Only a Yes answer opens uwpurl through the shell with Process.Start. An
                // exception from that call is swallowed, so a bad URL gives no feedback.
                if (System.Windows.MessageBox.Show("お客様がご使用のOSはWindows 10であることが検出されました。\r\nWindows 10の場合、Windows 10用本ソフトウェアの利用をおすすめいたします。\r\n本ソフトウェアのWindows 10版をダウンロードしますか？（ダウンロードサイトへ移動します）", "", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                {

                    try
                    {
                        System.Diagnostics.Process.Start(uwpurl);

                    }
                    catch
                    {

                    }

                }


                return;
            }
            /// <summary>
            /// JWord_plugin：プラグインを入れていなければ誘導する
            /// </summary>
            public static void JWord_plugin()
            {

                // Both CLSID keys are opened read-only under HKEY_CLASSES_ROOT, and the offer runs
                // when either key is missing. This is the reverse of E_START, which skips its
                // prompt when either entry is present.
                var x1 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"\CLSID\{B83FC273-3522-4CC6-92EC-75CC86678DA4}", false);
                var x2 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"\CLSID\{2ACECADE-0BC7-4c6f-95CF-A221CC161B52}", false);

                if (x1 == null || x2 == null)
                {

                    // The offer is limited to Win32NT platforms and to a version number built as
                    // Major + Minor / 10. For example, 6.1 gives 6 + 0.1 × 1 = 6.1 and 10.0 gives
                    // 10. Only values from 6.1 to 10 inclusive go on, so 6.0 shows nothing.
                    OperatingSystem os = System.Environment.OSVersion;

                    if (os.Platform == PlatformID.Win32NT)
                    {

                        var jj = Convert.ToDecimal(os.Version.Major);
                        jj = jj + (Convert.ToDecimal(1) / 10) * os.Version.Minor;

                        if (Convert.ToDecimal(6.1) <= jj && jj <= Convert.ToDecimal(10))
                        {
                            // An information box with only OK comes first, then two independent
                            // Yes/No questions. The first opens the terms page in the default
                            // handler; the second starts the setup program next to the entry
                            // assembly with "/S" and two identifier arguments. Exceptions from
                            // these Process.Start calls are not caught here and reach the caller.
                            System.Windows.Forms.MessageBox.Show("JWord は、特定のキーワードで目的の Web サイトに素早くアクセスするためのサービスです。\r\n膨大なキーワードを登録しているため、会社や商品やサービスなどの名前をそのまま入力すれば、該当する Web ページを直接表示します。\r\n今回ご案内する JWord プラグインは、Internet Explorer のアドレスバーに入力したキーワードで JWord 検索を実行するためのプログラムです。\r\n\r\nJWord プラグインをインストールして、キーワードによるダイレクトアクセスを体験してください。\r\nインストールもアップデートも無料であり、ユーザー登録などの手続きも必要ありません。\r\n\r\nJWord プラグインを利用したサービスの詳細は、以下のリンクを参照してください。\r\nhttp://www.jword.jp/intro/\r\n\r\nまた、インストールする前には、必ず、以下の利用規約を参照してください。\r\nhttp://www.jword.jp/install/agreement.htm", "");

                            if (System.Windows.MessageBoxResult.Yes == System.Windows.MessageBox.Show("JWord プラグインの利用規約(http://www.jword.jp/install/agreement.htm)を表示しますか？", "", System.Windows.MessageBoxButton.YesNo))
                            {
                                System.Diagnostics.Process.Start("http://www.jword.jp/install/agreement.htm");
                            }

                            if (System.Windows.MessageBoxResult.Yes == System.Windows.MessageBox.Show("JWord プラグインをインストールしますか？", "", System.Windows.MessageBoxButton.YesNo))
                            {
                                System.Diagnostics.Process.Start(Path.Combine(Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location), "jword2setup_common.exe"), "/S solridor solridor__soft");
                            }


                        }
                    }
                }
            }
            /// <summary>
            /// 問題をだす簡易的セキュリティ
            /// </summary>
            public static void Quiz()
            {

                // The loop below repeats until one question is answered correctly; a correct
                // answer is the only normal exit.
                System.Windows.MessageBox.Show("体験版では。本機能を使用するにあたり出題する問題に正解していただきます。1問正解で機能を使用できます。");

                var answer = false;
                do
                {

                    answer = false;
                    var selection = 0;
                    {

                        // selection is the sum of 100 random bytes, between 0 and 25,500, taken
                        // modulo 4, so it lands in 0..3. Because the sum is never negative, Abs
                        // does not change it.
                        var rng = new System.Security.Cryptography.RNGCryptoServiceProvider();

                        var bytes = new byte[100];
                        rng.GetBytes(bytes);
                        foreach (var number in bytes)
                        {
                            selection = selection + number;
                        }
                        selection = System.Math.Abs(selection % 4);
                    }
                    // numbers holds 0..999. Each arithmetic question shuffles it by ordering on
                    // fresh Guids, takes the first and last entries, adds 10 and keeps the last
                    // digit. For example, 437 gives 447 % 10 = 7, so both operands are digits 0..9
                    // and may be equal.
                    int[] numbers = new int[1000];
                    for (var i = 0; i <= numbers.Length - 1; i++)
                    {
                        numbers[i] = i;
                    }

                    if (selection == 0)
                    {
                        numbers = numbers.OrderBy(i => Guid.NewGuid()).ToArray();
                        var num1 = numbers[0] + 10;
                        var num2 = numbers[numbers.Length - 1] + 10;
                        num1 = num1 % 10;
                        num2 = num2 % 10;

                        // The typed answer is parsed with Int32.MinValue as the fallback, and no
                        // sum from 0 to 18 can equal that value. Blank, cancelled or non-numeric
                        // input therefore counts as wrong and the loop asks again.
                        answer = SOLRIDOR_NETstandard.GENERIC.INTEGER.strTOint(WPF_GENERIC.STRING.InputBox(num1.ToString() + "+" + num2.ToString() + "は、いくらか？", ""), Int32.MinValue) == num1 + num2;

                    }
                    else if (selection == 1)
                    {
                        numbers = numbers.OrderBy(i => Guid.NewGuid()).ToArray();
                        var num1 = numbers[0] + 10;
                        var num2 = numbers[numbers.Length - 1] + 10;
                        num1 = num1 % 10;
                        num2 = num2 % 10;

                        // Same parsing for subtraction; the expected result ranges from -9 to 9,
                        // e.g. 3-8 expects -5.
                        answer = SOLRIDOR_NETstandard.GENERIC.INTEGER.strTOint(WPF_GENERIC.STRING.InputBox(num1.ToString() + "-" + num2.ToString() + "は、いくらか？", ""), Int32.MinValue) == num1 - num2;

                    }
                    else if (selection == 2)
                    {

                        // Selections 2 and 3 ask nothing and leave answer false, so those draws
                        // simply start another iteration.
                        answer = false;
                    }
                    else if (selection == 3)
                    {

                        answer = false;
                    }


                } while (answer == false);

            }

            /// <summary>
            /// テキストをファイルに書き込む
            /// </summary>
            /// <param name="path">パス</param>
            /// <param name="text">データ</param>
            public static void textTOfile(string path, string text)
            {
                // WriteAllText creates or overwrites the file, and Encoding.UTF8 writes a byte
                // order mark before the text. The target folder must already exist, otherwise an
                // exception is thrown.
                System.IO.File.WriteAllText(path, text, System.Text.Encoding.UTF8);
            }

            /// <summary>
            /// 辞書をグラフにする
            /// </summary>
            /// <param name="HSdic">辞書(Key=項目名1 Value=数値1)</param>
            /// <param name="HSpanel">表示するパネル</param>
            public static void dicTOgraph(Dictionary<string, double> HSdic, StackPanel HSpanel)
            {
                //初期化
                HSpanel.Children.Clear();

                //呼び出し元の辞書は変えず, 写しをずらす
                var HSvalues = HSdic;
                // HSvalues keeps the caller's dictionary so the value labels below show original
                // numbers. HSdic is rebound to a copy, so the shift to non-negative values never
                // touches the caller's data.
                HSdic = new Dictionary<string, double>(HSdic);

                //値の構築(キーの取得)
                var keys = HSdic.Keys.ToList();
                // Maximum and minimum start at the opposite extremes so the first value sets both.
                // With an empty dictionary they stay there, the shift is skipped and no rows are
                // drawn.
                double maxvalue = Double.MinValue;
                double minvalue = Double.MaxValue;
                for (var i = 0; i <= keys.Count - 1; i++)
                {
                    maxvalue = Math.Max(maxvalue, HSdic[keys[i]]);
                    minvalue = Math.Min(minvalue, HSdic[keys[i]]);
                }
                //マイナスを含む場合
                for (var i = 0; i <= keys.Count - 1 && minvalue < 0; i++)
                {
                    //0以上に変換する
                    HSdic[keys[i]] = HSdic[keys[i]] + -1 * minvalue;
                }

                //マイナスを含んでいた場合は最大値と最小値もずらす
                if (minvalue < 0)
                {
                    // When any value was negative, every value was raised by -minvalue, so max and
                    // min move with them. For example, {a: -5, b: 15} becomes {a: 0, b: 20}, with
                    // max 20 and min 0.
                    maxvalue = maxvalue + -1 * minvalue;
                    minvalue = minvalue + -1 * minvalue;
                }

                //キーの配置順を決める
                keys.Sort();

                // Rows follow the keys sorted by List.Sort's default culture-aware string
                // comparison. Each key adds three children in turn: its name, an orange bar 10
                // high indented 10 from the left, and the original value aligned right.
                for (var i = 0; i <= keys.Count - 1; i++)
                {
                    try
                    {
                        //行タイトルを描画
                        var xx1 = new TextBlock();
                        xx1.Text = keys[i];
                        HSpanel.Children.Add(xx1);

                        //グラフを描く
                        var grid1 = new Grid();
                        //長さを可変にする
                        grid1.Background = System.Windows.Media.Brushes.Orange;
                        // Bar width is 80% of the panel's Width scaled by value / max. For
                        // example, Width 500 and value 10 of max 20 give 400 × 0.5 = 200. When
                        // every value is 0, 0 / 0 yields NaN, which WPF treats as automatic width.
                        // An exception while building a row is swallowed, leaving that row's
                        // earlier children in the panel.
                        grid1.Width = (HSpanel.Width / 100) * 80;
                        grid1.Width = grid1.Width * (HSdic[keys[i]] / maxvalue);
                        grid1.Height = 10;
                        grid1.HorizontalAlignment = HorizontalAlignment.Left;
                        var tmb1 = new Thickness(10, 0, 0, 0);
                        grid1.Margin = tmb1;
                        HSpanel.Children.Add(grid1);

                        //値を描画
                        var xx1_1 = new TextBlock();
                        xx1_1.HorizontalAlignment = HorizontalAlignment.Right;
                        //金額を表示
                        xx1_1.Text = HSvalues[keys[i]].ToString();
                        HSpanel.Children.Add(xx1_1);

                    }
                    catch
                    {

                    }



                }





            }
        }
    }
}
