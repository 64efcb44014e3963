/*
 * Lazily builds one shared textbag from a LIFEGAME.csv file under the given central folder,
 * seeding that file with LIFEGAME.DEFAULT() when it reads back empty. Both public methods pass
 * that cached bag to LIFEGAME.
 */
using System.IO;
using System.Windows.Forms;
using SOLRIDOR_NETstandard;

namespace IXRETRA
{
  public static class WPF_LIFEGAME
  {
    /// <summary>
    /// Cache set on the first MASTER call; later calls reuse it and ignore their central argument.
    /// </summary>
    static textbag クMASTER;
    static textbag MASTER(string central)
    {
      if (クMASTER == null)
      {
        string 文 = LIFEGAME.DEFAULT();

        // The Substring(0, 1) of @"\" is a single backslash, giving central\LIFEGAME.
        string dir = central + @"\".Substring(0, 1) + @"LIFEGAME";
        if (Directory.Exists(dir) == false)
        {
          Directory.CreateDirectory(dir);
        }

        string file = dir + @"\".Substring(0, 1) + @"LIFEGAME.csv";
        string s = WPF_GENERIC.STRING.fileTOtext(file, "");
        // A null or empty read writes the default text, then rereads the file.
        if ((s == null) || (s.Length == 0))
        {
          WPF_GENERIC.VOID.textTOfile(file, 文);
          s = WPF_GENERIC.STRING.fileTOtext(file, "");
        }

        クMASTER = new textbag();
        クMASTER.set(s, 0, 1, 0, "\r\n", ",", "=", "-");
      }
      return クMASTER;
    }

    public static string[] NameArr(string central, bool jaTRUEenFALSE, string[] err)
    {
      return LIFEGAME.NameArr(MASTER(central), jaTRUEenFALSE, err);
    }

    public static bool[][] NameToPattern(string central, string HSname, bool jaTRUEenFALSE, bool[][] err)
    {
      return LIFEGAME.NameToPattern(MASTER(central), HSname, jaTRUEenFALSE, err);
    }
  }
}
