/*
 * Tests for file, download, translation-logging and life-game helpers, each working under fresh
 * temp paths. The translation test relies on language_translation recording the words it cannot
 * translate across calls. The export method writes those words out and moves the previous export
 * into a backup folder first. The life-game test relies on NameArr creating its pattern CSV in the
 * given folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using IXRETRA;
using Xunit;

namespace IXRETRA.Tests
{
    public class GenericTests
    {
        [Fact]
        public void テキストをファイルに書いて読む()
        {
            var HSpath = Path.GetTempFileName();
            // GetTempFileName creates an empty file, which textTOfile overwrites; the CR LF and
            // the Japanese text must come back unchanged.
            WPF_GENERIC.VOID.textTOfile(HSpath, "日本語\r\ntext");
            Assert.Equal("日本語\r\ntext", WPF_GENERIC.STRING.fileTOtext(HSpath, "err"));
            // A missing path returns the fallback rather than throwing.
            Assert.Equal("err", WPF_GENERIC.STRING.fileTOtext(HSpath + "無い", "err"));
        }

        [Fact]
        public void ファイルのURLをダウンロードする()
        {
            var HSpath = Path.GetTempFileName();
            WPF_GENERIC.VOID.textTOfile(HSpath, "ダウンロード");
            Assert.Equal("ダウンロード", WPF_GENERIC.STRING.download(new Uri(HSpath).AbsoluteUri, "err"));
            Assert.Equal("err", WPF_GENERIC.STRING.download(new Uri(HSpath + "無い").AbsoluteUri, "err"));
        }

        [Fact]
        public async Task HTTPでダウンロードする()
        {
            // The port is random in 20000–39999 (Next excludes the upper bound), which lowers the
            // chance of a clash with another listener.
            var HSport = new Random().Next(20000, 40000);
            var HSprefix = "http://127.0.0.1:" + HSport + "/";
            using (var HSlistener = new HttpListener())
            {
                HSlistener.Prefixes.Add(HSprefix);
                HSlistener.Start();
                // GetContext blocks until the request from download arrives, so the server runs on
                // a pool thread while the test calls download.
                var HSserve = Task.Run(() =>
                {
                    var HScontext = HSlistener.GetContext();
                    var HSbody = Encoding.UTF8.GetBytes("サーバー");
                    HScontext.Response.OutputStream.Write(HSbody, 0, HSbody.Length);
                    HScontext.Response.Close();
                });
                Assert.Equal("サーバー", WPF_GENERIC.STRING.download(HSprefix + "a.txt", "err"));
                // Awaiting after the assertion surfaces any server exception and lets the task
                // finish before the listener is disposed.
                await HSserve;
            }
        }

        [Fact]
        public void 翻訳できなかった語を書き出しふたたびでバックアップする()
        {
            Assert.Equal("Male", SOLRIDOR_NETstandard.GENERIC.STRING.language_translation(false, "男性"));
            Assert.Equal("グライダー", SOLRIDOR_NETstandard.GENERIC.STRING.language_translation(true, "Glider"));
            // A word with no translation comes back unchanged and is recorded for export.
            Assert.Equal("未知の語", SOLRIDOR_NETstandard.GENERIC.STRING.language_translation(false, "未知の語"));

            var HSfolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var HSout = Path.Combine(HSfolder, "CouldNotTranslateText(BCA08BD3-0653-4908-BE66-D995FDCA31B4)");
            // The export writes one file under the fixed subfolder name. It holds the unknown word
            // but not 男性, which had a translation.
            WPF_GENERIC.STRING.クlanguage_translation_CouldNotTranslate_TOtext(HSfolder);
            var HSfirst = Directory.GetFiles(HSout).Single();
            var HSfirstText = File.ReadAllText(HSfirst);
            Assert.Contains("未知の語", HSfirstText);
            Assert.DoesNotContain("男性", HSfirstText);

            SOLRIDOR_NETstandard.GENERIC.STRING.language_translation(false, "二つめの語");
            // A line added to the exported file checks that the next export keeps words from the
            // previous file.
            File.WriteAllText(HSfirst, HSfirstText + "\r\n前回だけの語");
            WPF_GENERIC.STRING.クlanguage_translation_CouldNotTranslate_TOtext(HSfolder);

            // The second export moves the old file, under its own name, into a Backup_ folder. It
            // leaves one new file that merges the edited old content with the new word and lists
            // 未知の語 exactly once.
            var HSbackup = Directory.GetDirectories(HSout, "Backup_*").SelectMany(Directory.GetFiles).Single();
            Assert.Equal(Path.GetFileName(HSfirst), Path.GetFileName(HSbackup));
            var HSsecond = File.ReadAllText(Directory.GetFiles(HSout).Single());
            Assert.Contains("前回だけの語", HSsecond);
            Assert.Contains("二つめの語", HSsecond);
            Assert.Single(HSsecond.Split(new[] { "\r\n" }, StringSplitOptions.None), HSline => HSline == "未知の語");
        }

        [Fact]
        public void ライフゲームの名前とパターン()
        {
            var HScentral = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(HScentral);
            // NameArr lists names in Japanese with true and in English with false, and creates
            // LIFEGAME/LIFEGAME.csv in the central folder.
            Assert.Contains("グライダー", WPF_LIFEGAME.NameArr(HScentral, true, null));
            Assert.Contains("Glider", WPF_LIFEGAME.NameArr(HScentral, false, null));
            Assert.True(File.Exists(Path.Combine(HScentral, "LIFEGAME", "LIFEGAME.csv")));

            var HSglider = WPF_LIFEGAME.NameToPattern(HScentral, "Glider", false, null);
            // Each array is one row of cells, true for a live cell; the three rows together form
            // the glider.
            Assert.Equal(new[] { false, true, false }, HSglider[0]);
            Assert.Equal(new[] { false, false, true }, HSglider[1]);
            Assert.Equal(new[] { true, true, true }, HSglider[2]);
            Assert.Null(WPF_LIFEGAME.NameToPattern(HScentral, "無いパターン", true, null));
            // The flag picks the language the name is looked up in, as with NameArr, so the
            // English name with true finds nothing and null is returned.
            Assert.Null(WPF_LIFEGAME.NameToPattern(HScentral, "Glider", true, null));
        }
    }
}
