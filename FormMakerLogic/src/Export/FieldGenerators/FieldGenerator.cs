/*
 * Renders the label and the controls of one form field as plain HTML; the layout exports wrap them
 * (table cells, Bootstrap rows, W3.CSS sections) and give the class of text inputs, selects and text
 * areas and the class of checkboxes and radio buttons. Entries of drop-down lists and radio groups
 * are one a line. Colours of the model are hex without '#'. Time and calendar fields take the
 * project's time and calendar design; the calendar is the jQuery UI datepicker the pages link.
 * What the dialogs set beyond HTML's own attributes (clearing the default value, the cookie, the
 * activating check box, the character counter, the mandatory message, the file-type check and the
 * popup list) is a short inline script in the field's markup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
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
            string check = Check(field);
            string common = " name=\"" + name + "\" id=\"" + name + "\"" + Cls(_inputClass) + check + Opt("pattern", field.Pattern) + (field.CheckboxField ? " disabled" : "");
            string html;
            switch (field)
            {
                case PopupSelectField p:
                    html = "<input type=\"text\"" + common + Opt("value", p.Vorgabewert) + Opt("size", p.Groesse) + (p.ReadOnly ? " readonly" : "") + Clear(p.Vorgabeloeschen) + ">" + Popup(name, p);
                    break;
                case PasswordData p:
                    html = "<input type=\"password\"" + common + Opt("value", p.Vorgabewert) + Opt("size", p.Groesse) + Opt("maxlength", p.MaxLaenge) + Clear(p.Vorgabeloeschen) + ">";
                    break;
                case SingleLineData s:
                    string[] types = { "text", "email", "number", "url", "text", "text" };
                    html = "<input type=\"" + types[s.Pflichttyp >= 0 && s.Pflichttyp < types.Length ? s.Pflichttyp : 0] + "\"" + common
                        + Opt("value", s.Vorgabewert) + Opt("size", s.Groesse) + Opt("maxlength", s.MaxLaenge) + Opt("minlength", s.MindestLaenge) + Clear(s.Vorgabeloeschen) + ">";
                    break;
                case MultiLineData m:
                    // the counter starts at the default text's length as the browser counts it
                    html = "<textarea" + common + Opt("cols", m.Breite) + Opt("rows", m.Hoehe) + Opt("maxlength", m.MaxLaenge) + Clear(m.Vorgabeloeschen)
                        + (m.ZeichenAnzeige ? " oninput=\"document.getElementById('" + name + "_count').innerHTML = this.value.length;\"" : "") + ">" + Esc(m.Vorgabewert) + "</textarea>"
                        + (m.ZeichenAnzeige ? "<br>" + Esc(m.ZeichenAnzeigeText) + " <span id=\"" + name + "_count\">" + m.Vorgabewert.Replace("\r\n", "\n").Length + "</span>"
                        + (m.MaxLaenge == "" ? "" : " / " + Esc(m.MaxLaenge)) : "");
                    break;
                case DropDownData d:
                    html = "<select" + common + Opt("size", d.Groesse) + ">"
                        + string.Concat(Lines(d.Felder).Select(i => "<option" + (i == d.Vorgabewert ? " selected" : "") + ">" + Esc(i) + "</option>"))
                        + "</select>";
                    break;
                case RadioButtonData r:
                    html = string.Join(r.Singleline ? " " : "<br>" + Environment.NewLine, Lines(r.Felder).Select(i =>
                        "<label><input type=\"radio\" name=\"" + name + "\" value=\"" + Esc(i) + "\"" + Cls(_checkClass)
                        + (i == r.Vorgabewert ? " checked" : "") + check + "> " + Esc(i) + "</label>"));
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
                    string accept = string.Join(",", ext.Select(e => (e.StartsWith(".") ? e : "." + e).ToLowerInvariant()));
                    // a chosen file whose extension is not in the list is refused with the message
                    html = "<input type=\"file\" name=\"" + name + (u.Multiple ? "[]\" multiple" : "\"") + " id=\"" + name + "\"" + Cls(_inputClass) + check + Opt("accept", accept)
                        + (accept == "" ? "" : " onchange=\"for (var i = 0; i < this.files.length; i++) { if (" + JsText("," + accept + ",") + ".indexOf(',' + this.files[i].name.replace(/.*(?=\\.)/, '').toLowerCase() + ',') < 0) { alert("
                        + JsText(u.ErrorMessageFileExtentions) + "); this.value = ''; break; } }\"") + ">";
                    break;
                case CalendarData k:
                    html = Calendar(name, common + Clear(k.Vorgabeloeschen), k);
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
            if (field is SingleLineData || field is PasswordData || field is MultiLineData || field is DropDownData || field is CalendarData || field is TimeFieldData)
            {
                html = (field.CheckboxField ? "<input type=\"checkbox\" onclick=\"document.getElementById('" + name + "').disabled = !this.checked;\"" + Cls(_checkClass) + "> " : "")
                    + html + (field.Cookie ? Cookie(name) : "");
            }
            return field.BeschriftungNach == "" ? html : html + " " + field.BeschriftungNach;
        }

        private string Checkbox(CheckboxData c)
        {
            string name = Esc(c.Name);
            return "<input type=\"checkbox\" name=\"" + name + "\" id=\"" + name + "\"" + Opt("value", c.Vorgabewert) + Cls(_checkClass) + Check(c) + ">";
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
                + "', minDate: " + (k.RelativeDateToday ? k.RelativeDateDays.ToString(CultureInfo.InvariantCulture) : "new Date(" + k.StartYear + ", 0, 1)") + ", maxDate: new Date(" + k.EndYear + ", 11, 31), firstDay: " + (int)f.FirstDayOfWeek + "," + Environment.NewLine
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

        // the button opens the items as check boxes; OK writes the ticked ones into the field
        private static string Popup(string name, PopupSelectField p)
        {
            string ok = "var s = []; this.parentNode.querySelectorAll('input:checked').forEach(function (c) { s.push(c.value); });"
                + (p.MustSelectItem ? " if (s.length < " + p.ItemSelectCount + ") { alert(" + JsText(p.SelectionErrorMessage) + "); return; }" : "")
                + " document.getElementById('" + name + "').value = s.join(', '); this.parentNode.style.display = 'none';";
            return " <button type=\"button\" onclick=\"var d = this.nextElementSibling; d.style.display = d.style.display == 'none' ? 'block' : 'none';\">" + Esc(p.ButtonSelect) + "</button>"
                + "<div style=\"display: none; position: absolute; z-index: 100; background-color: #FFFFFF; border: 1px solid #999999; padding: 8px;\">"
                + string.Concat(p.Items.Select(i => "<label><input type=\"checkbox\" value=\"" + Esc(i.Text) + "\"" + (i.Preselected || i.AlwaysSelected ? " checked" : "")
                + (i.AlwaysSelected ? " disabled" : "") + "> " + Esc(i.Text) + "</label><br>"))
                + "<button type=\"button\" onclick=\"this.parentNode.querySelectorAll('input').forEach(function (c) { c.checked = true; });\">" + Esc(p.ButtonSelectAll) + "</button> "
                + "<button type=\"button\" onclick=\"this.parentNode.querySelectorAll('input').forEach(function (c) { c.checked = c.disabled; });\">" + Esc(p.ButtonClear) + "</button> "
                + "<button type=\"button\" onclick=\"" + ok + "\">" + Esc(p.ButtonOK) + "</button></div>";
        }

        // the value is kept in a cookie when the form is sent and filled in when the page opens again
        private static string Cookie(string name)
        {
            return "<script>(function () { var f = document.getElementById('" + name + "'), k = '" + name + "=';" + Environment.NewLine
                + "document.cookie.split('; ').forEach(function (c) { if (c.indexOf(k) == 0) { f.value = decodeURIComponent(c.substring(k.length)); } });" + Environment.NewLine
                + "f.form.addEventListener('submit', function () { document.cookie = k + encodeURIComponent(f.value) + '; max-age=31536000'; }); })();</script>";
        }

        // the default text goes when the visitor enters the field while it still holds it
        private static string Clear(bool clear)
        {
            return clear ? " onfocus=\"if (this.value == this.defaultValue) { this.value = ''; }\"" : "";
        }

        // mandatory, and the field's message in place of the browser's; it is taken back once shown, so the next try is checked anew
        private static string Check(AFormFieldData field)
        {
            return (field.Pflicht ? " required" : "")
                + (field.Meldung == "" ? "" : " oninvalid=\"var f = this; f.setCustomValidity(" + JsText(field.Meldung) + "); setTimeout(function () { f.setCustomValidity(''); });\"");
        }

        // a JavaScript string literal inside an attribute
        private static string JsText(string value)
        {
            return Esc("'" + HttpUtility.JavaScriptStringEncode(value) + "'");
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
