/*
 * HTML code of the export wizard's iframe pages: GenerateStandard shows an exported form file in an
 * iframe, GenerateEmbeddedIFrame puts the form page itself into the iframe (srcdoc). Width, height,
 * name, frame border, scrollbars (0 no, 1 yes, 2 auto) and the transparent background come from the
 * step; a responsive iframe fills the width of a wrapping div.
 */
using System;
using System.Linq;
using DALogic.Web;
using FormMakerLogic.Model;

namespace FormMakerLogic.Export
{
    public class InlineFrameGenerator
    {
        public string GenerateStandard(StandardIFrameStep step)
        {
            return Generate("src=\"" + WebStringUtils.EscapeHtml(step.FileName) + "\"", step.Name, step.Width, step.Height,
                step.Frameborder, step.Scrollbars, step.Transparent, step.Responsive);
        }

        public string GenerateEmbeddedIFrame(EmbeddedIFrameStep step, string html)
        {
            if (step.CompressHtml)
            {
                // line breaks stay: scripts may hold line comments
                html = string.Join("\n", (html ?? "").Split('\n').Select(l => l.Trim()).Where(l => l != ""));
            }
            return Generate("srcdoc=\"" + WebStringUtils.EscapeHtml(html) + "\"", step.Name, step.Width, step.Height,
                step.Frameborder, step.Scrollbars, step.Transparent, step.Responsive);
        }

        private string Generate(string source, string name, string width, string height, bool frameborder, int scrollbars, bool transparent, bool responsive)
        {
            string scrolling = scrollbars == 1 ? "yes" : scrollbars == 2 ? "auto" : "no";
            string style = (responsive ? "width: 100%; " : "") + (transparent ? "background-color: transparent; " : "") + "border: " + (frameborder ? "1px solid" : "none") + ";";
            string iframe = "<iframe " + source + " name=\"" + WebStringUtils.EscapeHtml(name) + "\""
                + (responsive ? "" : " width=\"" + WebStringUtils.EscapeHtml(width) + "\"")
                + " height=\"" + WebStringUtils.EscapeHtml(height) + "\" frameborder=\"" + (frameborder ? "1" : "0") + "\" scrolling=\"" + scrolling + "\""
                + (transparent ? " allowtransparency=\"true\"" : "") + " style=\"" + style + "\"></iframe>";
            if (responsive)
            {
                return "<div style=\"width: 100%; max-width: " + ExportHelper.CssSize(width) + "; overflow: hidden;\">" + Environment.NewLine + iframe + Environment.NewLine + "</div>";
            }
            return iframe;
        }
    }
}
