/*
 * A small template engine for HTML and script snippets below the program folder.
 * Placeholders are written {{key}}; a part is the text between {{#name}} and {{/name}}.
 * Insert fills a placeholder, RemovePart drops a part with its markers, ClearPlaceHolders empties
 * every placeholder still unfilled (script braces and HTML comments stay), and GetContent returns
 * the text with the markers of the kept parts removed.
 */
using System.Text.RegularExpressions;

namespace FormMakerLogic.Export.Template
{
    public class TemplateEngine
    {
        private string _content;

        /// <summary>
        /// templatePath is relative to the program folder (\ or / as separator); every caller passes absolutePath false.
        /// </summary>
        public TemplateEngine(string templatePath, bool absolutePath)
        {
            _content = ExportHelper.OpenTextFileFromAppPath(templatePath);
        }

        public void Insert(string key, string value)
        {
            _content = _content.Replace("{{" + key + "}}", value);
        }

        public void RemovePart(string partName)
        {
            string name = Regex.Escape(partName);
            _content = Regex.Replace(_content, @"\{\{#" + name + @"\}\}.*?\{\{/" + name + @"\}\}", "", RegexOptions.Singleline);
        }

        public void ClearPlaceHolders()
        {
            _content = Regex.Replace(_content, @"\{\{\w+\}\}", "");
        }

        public string GetContent()
        {
            return Regex.Replace(_content, @"\{\{[#/]\w+\}\}", "");
        }
    }
}
