/*
 * String helpers for generated web pages: currency signs as entities, HTML escaping,
 * Base64 for hidden fields and removal of tags.
 */
using System;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace DALogic.Web
{
    public static class WebStringUtils
    {
        /// <summary>
        /// Replaces currency signs with HTML entities (so that ISO-8859-1 pages keep them); the rest stays as it is.
        /// </summary>
        public static string ConvertCurrencyToHtml(string s)
        {
            return s.Replace("€", "&euro;").Replace("£", "&pound;").Replace("¥", "&yen;").Replace("¢", "&cent;");
        }

        /// <summary>
        /// Escapes &amp; &lt; &gt; and " for HTML text, attribute values and JS strings in double quotes.
        /// </summary>
        public static string EscapeHtml(string s)
        {
            return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }

        public static string Utf8Base64EncodeForHiddenField(string s)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(s ?? ""));
        }

        /// <summary>
        /// Removes tags and decodes entities.
        /// </summary>
        public static string StripHtml(string html)
        {
            return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", ""));
        }
    }
}
