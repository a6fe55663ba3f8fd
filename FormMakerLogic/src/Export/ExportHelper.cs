/*
 * Small text helpers the form exports share: booleans for page scripts and the formmailer, line
 * breaks as <br>, hidden fields, the column count of the classic table layout, template files
 * below the program folder and the removal of marked template sections.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DALogic;
using DALogic.Web;
using FormMakerLogic.Model;
using FormMakerLogic.Model.Codegeneration;

namespace FormMakerLogic.Export
{
    public static class ExportHelper
    {
        /// <summary>
        /// "true" or "false": a JavaScript literal and a plain string for the formmailer.
        /// </summary>
        public static string BoolToStr(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// Line breaks become &lt;br&gt;; the text is not escaped (it may hold the user's own HTML).
        /// </summary>
        public static string CRLF2BR(string text)
        {
            return text.Replace("\r\n", "<br>").Replace("\n", "<br>");
        }

        /// <summary>
        /// A hidden input. encode: the value is written XOR-encoded (XORCoder), otherwise HTML-escaped;
        /// newLine: a line break follows the tag.
        /// </summary>
        public static string GenerateHiddenField(string name, string value, bool encode, bool newLine)
        {
            string v = encode ? new XORCoder().EncodeString(value) : WebStringUtils.EscapeHtml(value);
            return "<input type=\"hidden\" name=\"" + name + "\" value=\"" + v + "\">" + (newLine ? Environment.NewLine : "");
        }

        /// <summary>
        /// Columns of the classic table layout: a label and an input cell per field, a multi-column
        /// field puts its sub-fields side by side. Never less than 2.
        /// </summary>
        public static int GetMaxSpan(IEnumerable<AFormFieldData> formFields)
        {
            int max = 1;
            foreach (AFormFieldData field in formFields)
            {
                if (field is MultiColumnField && field.SubFields.Count > max)
                {
                    max = field.SubFields.Count;
                }
            }
            return max * 2;
        }

        /// <summary>
        /// Reads a text file below the program folder; the name may use \ or / as separator.
        /// </summary>
        public static string OpenTextFileFromAppPath(string fileName)
        {
            string relative = fileName.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
            return File.ReadAllText(Path.Combine(GlobalFunctions.GetApplicationPath(), relative));
        }

        /// <summary>
        /// Removes every section from startMarker up to and including endMarker; text without
        /// both markers comes back unchanged.
        /// </summary>
        public static string RemoveFromString(string s, string startMarker, string endMarker)
        {
            int start = s.IndexOf(startMarker, StringComparison.Ordinal);
            while (start >= 0)
            {
                int end = s.IndexOf(endMarker, start + startMarker.Length, StringComparison.Ordinal);
                if (end < 0)
                {
                    break;
                }
                s = s.Remove(start, end + endMarker.Length - start);
                start = s.IndexOf(startMarker, start, StringComparison.Ordinal);
            }
            return s;
        }

        /// <summary>
        /// A CSS size: "640" is meant in pixels, "100%" stays as written.
        /// </summary>
        internal static string CssSize(string size)
        {
            size = (size ?? "").Trim();
            return size != "" && size.All(char.IsDigit) ? size + "px" : WebStringUtils.EscapeHtml(size);
        }
    }
}
