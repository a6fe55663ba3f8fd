/*
 * Bootstrap layout: every field is a form-group row with the label beside the control; the
 * sub-fields of a multi-column field share the row in equal columns (col-sm-*, col-md-* ... as the
 * design optimises for). The buttons stand in
 * template sections <!-- SENDBUTTON -->...<!-- SENDBUTTONEND --> (RESETBUTTON, PRINTBUTTON).
 */
using System;
using System.Collections.Generic;
using System.Text;
using DALogic.Web;
using FormMakerLogic.Export.FieldGenerators;
using FormMakerLogic.Model;

namespace FormMakerLogic.Export.Bootstrap
{
    /// <summary>
    /// Makes the Bootstrap layout of the form. The constructor picks the control size class once,
    /// and the base GenerateCode calls GenerateRow for each top-level field and GenerateCSS for the
    /// stylesheet. The override below then trims the button sections from the finished page. All
    /// sizes, widths and colours come from _m.BootstrapData and the Bootstrap_ settings of the
    /// model.
    /// </summary>
    public class BootstrapExport : AFormExport
    {
        private readonly FieldGenerator _generator;

        public BootstrapExport()
        {
            string[] sizes = { " form-control-sm", "", " form-control-lg" };
            // FormFieldSize indexes sizes: 0 gives "form-control form-control-sm", 1 plain
            // "form-control", 2 "form-control form-control-lg"; any other value throws
            // IndexOutOfRangeException.
            _generator = new FieldGenerator("form-control" + sizes[_m.BootstrapData.FormFieldSize], "");
        }

        protected override string CustomTemplate => _m.HtmlTemplateBootstrap;

        /// <summary>
        /// The template's button sections the design settings leave out are removed.
        /// </summary>
        public override string GenerateCode(string templateFile)
        {
            BootstrapData b = _m.BootstrapData;
            // The base call fills the markers and runs the strategies first, so each false button
            // flag then has its marker pair, together with what lies between, handed to
            // RemoveFromString on the full page.
            string html = base.GenerateCode(templateFile);
            html = b.ButtonSend ? html : ExportHelper.RemoveFromString(html, "<!-- SENDBUTTON -->", "<!-- SENDBUTTONEND -->");
            html = b.ButtonReset ? html : ExportHelper.RemoveFromString(html, "<!-- RESETBUTTON -->", "<!-- RESETBUTTONEND -->");
            return b.ButtonPrint ? html : ExportHelper.RemoveFromString(html, "<!-- PRINTBUTTON -->", "<!-- PRINTBUTTONEND -->");
        }

        protected override string GenerateRow(IList<AFormFieldData> fields)
        {
            // ResponsiveOptimization 0 to 3 picks the breakpoint, e.g. 1 gives "col-md-"; values
            // outside that range throw.
            string col = "col-" + new[] { "sm", "md", "lg", "xl" }[_m.BootstrapData.ResponsiveOptimization] + "-";
            var sb = new StringBuilder("\t<div class=\"form-group row\">" + Environment.NewLine);
            foreach (AFormFieldData field in fields)
            {
                string label = "<label for=\"" + WebStringUtils.EscapeHtml(field.Name) + "\">" + _generator.GenerateLabel(field) + "</label>";
                // A full-width field loses its label, so it always takes the column branch below,
                // even when it is alone in the row.
                if (FieldGenerator.IsFullWidth(field))
                {
                    label = "";
                }
                if (fields.Count == 1 && label != "")
                {
                    // Index 6 is just after "<label", so a lone labelled field becomes a label
                    // with class col-md-3 col-form-label beside a col-md-9 control.
                    sb.Append("\t\t" + label.Insert(6, " class=\"" + col + "3 col-form-label\"") + Environment.NewLine);
                    sb.Append("\t\t<div class=\"" + col + "9\">" + _generator.GenerateControl(field) + "</div>" + Environment.NewLine);
                }
                else
                {
                    // Width is integer 12 / count: 1 field gives 12, 2 give 6, 3 give 4, 4 give 3.
                    sb.Append("\t\t<div class=\"" + col + (12 / fields.Count) + "\">" + label + _generator.GenerateControl(field) + "</div>" + Environment.NewLine);
                }
            }
            return sb.Append("\t</div>" + Environment.NewLine).ToString();
        }

        public override string GenerateCSS()
        {
            BootstrapData b = _m.BootstrapData;
            // Colours are stored without '#', so it is prepended here. An empty font omits
            // font-family, and Transparent omits the background. OuterGlow false adds box-shadow:
            // none, and the .btn-primary rules appear only with ButtonCustom.
            return "body { font-size: " + b.FontSize + "px;" + (b.FontText != "" ? " font-family: " + b.FontText + ";" : "")
                + (b.Transparent ? "" : " background-color: #" + b.BackgroundColor + ";") + " }" + Environment.NewLine
                + "h1, h2, h3 { font-size: " + b.FontSizeHeading + "px; color: #" + b.HeadingColor + ";" + (b.FontHeading != "" ? " font-family: " + b.FontHeading + ";" : "") + " }" + Environment.NewLine
                + ".form-group { margin-bottom: " + b.VerticalSpacing + "px; }" + Environment.NewLine
                + ".form-control { color: #" + _m.Bootstrap_edtTextColor + "; background-color: #" + _m.Bootstrap_edtHGColor + "; border: " + b.BorderWidth + "px "
                + b.BorderStyle + " #" + b.BorderColor + "; border-radius: " + b.BorderRadius + "px; }" + Environment.NewLine
                + ".form-control:focus { border-color: #" + b.ActiveBorderColor + ";" + (b.OuterGlow ? "" : " box-shadow: none;") + " }" + Environment.NewLine
                + (b.ButtonCustom ? ".btn-primary { color: #" + b.ButtonFontColor + "; background-color: #" + b.ButtonBackgroundColor + "; }" + Environment.NewLine
                + ".btn-primary:hover { color: #" + b.ButtonFontColorMouseOver + "; background-color: #" + b.ButtonBackgroundColorMouseOver + "; }" + Environment.NewLine : "");
        }
    }
}
