/*
 * Classic layout: every field is a table row with a label cell and a control cell; the sub-fields of
 * a multi-column field share one row. <!-- FORMFIELDS --> must therefore sit inside a <table>.
 * The tables stand left, centred or right as CboTableAlign says; the design gives the headings' font
 * and size, the page's background picture and, with ChkButtonSettings, buttons in the form's colours.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DALogic.Web;
using FormMakerLogic.Export.FieldGenerators;
using FormMakerLogic.Model;

namespace FormMakerLogic.Export.Standard
{
    public class StandardExport : AFormExport
    {
        private readonly FieldGenerator _generator = new FieldGenerator("", "");

        protected override string CustomTemplate => _m.HtmlTemplate;

        protected override string GenerateRow(IList<AFormFieldData> fields)
        {
            if (fields.Count == 0)
            {
                return "";
            }
            // two columns a field; the last cell fills the row up to the widest row of the form
            int extra = ExportHelper.GetMaxSpan(_m.FormFields) - 2 * fields.Count;
            var sb = new StringBuilder("\t<tr>" + Environment.NewLine);
            for (int i = 0; i < fields.Count; i++)
            {
                AFormFieldData field = fields[i];
                int span = i == fields.Count - 1 ? extra : 0;
                if (FieldGenerator.IsFullWidth(field))
                {
                    span += 2;
                }
                else
                {
                    span += 1;
                    sb.Append("\t\t<td class=\"label\"><label for=\"" + WebStringUtils.EscapeHtml(field.Name) + "\">" + _generator.GenerateLabel(field) + "</label></td>" + Environment.NewLine);
                }
                sb.Append("\t\t<td" + (span > 1 ? " colspan=\"" + span + "\"" : "") + ">" + _generator.GenerateControl(field) + "</td>" + Environment.NewLine);
            }
            return sb.Append("\t</tr>" + Environment.NewLine).ToString();
        }

        public override string GenerateCSS()
        {
            return "body, td, th, input, select, textarea { font-family: " + _m.CboFontForm + "; font-size: " + _m.EdtSizeForm + "pt; color: #" + _m.EdtTextColor + "; }" + Environment.NewLine
                + "table { background-color: #" + _m.EdtTabColor + "; margin-left: " + (_m.CboTableAlign == "left" ? "0" : "auto")
                + "; margin-right: " + (_m.CboTableAlign == "right" ? "0" : "auto") + "; }" + Environment.NewLine
                + "td.label { vertical-align: top; }" + Environment.NewLine
                + "h1, h2, h3 { font-family: " + _m.CboFontHeading + "; font-size: " + _m.EdtSizeHeader + "pt; }" + Environment.NewLine
                + (_m.EdtBackgroundPicture != "" ? "body { background-image: url(\"" + _m.EdtBackgroundPicture + "\"); }" + Environment.NewLine : "")
                + (_m.ChkButtonSettings ? "input[type=\"submit\"], input[type=\"reset\"], button { font-family: " + _m.CboFontForm + "; font-size: " + _m.EdtSizeForm + "pt; color: #"
                    + _m.EdtTextColor + "; background-color: #" + _m.EdtTabColor + "; }" + Environment.NewLine : "");
        }
    }
}
