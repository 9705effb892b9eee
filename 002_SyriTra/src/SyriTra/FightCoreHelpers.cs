using System.Collections.Generic;
using UnityEngine;

namespace SyriTra
{
    /// <summary>
    /// Parsing of the table strings: "a|b|c" id lists and "r|g|b[|a]" colours (0-255).
    /// </summary>
    public static class FightCoreHelpers
    {
        /// <summary>
        /// "3|7" gives [3, 7]; null or empty gives an empty list. A piece that is not a number throws.
        /// </summary>
        public static List<int> SplitString2IntList(this string str, char separator)
        {
            var list = new List<int>();
            if (string.IsNullOrEmpty(str))
            {
                return list;
            }
            foreach (var item in str.Split(separator))
            {
                list.Add(int.Parse(item));
            }
            return list;
        }

        /// <summary>
        /// "255|76|253" gives that colour, opaque; a fourth piece is the alpha.
        /// </summary>
        public static Color StringColor2Color(this string str, char separator)
        {
            var parts = str.Split(separator);
            float Part(int i) => i < parts.Length ? float.Parse(parts[i], System.Globalization.CultureInfo.InvariantCulture) / 255f : 1f;
            return new Color(Part(0), Part(1), Part(2), Part(3));
        }
    }
}
