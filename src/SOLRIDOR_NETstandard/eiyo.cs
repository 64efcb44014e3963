/*
 * Nutrient value type whose equality and hash use only the name, so instances with the same name
 * and different units act as one dictionary key.
 */
namespace SOLRIDOR_NETstandard
{
    /// <summary>
    /// 栄養素(名前と単位/名前が同じなら等しい)
    /// </summary>
    public class eiyo
    {
        /// <summary>
        /// 名前
        /// </summary>
        public string name { get; }

        /// <summary>
        /// 単位
        /// </summary>
        public string unit { get; }

        public eiyo(string name, string unit)
        {
            this.name = name;
            this.unit = unit;
        }

        public override bool Equals(object obj)
        {
            var HSeiyo = obj as eiyo;
            // The unit is ignored, e.g. eiyo("鉄", "mg") equals eiyo("鉄", "μg").
            return HSeiyo != null && HSeiyo.name == name;
        }

        public override int GetHashCode()
        {
            // A null name hashes like the empty string, and two instances with null names compare
            // equal.
            return (name ?? "").GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }
    }
}
