/*
 * W3.CSS layout: every field is a w3-section with the label above the control; the sub-fields of a
 * multi-column field share a w3-row-padding in equal columns. Inputs carry the markers
 * <!--FormFieldStype--> and <!--FieldBackgroundColor--> in their class, which SetFormFieldStyle turns
 * into the W3.CSS classes of the design settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DALogic.Web;
using DALogic.Web.W3CSS;
using FormMakerLogic.Export.FieldGenerators;
using FormMakerLogic.Model;

namespace FormMakerLogic.Export.W3CSS
{
    public class W3CSSExport : AFormExport
    {
        private readonly FieldGenerator _generator = new FieldGenerator("w3-input <!--FormFieldStype--><!--FieldBackgroundColor-->", "w3-check");

        protected override string CustomTemplate => _m.W3cssData.HtmlTemplateW3Css;

        public override string GenerateCode(string templateFile)
        {
            return SetFormFieldStyle(base.GenerateCode(templateFile));
        }

        protected override string GenerateRow(IList<AFormFieldData> fields)
        {
            var sb = new StringBuilder();
            foreach (AFormFieldData field in fields)
            {
                string section = "<div class=\"w3-section\">" + (FieldGenerator.IsFullWidth(field) ? "" : "<label for=\"" + WebStringUtils.EscapeHtml(field.Name) + "\">"
                    + _generator.GenerateLabel(field) + "</label>") + _generator.GenerateControl(field) + "</div>";
                sb.Append(fields.Count == 1 ? "\t" + section : "\t\t<div class=\"w3-col m" + (12 / fields.Count) + "\">" + section + "</div>");
                sb.Append(Environment.NewLine);
            }
            return fields.Count > 1 ? "\t<div class=\"w3-row-padding\">" + Environment.NewLine + sb + "\t</div>" + Environment.NewLine : sb.ToString();
        }

        /// <summary>
        /// Field style (0 normal, 1 with borders, 2 rounded, 3 large rounded, 4 no border) and the field
        /// background colour class of the design settings into the class markers of the inputs.
        /// </summary>
        protected string SetFormFieldStyle(string html)
        {
            string[] styles = { "", "w3-border", "w3-border w3-round", "w3-border w3-round-large", "w3-border-0" };
            W3CSSData d = _m.W3cssData;
            html = html.Replace("<!--FormFieldStype-->", d.FormFieldStyle >= 0 && d.FormFieldStyle < styles.Length ? styles[d.FormFieldStyle] : "");
            return html.Replace("<!--FieldBackgroundColor-->", d.FieldBackgroundColor.StartsWith("w3-") ? " " + d.FieldBackgroundColor : "");
        }

        public override string GenerateCSS()
        {
            W3CSSData d = _m.W3cssData;
            var util = new W3CSSUtil();
            string css = "body { background-color: #" + util.GetHtmlColorFromString(d.BodyBackgroundColor) + ";" + (d.FontText != "" ? " font-family: " + d.FontText + ";" : "") + " }" + Environment.NewLine
                + "form { color: #" + util.GetHtmlColorFromString(d.TextColor) + "; background-color: #" + util.GetHtmlColorFromString(d.BackgroundColor) + "; }" + Environment.NewLine
                + "h1, h2, h3 { color: #" + util.GetHtmlColorFromString(d.HeadingColor) + "; background-color: #" + util.GetHtmlColorFromString(d.HeadingBackgroundColor) + ";"
                + (d.FontHeading != "" ? " font-family: " + d.FontHeading + ";" : "") + " }" + Environment.NewLine;
            if (!d.FieldBackgroundColor.StartsWith("w3-"))
            {
                // a colour that is no W3.CSS class
                css += ".w3-input { background-color: #" + util.GetHtmlColorFromString(d.FieldBackgroundColor) + "; }" + Environment.NewLine;
            }
            return css;
        }
    }
}
