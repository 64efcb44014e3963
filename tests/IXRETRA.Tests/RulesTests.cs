/*
 * Checks how textbag parses, looks up and saves a small comma-separated table, and that
 * GENERIC.INTEGER.strTOint falls back to its error value on anything that is not an integer.
 */
using SOLRIDOR_NETstandard;
using Xunit;

namespace IXRETRA.Tests
{
    public class RulesTests
    {
        /// <summary>
        /// The table has a header row, a repeated key "1" on its last row, a "-" cell and an empty
        /// cell.
        /// </summary>
        private const string 表 = ",名前,値\r\n2,にばん,1=2\r\n1,いちばん,-\r\n3,さんばん,\r\n1,重複,9\r\n";

        [Fact]
        public void textbagは行の順のキーで引き空欄はerr()
        {
            var HSbag = new textbag();
            HSbag.set(表, 0, 1, 0, "\r\n", ",", "=", "-");
            // Keys come back in first-seen row order; the repeated "1" adds no key.
            Assert.Equal(new[] { "2", "1", "3" }, HSbag.keys());
            // "=" splits the cell into separate values.
            Assert.Equal(new[] { "1", "2" }, HSbag.values("2", "値", null));
            // The first row for a key wins over the later duplicate.
            Assert.Equal(new[] { "いちばん" }, HSbag.values("1", "名前", null));
            // A "-" cell reads as null, the same as a blank cell, an unknown key or an unknown
            // column.
            Assert.Null(HSbag.values("1", "値", null));
            Assert.Null(HSbag.values("3", "値", null));
            Assert.Null(HSbag.values("4", "値", null));
            Assert.Null(HSbag.values("2", "無い桁", null));
        }

        [Fact]
        public void textbagのsaveはキーの行を上書きし無い行を足す()
        {
            var HSbag = new textbag();
            HSbag.set(表, 0, 1, 0, "\r\n", ",", "=", "-");
            // Template rows whose keys are in the bag are overwritten, other template rows are
            // kept, and the remaining bag keys are appended in order with no trailing line break.
            Assert.Equal(",名前,値\r\n1,いちばん,-\r\n5,ごばん,5\r\n2,にばん,1=2\r\n3,さんばん,",
                HSbag.save(",名前,値\r\n1,古い,0\r\n5,ごばん,5", "err"));
            Assert.Equal("err", HSbag.save(null, "err"));
        }

        [Fact]
        public void strTOintは整数でなければerr()
        {
            Assert.Equal(-12, GENERIC.INTEGER.strTOint("-12", 0));
            Assert.Equal(0, GENERIC.INTEGER.strTOint("1.5", 0));
            Assert.Equal(0, GENERIC.INTEGER.strTOint("", 0));
            Assert.Equal(0, GENERIC.INTEGER.strTOint(null, 0));
        }
    }
}
