/*
 * W3.CSS helper: turns a stored W3.CSS colour setting (#rrggbb, rrggbb or a W3.CSS colour
 * name such as w3-red or red) into a 6-digit hex colour without '#'.
 */
using System.Collections.Generic;

namespace DALogic.Web.W3CSS
{
    public class W3CSSUtil
    {
        // the colour classes of W3.CSS 4
        private static readonly Dictionary<string, string> Colors = new Dictionary<string, string>
        {
            { "red", "f44336" }, { "pink", "e91e63" }, { "purple", "9c27b0" }, { "deep-purple", "673ab7" },
            { "indigo", "3f51b5" }, { "blue", "2196f3" }, { "light-blue", "87ceeb" }, { "cyan", "00bcd4" },
            { "aqua", "00ffff" }, { "teal", "009688" }, { "green", "4caf50" }, { "light-green", "8bc34a" },
            { "lime", "cddc39" }, { "sand", "fdf5e6" }, { "khaki", "f0e68c" }, { "yellow", "ffeb3b" },
            { "amber", "ffc107" }, { "orange", "ff9800" }, { "deep-orange", "ff5722" }, { "blue-grey", "607d8b" },
            { "brown", "795548" }, { "light-grey", "f1f1f1" }, { "grey", "9e9e9e" }, { "dark-grey", "616161" },
            { "black", "000000" }, { "white", "ffffff" }, { "pale-red", "ffdddd" }, { "pale-green", "ddffdd" },
            { "pale-yellow", "ffffcc" }, { "pale-blue", "ddffff" }
        };

        public string GetHtmlColorFromString(string colorSetting)
        {
            string s = colorSetting.Trim().ToLowerInvariant();
            if (s.StartsWith("w3-"))
            {
                s = s.Substring(3);
            }
            if (Colors.TryGetValue(s, out string hex))
            {
                return hex;
            }
            return s.TrimStart('#');
        }
    }
}
