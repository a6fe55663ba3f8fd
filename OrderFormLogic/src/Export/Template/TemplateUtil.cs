/*
 * Two helpers for marked inner blocks in a template: one deletes each block together with its
 * markers, the other deletes only the markers and keeps the inner text.
 */
using System;
using System.Text.RegularExpressions;

namespace OrderFormLogic.Export.Template
{
    public class TemplateUtil
    {
        public static string RemoveInnerTemplate(string content, string templateName)
        {
            Regex r;
            string result_content;
            // The lazy .*? removes each START to END pair separately; Singleline lets the dot
            // cross line breaks, so blocks spanning lines are removed too. Example:
            // "a<!--INNER_X_START-->b<!--INNER_X_END-->c" becomes "ac".
            r = new Regex("<!--INNER_" + templateName + "_START-->.*?<!--INNER_" + templateName + "_END-->", RegexOptions.Singleline);
            result_content = r.Replace(content, "");
            return result_content;
        }

        public static string RemoveNonUsedInnerTemplates(string content, string templateName)
        {
            string start = "<!--INNER_" + templateName + "_START-->";
            string end = "<!--INNER_" + templateName + "_END-->";
            // The same example gives "abc" here.
            content = content.Replace(start, "");
            content = content.Replace(end, "");
            return content;
        }

    }
}
