/*
 * FormMakerLogic's export classes: the three layout exports on a small template below the test
 * program's folder.
 */
using System;
using System.IO;
using DALogic;
using FormMakerLogic;
using FormMakerLogic.Export;
using FormMakerLogic.Export.Bootstrap;
using FormMakerLogic.Export.Standard;
using FormMakerLogic.Export.W3CSS;
using FormMakerLogic.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Exercises the Standard, Bootstrap and W3.CSS exports. Each test writes a small placeholder
    /// template into a folder below the application path, fills the test project's model and checks
    /// the generated HTML for each field type and setting. Each test instance has its own
    /// TestProject and folder name. Dispose disposes the project and deletes the folder if a
    /// template was written. Page carries the placeholders the exports fill, plus MARK, which only
    /// the test's strategy replaces.
    /// </summary>
    public class FormMakerLogicExportTests : IDisposable
    {
        /// <summary>
        /// MARK sits between ANZAHL and TEXTENDE, so one assertion sees the strategy's output next
        /// to the closing text. ANZAHL is expected to stay in the output as written.
        /// </summary>
        private const string Page = "<html><head><meta charset=\"<!-- CHARSET -->\"><title><!-- FORMTITLE --></title><style><!-- FORMCSS --></style></head>\n"
            + "<body><form name=\"DAFORM\" action=\"<!-- FORMACTION -->\"><table>\n<!-- FORMFIELDS -->\n</table><!-- ANZAHL --><!-- MARK --><!-- TEXTENDE --></form></body></html>";

        // below the program folder, where the exports look for templates
        private readonly string dir = "fmexport-" + Guid.NewGuid().ToString("N");
        /// <summary>
        /// The tests fill project.Model and expect the exports to read that model.
        /// </summary>
        private readonly TestProject project = new TestProject();

        public void Dispose()
        {
            project.Dispose();
            // The relative folder is resolved against the application path the same way Write
            // resolves it, so the same folder is removed.
            string full = Path.Combine(GlobalFunctions.GetApplicationPath(), dir);
            if (Directory.Exists(full))
            {
                Directory.Delete(full, true);
            }
        }


        /// <summary>
        /// Replaces the MARK placeholder. Finding "strategy ran" in the output shows that
        /// strategies added to ExportStrategies are applied to the generated page.
        /// </summary>
        private sealed class MarkStrategy : IExportStrategy
        {
            public string Apply(string html)
            {
                return html.Replace("<!-- MARK -->", "strategy ran");
            }
        }

        // writes a template and returns its path relative to the program folder
        private string Write(string name, string text)
        {
            // CreateDirectory does nothing when the folder already exists, so a test can write
            // several templates.
            Directory.CreateDirectory(Path.Combine(GlobalFunctions.GetApplicationPath(), dir));
            File.WriteAllText(Path.Combine(GlobalFunctions.GetApplicationPath(), dir, name), text);
            // GenerateCode is given this relative path. Path.Combine accepts "/" as a separator on
            // both Windows and Unix.
            return dir + '/' + name;
        }

        private DataModel FillModel()
        {
            DataModel m = project.Model;
            m.Encoding = "iso-8859-1";
            m.EdtFormTitel = "Kontakt";
            // The ampersand in the URL lets the tests check that the form action is escaped.
            m.CboFormMailer = "http://localhost/formmail.php?a=1&b=2";
            m.MemoTextEnde = "Danke";
            m.BootstrapData.ResponsiveOptimization = 2;
            m.FormFields.Add(new SingleLineData { Name = "mail", Beschriftung = "E-Mail", Pflicht = true, Pflichttyp = 1 });
            // Each CRLF-separated entry in Felder becomes one option, and the option equal to
            // Vorgabewert, "AT", is marked selected.
            m.FormFields.Add(new DropDownData { Name = "land", Beschriftung = "Land", Felder = "DE\r\nAT\r\nCH", Vorgabewert = "AT" });
            m.FormFields.Add(new CheckboxData { Name = "agb", Beschriftung = "AGB gelesen", Vorgabewert = "ja" });
            return m;
        }

        [Theory]
        [InlineData(0, false, "<td class=\"label\"><label for=\"mail\">E-Mail</label></td>")]
        [InlineData(1, false, "<label class=\"col-lg-3 col-form-label\" for=\"mail\">E-Mail</label>")]
        [InlineData(2, false, "class=\"w3-input w3-border w3-light-grey\" required")]
        [InlineData(0, true, "<td class=\"label\">")]
        [InlineData(1, true, "class=\"form-control\"")]
        [InlineData(2, true, "<div class=\"w3-section\"><label for=\"land\">Land</label><select")]
        public void LayoutExportFillsTheTemplate(int formType, bool ownTemplate, string layoutHtml)
        {
            DataModel m = FillModel();
            string file = Write("template.htm", Page);
            // 0, 1 and 2 choose the Standard, Bootstrap and W3.CSS exports. The cast gives both
            // branches of the conditional the common type AFormExport.
            AFormExport export = formType == 0 ? new StandardExport() : formType == 1 ? (AFormExport)new BootstrapExport() : new W3CSSExport();
            // With its own template, the model's template text for all three layouts gets
            // lang="de", and the file name points at a file that was never written. An output that
            // starts with lang="de" therefore shows the model's template was used.
            if (ownTemplate)
            {
                m.HtmlTemplate = m.HtmlTemplateBootstrap = m.W3cssData.HtmlTemplateW3Css = Page.Replace("<html>", "<html lang=\"de\">");
                file = "missing.htm";
            }
            export.ExportStrategies.Add(new MarkStrategy());

            string html = export.GenerateCode(file);

            // The comparison holds in both directions: a file template must produce plain <html>.
            Assert.Equal(ownTemplate, html.StartsWith("<html lang=\"de\">"));
            Assert.Contains(layoutHtml, html);
            Assert.Contains("<input type=\"email\" name=\"mail\" id=\"mail\"", html);
            Assert.Contains("<option>DE</option><option selected>AT</option>", html);
            Assert.Contains("<input type=\"checkbox\" name=\"agb\" id=\"agb\" value=\"ja\"", html);
            // GenerateCSS is expected to match, character for character, what was put into the
            // style element.
            Assert.Contains("<meta charset=\"iso-8859-1\"><title>Kontakt</title><style>" + export.GenerateCSS() + "</style>", html);
            // In the action attribute the ampersand is expected as &amp;.
            Assert.Contains("action=\"http://localhost/formmail.php?a=1&amp;b=2\"", html);
            // ANZAHL stays, MARK becomes the strategy's text, and TEXTENDE becomes MemoTextEnde.
            Assert.Contains("<!-- ANZAHL -->strategy ranDanke", html);
            Assert.Contains("<form name=\"DAFORM\"", html);
            // No internal marker may be left in the finished page.
            Assert.DoesNotContain("<!--FormFieldStype-->", html);
        }

        [Fact]
        public void ClassicRowsSpanTheWidestMultiColumnField()
        {
            DataModel m = project.Model;
            // Two sub-fields side by side, each with a label cell and an input cell, make four
            // columns.
            var columns = new MultiColumnField();
            columns.SubFields.Add(new SingleLineData { Name = "plz", Beschriftung = "PLZ" });
            columns.SubFields.Add(new SingleLineData { Name = "ort", Beschriftung = "Ort" });
            m.FormFields.Add(new MultiLineData { Name = "text", Beschriftung = "Text" });
            m.FormFields.Add(columns);
            m.FormFields.Add(new IntermediateTextData { Name = "hinweis", Beschriftung = "Hinweis", Transmit = true });

            // Newlines and tabs are removed so the assertions do not depend on the export's
            // indentation.
            string html = new StandardExport().GenerateCode(Write("template.htm", "<table><!-- FORMFIELDS --></table>")).Replace(Environment.NewLine, "").Replace("\t", "");

            // The widest row is the multi-column field: 2 sub-fields × (label + input) = 4.
            Assert.Equal(4, ExportHelper.GetMaxSpan(m.FormFields));
            // A plain field uses one label cell, so its input cell spans the remaining 3 of the 4
            // columns.
            Assert.Contains("<td colspan=\"3\"><textarea name=\"text\"", html);
            Assert.Contains("<td class=\"label\"><label for=\"plz\">PLZ</label></td><td><input type=\"text\" name=\"plz\" id=\"plz\"></td>"
                + "<td class=\"label\"><label for=\"ort\">Ort</label></td><td><input type=\"text\" name=\"ort\" id=\"ort\"></td></tr>", html);
            // The intermediate text spans all 4 columns. With Transmit true, it also carries a
            // hidden input whose value is its label.
            Assert.Contains("<tr><td colspan=\"4\">Hinweis<input type=\"hidden\" name=\"hinweis\" value=\"Hinweis\"></td></tr>", html);
        }

        [Fact]
        public void TimeAndCalendarFieldsFollowTheirSettingsAndDesign()
        {
            DataModel m = project.Model;
            m.TimeFieldDesign_AMPM = true;
            m.TimeFieldDesign_AdditionalString = "Uhr";
            m.TimeFieldDesign_BackgroundColor = "FFEEDD";
            m.CalendarDesign_cboDateFormat = 5;
            m.CalendarLanguage = "de";
            m.CalendarDesign_edtBGColorHeader = "112233";
            // 11:30 to 12:30 in 30-minute steps gives three options. Each is written in AM/PM form
            // with " Uhr" after it. Vorgabewert matches the 12:00 option text exactly, which
            // selects it, and an empty option comes first.
            m.FormFields.Add(new TimeFieldData { Name = "zeit", Start = DateTime.Today.AddHours(11.5), End = DateTime.Today.AddHours(12.5), Interval = 30, Vorgabewert = "12:00 PM Uhr" });
            // StartYear and EndYear become the datepicker's yearRange '2020:2030'.
            m.FormFields.Add(new CalendarData { Name = "datum", StartYear = 2020, EndYear = 2030 });

            string html = new StandardExport().GenerateCode(Write("template.htm", "<table><!-- FORMFIELDS --></table>"));

            Assert.Contains("<select name=\"zeit\" id=\"zeit\" style=\"background-color: #FFEEDD;", html);
            Assert.Contains("<option value=\"\"></option><option>11:30 AM Uhr</option><option selected>12:00 PM Uhr</option><option>12:30 PM Uhr</option></select>", html);
            Assert.Contains("<input type=\"text\" name=\"datum\" id=\"datum\"", html);
            Assert.Contains(".ui-datepicker-header, #ui-datepicker-div th { background: #112233;", html);
            Assert.Contains("$('#datum').datepicker({ dateFormat: 'dd.mm.y', changeYear: true, yearRange: '2020:2030'", html);
            // The German month names follow CalendarLanguage "de".
            Assert.Contains("monthNames: [\"Januar\", \"Februar\", \"März\"", html);
        }

        [Fact]
        public void DialogSettingsReachTheFieldMarkup()
        {
            DataModel m = project.Model;
            m.FormFields.Add(new SingleLineData { Name = "name", Vorgabewert = "Ihr Name", Vorgabeloeschen = true, Cookie = true, CheckboxField = true, Pflicht = true, Meldung = "Bitte 'Name' angeben" });
            // "a\r\nb" is four characters, yet the counter is expected to start at 3, counting the
            // line break as one character.
            m.FormFields.Add(new MultiLineData { Name = "text", Vorgabewert = "a\r\nb", MaxLaenge = "200", ZeichenAnzeige = true, ZeichenAnzeigeText = "Zeichen:" });
            // RelativeDateDays -3 is expected as minDate: -3, next to a fixed maxDate.
            m.FormFields.Add(new CalendarData { Name = "datum", RelativeDateToday = true, RelativeDateDays = -3 });
            m.FormFields.Add(new DropDownData { Name = "land", Felder = "DE\r\nAT", Groesse = "2" });
            var upload = new FileUploadData { Name = "datei", ErrorMessageFileExtentions = "Nur PDF" };
            // "PDF" is given upper-case and without a dot, and is expected as ".pdf" in both
            // accept and the change check.
            upload.UploadFileExtensions.Add("PDF");
            m.FormFields.Add(upload);
            // Preselected is expected as checked, and AlwaysSelected as checked and disabled.
            // ItemSelectCount 2 becomes the s.length < 2 check.
            var popup = new PopupSelectField { Name = "farben", ReadOnly = true, MustSelectItem = true, ItemSelectCount = 2, SelectionErrorMessage = "Zwei Farben" };
            popup.Items.Add(new PopupSelectItem { Text = "Rot", Preselected = true });
            popup.Items.Add(new PopupSelectItem { Text = "Blau", AlwaysSelected = true });
            popup.Items.Add(new PopupSelectItem { Text = "Gelb" });
            m.FormFields.Add(popup);

            string html = new StandardExport().GenerateCode(Write("template.htm", "<table><!-- FORMFIELDS --></table>"));

            // 3 the check box enables the field, 1 focus clears the default text, 5 the own message, 2 the cookie
            Assert.Contains("<input type=\"checkbox\" onclick=\"document.getElementById('name').disabled = !this.checked;\"> <input type=\"text\" name=\"name\" id=\"name\" required"
                + " oninvalid=\"var f = this; f.setCustomValidity('Bitte \\u0027Name\\u0027 angeben'); setTimeout(function () { f.setCustomValidity(''); });\" disabled value=\"Ihr Name\""
                + " onfocus=\"if (this.value == this.defaultValue) { this.value = ''; }\"><script>(function () { var f = document.getElementById('name'), k = 'name=';", html);
            // The cookie is written when the form is submitted, under the key "name=" taken from
            // the field name.
            Assert.Contains("f.form.addEventListener('submit', function () { document.cookie = k + encodeURIComponent(f.value)", html);
            // 4 the counter, 6 the relative start date, 7 the visible lines, 8 the file types
            Assert.Contains("oninput=\"document.getElementById('text_count').innerHTML = this.value.length;\">a\r\nb</textarea><br>Zeichen: <span id=\"text_count\">3</span> / 200", html);
            Assert.Contains("minDate: -3, maxDate: new Date(2100, 11, 31)", html);
            Assert.Contains("<select name=\"land\" id=\"land\" size=\"2\">", html);
            Assert.Contains("accept=\".pdf\" onchange=\"for (var i = 0; i < this.files.length; i++) { if (',.pdf,'.indexOf(", html);
            Assert.Contains("{ alert('Nur PDF'); this.value = ''; break; }", html);
            // 9 a read-only field with its list of check boxes; OK refuses fewer than two
            Assert.Contains("<input type=\"text\" name=\"farben\" id=\"farben\" readonly> <button type=\"button\"", html);
            Assert.Contains("<input type=\"checkbox\" value=\"Rot\" checked> Rot</label><br><label><input type=\"checkbox\" value=\"Blau\" checked disabled>", html);
            Assert.Contains("if (s.length < 2) { alert('Zwei Farben'); return; } document.getElementById('farben').value = s.join(', ');", html);
        }

        [Fact]
        public void DefaultExporterExportsTheProjectLayoutWithItsFormName()
        {
            // The exporter is saved before Instance is set to null and restored in finally.
            IExporter old = Exporter.Instance;
            try
            {
                Exporter.Instance = null;
                DataModel m = FillModel();
                // The Bootstrap template comes from the model, and FormName is expected to replace
                // DAFORM in the form tag.
                m.ComboFormType = 1;
                m.FormName = "kontakt";
                m.HtmlTemplateBootstrap = Page;

                // Instance was just set to null, yet it is used here, so reading it must yield a
                // working exporter for the project's layout.
                string html = Exporter.Instance.GenerateHtml(true);

                Assert.Contains("<form name=\"kontakt\"", html);
                Assert.Contains("class=\"form-control\"", html);
            }
            finally
            {
                Exporter.Instance = old;
            }
        }
    }
}
