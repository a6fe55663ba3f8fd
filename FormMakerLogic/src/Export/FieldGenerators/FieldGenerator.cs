/*
 * Renders the label and the controls of one form field as plain HTML; the layout exports wrap them
 * (table cells, Bootstrap rows, W3.CSS sections) and give the class of text inputs, selects and text
 * areas and the class of checkboxes and radio buttons. Entries of drop-down lists and radio groups
 * are one a line. Colours of the model are hex without '#'. Time and calendar fields take the
 * project's time and calendar design; the calendar is the jQuery UI datepicker the pages link.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FormMakerLogic.Fields;
using FormMakerLogic.Model;

namespace FormMakerLogic.Export.FieldGenerators
{
    public class FieldGenerator
    {
        private readonly string _inputClass;
        private readonly string _checkClass;

        public FieldGenerator(string inputClass, string checkClass)
        {
            _inputClass = inputClass;
            _checkClass = checkClass;
        }

        /// <summary>
        /// Text and separator fields have no label: they take the whole row.
        /// </summary>
        public static bool IsFullWidth(AFormFieldData field)
        {
            return field is IntermediateTextData || field is SeparatorField;
        }

        /// <summary>
        /// The label text (may hold HTML); a checkbox with a link shows it as the link.
        /// </summary>
        public string GenerateLabel(AFormFieldData field)
        {
            string label = ExportHelper.CRLF2BR(field.Beschriftung);
            if (field is CheckboxData cb && cb.Link)
            {
                label = "<a href=\"" + Esc(cb.LinkUrl) + "\"" + (cb.LinkNewWindow ? " target=\"_blank\"" : "") + ">" + label + "</a>";
            }
            return label;
        }

        /// <summary>
        /// The controls of the field followed by its BeschriftungNach.
        /// </summary>
        public string GenerateControl(AFormFieldData field)
        {
            string name = Esc(field.Name);
            string common = " name=\"" + name + "\" id=\"" + name + "\"" + Cls(_inputClass) + (field.Pflicht ? " required" : "")
                + Opt("pattern", field.Pattern) + Opt("title", field.Meldung);
            string html;
            switch (field)
            {
                case PopupSelectField p:
                    html = "<select name=\"" + name + "[]\" id=\"" + name + "\"" + Cls(_inputClass) + " multiple" + (field.Pflicht ? " required" : "") + ">"
                        + string.Concat(p.Items.Select(i => "<option" + (i.Preselected || i.AlwaysSelected ? " selected" : "") + ">" + Esc(i.Text) + "</option>"))
                        + "</select>";
                    break;
                case PasswordData p:
                    html = "<input type=\"password\"" + common + Opt("value", p.Vorgabewert) + Opt("size", p.Groesse) + Opt("maxlength", p.MaxLaenge) + ">";
                    break;
                case SingleLineData s:
                    string[] types = { "text", "email", "number", "url", "text", "text" };
                    html = "<input type=\"" + types[s.Pflichttyp >= 0 && s.Pflichttyp < types.Length ? s.Pflichttyp : 0] + "\"" + common
                        + Opt("value", s.Vorgabewert) + Opt("size", s.Groesse) + Opt("maxlength", s.MaxLaenge) + Opt("minlength", s.MindestLaenge) + ">";
                    break;
                case MultiLineData m:
                    html = "<textarea" + common + Opt("cols", m.Breite) + Opt("rows", m.Hoehe) + Opt("maxlength", m.MaxLaenge) + ">" + Esc(m.Vorgabewert) + "</textarea>";
                    break;
                case DropDownData d:
                    html = "<select" + common + ">"
                        + string.Concat(Lines(d.Felder).Select(i => "<option" + (i == d.Vorgabewert ? " selected" : "") + ">" + Esc(i) + "</option>"))
                        + "</select>";
                    break;
                case RadioButtonData r:
                    html = string.Join(r.Singleline ? " " : "<br>" + Environment.NewLine, Lines(r.Felder).Select(i =>
                        "<label><input type=\"radio\" name=\"" + name + "\" value=\"" + Esc(i) + "\"" + Cls(_checkClass)
                        + (i == r.Vorgabewert ? " checked" : "") + (field.Pflicht ? " required" : "") + "> " + Esc(i) + "</label>"));
                    break;
                case CheckboxListData l:
                    html = string.Join(l.SingleLine ? " " : "<br>" + Environment.NewLine, l.Checkboxes.Select(c =>
                        "<label>" + Checkbox(c) + " " + GenerateLabel(c) + "</label>"));
                    break;
                case CheckboxData c:
                    html = Checkbox(c);
                    break;
                case IntermediateTextData t:
                    html = ExportHelper.CRLF2BR(t.Beschriftung) + (t.Transmit ? ExportHelper.GenerateHiddenField(name, t.Beschriftung, false, false) : "");
                    break;
                case FileUploadData u:
                    IEnumerable<string> ext = u.UploadFileExtensions
                        .Concat(u.AllowImageFiles ? u.ImageFileExtentions : new List<string>())
                        .Concat(u.AllowVideoFiles ? u.VideoFileExtentions : new List<string>())
                        .Concat(u.AllowAudioFiles ? u.AudioFileExtentions : new List<string>());
                    html = "<input type=\"file\" name=\"" + name + (u.Multiple ? "[]\" multiple" : "\"") + " id=\"" + name + "\"" + Cls(_inputClass)
                        + (field.Pflicht ? " required" : "") + Opt("accept", string.Join(",", ext.Select(e => e.StartsWith(".") ? e : "." + e))) + ">";
                    break;
                case CalendarData k:
                    html = Calendar(name, common, k);
                    break;
                case TimeFieldData z:
                    html = Time(name, common, z);
                    break;
                case SignatureFieldData g:
                    html = Signature(name, g);
                    break;
                case SeparatorField f:
                    html = "<hr style=\"width: " + f.Width + "%; margin-top: " + f.MarginTop + "px; margin-bottom: " + f.MarginBottom + "px;\">";
                    break;
                default:
                    html = "";
                    break;
            }
            return field.BeschriftungNach == "" ? html : html + " " + field.BeschriftungNach;
        }

        private string Checkbox(CheckboxData c)
        {
            string name = Esc(c.Name);
            return "<input type=\"checkbox\" name=\"" + name + "\" id=\"" + name + "\"" + Opt("value", c.Vorgabewert) + Cls(_checkClass) + (c.Pflicht ? " required" : "") + ">";
        }

        // the times of TimeFieldLogic as a list, in the project's time field design
        private static string Time(string name, string common, TimeFieldData z)
        {
            DataModel m = ProjectLogic.Instance.Model;
            var times = new TimeFieldLogic(z.Start.TimeOfDay, z.End.TimeOfDay, z.Interval, m.TimeFieldDesign_AMPM, m.TimeFieldDesign_AdditionalString).GenerateTimeList();
            return "<select" + common + " style=\"background-color: #" + m.TimeFieldDesign_BackgroundColor + "; color: #" + m.TimeFieldDesign_FontColor
                + "; border: " + m.TimeFieldDesign_BorderSize + "px solid #" + m.TimeFieldDesign_BorderColor + ";\"><option value=\"\"></option>"
                + string.Concat(times.Select(t => "<option" + (t == z.Vorgabewert ? " selected" : "") + ">" + Esc(t) + "</option>")) + "</select>"
                + "<style>#" + name + " option:hover, #" + name + " option:checked { color: #" + m.TimeFieldDesign_FontHoverColor
                + "; background-color: #" + m.TimeFieldDesign_SelectionColor + "; }</style>";
        }

        // DataModel.CalendarDesign_cboDateFormat indexes the dialog's formats, here in jQuery UI's notation
        private static readonly string[] DateFormats = { "dd.mm.yy", "dd/mm/yy", "mm/dd/yy", "yy-dd-mm", "yy/dd/mm", "dd.mm.y", "dd/mm/y", "mm/dd/y", "y-dd-mm", "y/dd/mm" };

        // a text input with the jQuery UI datepicker in the project's date format, language and calendar design
        private static string Calendar(string name, string common, CalendarData k)
        {
            DataModel m = ProjectLogic.Instance.Model;
            string font = "font-family: " + m.CalendarDesign_cboFont + "; font-size: " + m.CalendarDesign_edtFontSize + "pt; color: #" + m.CalendarDesign_edtTextColor
                + "; border: " + m.CalendarDesign_edtBorderSize + "px " + m.CalendarDesign_edtBorderType + " #" + m.CalendarDesign_edtBorderColor + ";";
            string dp = "#ui-datepicker-div";
            // month and day names of the chosen language, else of the program's
            DateTimeFormatInfo f = m.CalendarLanguage == "" ? CultureInfo.CurrentUICulture.DateTimeFormat : CultureInfo.GetCultureInfo(m.CalendarLanguage).DateTimeFormat;
            return "<input type=\"text\"" + common + Opt("value", k.Vorgabewert) + Opt("size", k.Groesse) + " autocomplete=\"off\" style=\"" + font + "\">" + Environment.NewLine
                + "<style>" + dp + " { " + font + " background: #" + m.CalendarDesign_edtBGColorCal + "; }" + Environment.NewLine
                + dp + " .ui-datepicker-header, " + dp + " th { background: #" + m.CalendarDesign_edtBGColorHeader + "; color: #" + m.CalendarDesign_edtTextColorHeader + "; }" + Environment.NewLine
                + dp + " td a:not(.ui-state-hover):not(.ui-state-active):not(.ui-state-highlight) { background: #" + m.CalendarDesign_edtBGColorDay + "; color: #" + m.CalendarDesign_edtTextColor + "; }" + Environment.NewLine
                + dp + " td.ui-state-disabled span { background: #" + m.CalenderDesignDisabledDayBackgroundColor + "; color: #" + m.CalenderDesignDisabledDayColor + "; }</style>" + Environment.NewLine
                + "<script>$(function () { $('#" + name + "').datepicker({ dateFormat: '" + DateFormats[m.CalendarDesign_cboDateFormat] + "', changeYear: true, yearRange: '" + k.StartYear + ":" + k.EndYear
                + "', minDate: new Date(" + k.StartYear + ", 0, 1), maxDate: new Date(" + k.EndYear + ", 11, 31), firstDay: " + (int)f.FirstDayOfWeek + "," + Environment.NewLine
                + "monthNames: " + Js(f.MonthNames.Take(12)) + ", monthNamesShort: " + Js(f.AbbreviatedMonthNames.Take(12)) + "," + Environment.NewLine
                + "dayNames: " + Js(f.DayNames) + ", dayNamesShort: " + Js(f.AbbreviatedDayNames) + ", dayNamesMin: " + Js(f.ShortestDayNames) + " }); });</script>";
        }

        private static string Js(IEnumerable<string> names)
        {
            return "[\"" + string.Join("\", \"", names) + "\"]";
        }

        // a canvas to sign on; the drawing is sent as a PNG data URL in the hidden field
        private static string Signature(string name, SignatureFieldData g)
        {
            string html = "<canvas id=\"" + name + "_pad\" style=\"width: " + ExportHelper.CssSize(g.Width) + "; height: " + ExportHelper.CssSize(g.Height) + "; touch-action: none; background-color: #" + g.BackgroundColor
                + "; border: " + g.BorderSize + "px " + g.BorderType + " #" + g.BorderColor + ";\"></canvas>"
                + "<input type=\"hidden\" name=\"" + name + "\" id=\"" + name + "\">";
            if (g.ClearButton)
            {
                html += "<br><button type=\"button\" onclick=\"var c = document.getElementById('" + name + "_pad'); c.getContext('2d').clearRect(0, 0, c.width, c.height); document.getElementById('" + name + "').value = '';\">"
                    + Esc(g.ClearButtonLabel) + "</button>";
            }
            return html + Environment.NewLine + "<script>" + Environment.NewLine
                + "(function () { var c = document.getElementById('" + name + "_pad'), x = c.getContext('2d'), d = false;" + Environment.NewLine
                + "c.width = c.offsetWidth; c.height = c.offsetHeight; x.lineWidth = " + g.PenSize + "; x.strokeStyle = '#" + g.PenColor + "';" + Environment.NewLine
                + "c.onpointerdown = function (e) { d = true; x.beginPath(); x.moveTo(e.offsetX, e.offsetY); };" + Environment.NewLine
                + "c.onpointermove = function (e) { if (d) { x.lineTo(e.offsetX, e.offsetY); x.stroke(); } };" + Environment.NewLine
                + "c.onpointerup = c.onpointerleave = function () { if (d) { d = false; document.getElementById('" + name + "').value = c.toDataURL(); } }; })();" + Environment.NewLine
                + "</script>";
        }

        private static IEnumerable<string> Lines(string text)
        {
            return (text ?? "").Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static string Cls(string cssClass)
        {
            return cssClass == "" ? "" : " class=\"" + cssClass + "\"";
        }

        private static string Opt(string attribute, string value)
        {
            return string.IsNullOrEmpty(value) ? "" : " " + attribute + "=\"" + Esc(value) + "\"";
        }

        private static string Esc(string value)
        {
            return DALogic.Web.WebStringUtils.EscapeHtml(value);
        }
    }
}
