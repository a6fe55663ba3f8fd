/*
 * Tests of the order form (005) through OfProjectLogic and OfExporter as a host joins them: the page
 * export of the three layouts (with the form maker panels' settings), the .dab round trip, the article templates, number formatting and the
 * application settings. The product's data and settings folders lie below a temporary folder.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using CommonFormMakerControlsWPF.ViewModels.MainFormPanels;
using FormMakerLogic;
using FormMakerLogic.Export;
using FormMakerLogic.Model;
using FormMakerLogic.Model.Codegeneration;
using OrderFormLogic;
using OrderFormLogic.Export;
using OrderFormLogic.Export.Template;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test gets a fresh temporary folder as XDG config and data home, so the product's
    /// settings, templates and licence lookup land there. The fields capture the culture, the
    /// environment values and the project and exporter singletons before a test changes them, so
    /// that Dispose can put them back.
    /// </summary>
    public class OrderFormLogicTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "oftests-" + Guid.NewGuid().ToString("N"));
        private readonly string _oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string _oldData = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        private readonly CultureInfo _oldCulture = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// ProjectLogic.Instance and Exporter.Instance are process-wide, and NewProject replaces
        /// both. The values found at construction are restored in Dispose so that tests in other
        /// classes see what they saw before.
        /// </summary>
        private readonly ProjectLogic _oldProject = ProjectLogic.Instance;
        private readonly IExporter _oldExporter = Exporter.Instance;

        public OrderFormLogicTests()
        {
            // Must exist before any test saves a project or exports a page into it.
            Directory.CreateDirectory(_dir);
            // Mono takes ApplicationData and LocalApplicationData from these
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfig);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", _oldData);
            Thread.CurrentThread.CurrentCulture = _oldCulture;
            // TestProject.Use only reassigns ProjectLogic.Instance, so restoring the old project
            // needs no disposal of the order form project.
            TestProject.Use(_oldProject);
            Exporter.Instance = _oldExporter;
            // Deleted recursively because the product folder below it holds the written settings
            // and template files.
            Directory.Delete(_dir, true);
        }


        /// <summary>
        /// A new project as the example builds it: two customer fields, a quantity article with a
        /// price option, a checkbox article and a text block; bank transfer and PayPal when payment is on.
        /// </summary>
        private static OFDataModel NewProject(int formType, bool payment)
        {
            // New must come first: it resets OfProjectLogic.Instance, whose OFModel the rest of
            // the method fills. ProjectLogic.Instance and Exporter.Instance are then pointed at
            // the order form logic, so that Exporter.Instance.GenerateHtml and the generic helpers
            // in the tests work on this project.
            OfProjectLogic.Instance.New();
            TestProject.Use(OfProjectLogic.Instance);
            Exporter.Instance = OfExporter.Instance;
            OFDataModel m = OfProjectLogic.Instance.OFModel;
            m.ComboFormType = formType;
            m.FormName = "bestellung";
            m.LinkJQuery = "https://cdn.test/jquery.js";
            m.LinkJQueryUI = "https://cdn.test/jquery-ui.js";
            m.LinkW3CSS = "https://cdn.test/w3.css";
            m.LinkBootstrap = "https://cdn.test/bootstrap/";
            m.FormFields.Add(new SingleLineData { Name = "name", Beschriftung = "Name" });
            m.FormFields.Add(new SingleLineData { Name = "email", Beschriftung = "E-Mail" });

            // A COUNT article at 19.90 with Mwst 19 and a select price option whose two entries
            // carry their prices as strings, "0" and "4.5"; the export test traces its line in the
            // total.
            ItemField shirt = new ItemField { Name = "T-Shirt", Preis = 19.90m, Mwst = 19, ArtikelNummer = "TS-1", ArtikelTyp = ItemField.ItemType.COUNT };
            SelectPriceOption print = new SelectPriceOption { NameLabel = "Druck" };
            print.Items.Add(new SelectPriceItem("einseitig", "0"));
            print.Items.Add(new SelectPriceItem("beidseitig", "4.5"));
            shirt.Optionen.Add(print);
            m.ItemFields.Add(shirt);
            // The ampersand in this name checks HTML escaping in the export, where it must appear
            // as &amp;.
            m.ItemFields.Add(new ItemField { Name = "Geschenk & Karte", Preis = 3.5m, ArtikelTyp = ItemField.ItemType.CHECKBOX });
            m.ItemFields.Add(new TextField { Heading = "Hinweis", Text = "Preise inkl. MwSt." });

            // Bank transfer and PayPal are both switched on, but they reach the page only when
            // PaymentData.Active is true, as the payment and no-payment tests show.
            m.PaymentData.Active = payment;
            m.PaymentData.BankTransferData.Active = true;
            m.PaymentData.PaypalPaymentData.Active = true;
            m.PaymentData.PaypalPaymentData.Address = "shop@example.com";
            return m;
        }

        /// <summary>
        /// Runs once per layout: form type 0 links the jQuery UI file, 1 the Bootstrap CSS built
        /// from the Bootstrap base link plus css/bootstrap.min.css, and 2 the W3.CSS link.
        /// </summary>
        [Theory]
        [InlineData(0, "https://cdn.test/jquery-ui.js")]
        [InlineData(1, "https://cdn.test/bootstrap/css/bootstrap.min.css")]
        [InlineData(2, "https://cdn.test/w3.css")]
        public void ExportHoldsArticlesTaxPaymentTrialNoteAndLinks(int formType, string layoutLink)
        {
            OFDataModel m = NewProject(formType, true);

            string html = Exporter.Instance.GenerateHtml();

            // Article data are written as named fields indexed by article position: b_name0 and
            // b_preis0 for the first article, b_opt_type0_0 for its first option and b_name1 for
            // the second article. The price appears as 19.90 with a dot.
            Assert.Contains("name=\"b_name0\" value=\"T-Shirt\"", html);
            Assert.Contains("name=\"b_preis0\" value=\"19.90\"", html);
            Assert.Contains("name=\"b_opt_type0_0\" value=\"Price\"", html);
            Assert.Contains("name=\"b_name1\" value=\"Geschenk &amp; Karte\"", html);
            // the quantity article gets its input and reaches the total in every layout
            Assert.Contains("name=\"b_anz0\" type=\"number\"", html);
            // Trace for the first article: the quantity from b_anz0 times the price 19.90, plus
            // the option value from the price function Get_b_opt0_0_Price.
            Assert.Contains("total += document.bestellung.b_anz0.value * 19.90 + option;", html);
            Assert.Contains("function Get_b_opt0_0_Price()", html);
            // The tax mode travels encoded with XORCoder. With Tax untouched the page holds the
            // encoded brutto; Tax = 1 gives netto in the next test.
            Assert.Contains("value=\"" + new XORCoder().EncodeString("brutto") + "\"", html);
            Assert.Contains("value=\"banktransfer\"", html);
            Assert.Contains("value=\"paypal\"", html);
            // Only active methods appear: SEPA direct debit is off, so its value is absent, while
            // the script checks the banktransfer radio.
            Assert.DoesNotContain("value=\"directdebit\"", html);
            Assert.Contains("radios[i].value == \"banktransfer\"", html);
            Assert.Contains("name=\"conf_payment\" value=\"true\"", html);
            // unlicensed: the order form's licence, looked for in the product's data folder
            Assert.False(m.IsLicensed);
            Assert.Contains(OrderFormLogic.Properties.Resources.CreatedWidthTestVersion, html);
            Assert.Contains("https://cdn.test/jquery.js", html);
            Assert.Contains(layoutLink, html);
            // None of the placeholders may remain in the finished page: not the DAFORM token, not
            // {{, and none of the markers in the list below.
            Assert.DoesNotContain("DAFORM", html);
            Assert.DoesNotContain("{{", html);
            foreach (string marker in new[] { "<!-- BESTELLFELDER -->", "<!-- ARTIKELDATEN -->", "<!-- TEXTENDE -->", "<!-- PAYMENT", "<!-- JS_PAYMENT -->", "<!--OFLink", "<!--zeroprice-->", "//additional_js//" })
            {
                Assert.DoesNotContain(marker, html);
            }
        }

        [Fact]
        public void ExportWithoutPaymentAndNettoHasNoPaymentBlock()
        {
            OFDataModel m = NewProject(0, false);
            m.Tax = 1;
            // With CheckZeroAmount on, the page alerts CheckZeroErrorMessage. The quotes and the
            // newline in the message must be escaped for the JavaScript string, so Bitte "etwas",
            // a newline and wählen become alert("Bitte \"etwas\"\nwählen").
            m.CheckZeroAmount = true;
            m.CheckZeroErrorMessage = "Bitte \"etwas\"\nwählen";

            string html = Exporter.Instance.GenerateHtml();

            // With payment off there is no payment radio group, and conf_payment sends false.
            Assert.DoesNotContain("name=\"payment\"", html);
            Assert.Contains("name=\"conf_payment\" value=\"false\"", html);
            Assert.Contains("value=\"" + new XORCoder().EncodeString("netto") + "\"", html);
            // On the netto path the page script addresses the total element b_gesamt_summe by id.
            Assert.Contains("document.getElementById(\"b_gesamt_summe\")", html);
            Assert.Contains("alert(\"Bitte \\\"etwas\\\"\\nwählen\")", html);
        }

        [Fact]
        public void ExportWritesEveryFigureWithTheDecimalPlacesAndSeparator()
        {
            // DecimalPlace 3 and the separator . must reach every figure the script writes. The
            // total, the tax and the zero start value each get toFixed(3) followed by replace('.',
            // '.'), and no replace with a comma may be left anywhere.
            OFDataModel m = NewProject(0, false);
            m.DecimalPlace = 3;
            m.CustomDecimalSeperator = ".";

            string html = Exporter.Instance.GenerateHtml();

            Assert.Contains("gesamt.toFixed(3).replace('.', '.')", html);
            Assert.Contains("steuer.toFixed(3).toString().replace('.', '.')", html);
            Assert.Contains("innerText = (0).toFixed(3).replace('.', '.')", html);
            Assert.DoesNotContain("replace('.', ',')", html);
        }

        [Fact]
        public void ClassicPageGivesPriceInputsTheFormFontAndSize()
        {
            // Classic layout: the price input rule ends with the form font and size, so an
            // EdtSizeForm of 13 gives 13pt. The second assertion guards against a stray + before
            // the closing brace.
            OFDataModel m = NewProject(0, false);
            m.CboFontForm = "Georgia";
            m.EdtSizeForm = "13";

            string html = Exporter.Instance.GenerateHtml();

            Assert.Contains("border: solid 0px #" + m.EdtTabColor + "; font-family:Georgia; font-size: 13pt; }", html);
            Assert.DoesNotContain("pt; + }", html);
        }

        [Fact]
        public void ExportEscapesOptionLabels()
        {
            // The quote in the option label must be written as &quot; inside the value of
            // b_optname0_1, the second option of the first article.
            OFDataModel m = NewProject(1, false);
            ((ItemField)m.ItemFields[0]).Optionen.Add(new InputOption { NameLabel = "Aufdruck \"Name\"" });

            string html = Exporter.Instance.GenerateHtml();

            Assert.Contains("name=\"b_optname0_1\" value=\"Aufdruck &quot;Name&quot;\"", html);
        }

        [Fact]
        public void W3CssCompactArticleWithImageClosesItsRow()
        {
            // W3.CSS layout with compact options and an image on the first article. The count of
            // opening <div tags must equal the count of </div>, so the image branch has to close
            // every row it opens.
            OFDataModel m = NewProject(2, false);
            m.W3CompactOptions = true;
            ((ItemField)m.ItemFields[0]).Image.Base64 = "iVBORw0KGgo=";

            string html = Exporter.Instance.GenerateHtml();

            Assert.Equal(Regex.Matches(html, "<div").Count, Regex.Matches(html, "</div>").Count);
        }

        [Fact]
        public void RemoveInnerTemplateRemovesBlocksAcrossLines()
        {
            // RemoveInnerTemplate drops the INNER_PAYPAL_START marker, the lines between and the
            // END marker, even across newlines, and keeps the newlines outside them: a\n plus \nb
            // leaves a\n\nb.
            string page = "a\n<!--INNER_PAYPAL_START-->\nPayPal\n<!--INNER_PAYPAL_END-->\nb";

            Assert.Equal("a\n\nb", TemplateUtil.RemoveInnerTemplate(page, "PAYPAL"));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void MailAndFormSettingsOfThePanelsReachThePage(int formType)
        {
            // The panel view models are created only for their property setters and then dropped.
            // Their values still show up in the page, so the setters write into the current
            // project set up by NewProject.
            NewProject(formType, false);
            new SettingsPanelViewModel { SettingsEmail1 = "info@example.com", SettingsEmail3 = "chef@example.com", SettingsSubject = "Bestellung",
                SettingsMailformat = "text", SettingsThankYouPage = "https://example.com/danke.html", SettingsTarget = "_blank", SettingsTableAlign = "right",
                SettingsCaptchaLabel = "Code", SettingsErrorMessage = "Bitte prüfen" };
            new MailTextPanelViewModel { SettingsMemoMailtext = "Neue Bestellung von {#name#}", SettingsMemoMailFooter = "Grüße" };

            string html = Exporter.Instance.GenerateHtml();

            Assert.Contains("\" target=\"_blank\" enctype=\"multipart/form-data\"", html);
            // Mail addresses are written encoded with XORCoder, and the unset second address as an
            // empty value. Subject, mail format, thank-you page, captcha label and error message
            // stay plain.
            Assert.Contains("name=\"conf_email1\" value=\"" + new XORCoder().EncodeString("info@example.com") + "\"", html);
            Assert.Contains("name=\"conf_email2\" value=\"\"", html);
            Assert.Contains("name=\"conf_email3\" value=\"" + new XORCoder().EncodeString("chef@example.com") + "\"", html);
            Assert.Contains("name=\"conf_subject\" value=\"Bestellung\"", html);
            Assert.Contains("name=\"conf_mailformat\" value=\"text\"", html);
            Assert.Contains("name=\"conf_thankyoupage\" value=\"https://example.com/danke.html\"", html);
            Assert.Contains("name=\"conf_captcha_label\" value=\"Code\"", html);
            Assert.Contains("name=\"conf_error_message\" value=\"Bitte prüfen\"", html);
            // Mail text and footer are Base64 of their UTF-8 bytes, which keeps the umlaut in
            // Grüße and the {#name#} placeholder intact.
            Assert.Contains("name=\"conf_mailtext\" value=\"" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Neue Bestellung von {#name#}")) + "\"", html);
            Assert.Contains("name=\"conf_mailfooter\" value=\"" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("Grüße")) + "\"", html);
            // the classic layout's tables stand right
            Assert.Equal(formType == 0, html.Contains("margin-left: auto; margin-right: 0; }"));
        }

        [Fact]
        public void DesignPanelsSettingsAreSavedAndReachThePage()
        {
            NewProject(0, false);
            // The panels expose the project's design data directly. Edits to the classic Model and
            // to BootstrapData must survive Save, New and Load of the same file to appear in the
            // pages below.
            DataModel classic = new ClassicDesignPanelViewModel().Model;
            classic.CboFontHeading = "Georgia";
            classic.EdtSizeHeader = "18";
            classic.EdtBackgroundPicture = "bilder/hintergrund.jpg";
            classic.ChkButtonSettings = true;
            BootstrapData bootstrap = new BootstrapDesignPanelViewModel().BootstrapData;
            bootstrap.FontSizeHeading = 30;
            bootstrap.HeadingColor = "336699";
            bootstrap.FormFieldSize = 2;
            bootstrap.ButtonSend = false;
            bootstrap.ButtonPrint = true;
            bootstrap.ButtonCustom = true;
            string file = Path.Combine(_dir, "design" + OfConsts.DEFAULT_EXT);
            OfProjectLogic.Instance.Save(file);
            OfProjectLogic.Instance.New();
            OfProjectLogic.Instance.Load(file);

            string html = Exporter.Instance.GenerateHtml();

            Assert.Contains("h1, h2, h3 { font-family: Georgia; font-size: 18pt; }", html);
            Assert.Contains("body { background-image: url(\"bilder/hintergrund.jpg\"); }", html);
            // With ChkButtonSettings on, the button rule carries values this test never sets:
            // Arial, 10pt, black text on white.
            Assert.Contains("input[type=\"submit\"], input[type=\"reset\"], button { font-family: Arial; font-size: 10pt; color: #000000; background-color: #FFFFFF; }", html);

            // Switching the form type re-exports the loaded project in the Bootstrap layout.
            // Heading size 30 and colour 336699 give the h1 rule, and FormFieldSize 2 gives
            // form-control-lg. With send off there is neither a submit nor a reset input, and
            // print on adds a window.print button labelled Drucken.
            OfProjectLogic.Instance.OFModel.ComboFormType = 1;
            html = Exporter.Instance.GenerateHtml();

            Assert.Contains("h1, h2, h3 { font-size: 30px; color: #336699; }", html);
            Assert.Contains("class=\"form-control form-control-lg\"", html);
            Assert.DoesNotContain("type=\"submit\"", html);
            Assert.DoesNotContain("type=\"reset\"", html);
            Assert.Contains("onclick=\"window.print()\">Drucken</button>", html);
            Assert.Contains(".btn-primary { color: #FFFFFF; background-color: #007BFF; }", html);
        }

        /// <summary>
        /// UTF-8 keeps the euro sign. ISO-8859-1 has no euro sign, so the page must hold the
        /// &amp;euro; entity instead, while the umlaut stays as it is.
        /// </summary>
        [Theory]
        [InlineData("utf-8", "Größe 5 €")]
        [InlineData("iso-8859-1", "Größe 5 &euro;")]
        public void ExportToFileWritesThePageInTheProjectEncoding(string encoding, string expected)
        {
            OFDataModel m = NewProject(2, true);
            m.Encoding = encoding;
            m.MiddleText = "Größe 5 €";
            string file = Path.Combine(_dir, "page.html");

            Exporter.Instance.ExportToFile(file);

            // Read back with the same encoding, so a file written in another encoding fails the
            // Contains checks.
            string text = File.ReadAllText(file, System.Text.Encoding.GetEncoding(encoding));
            Assert.Contains(expected, text);
            Assert.Contains("name=\"b_name0\" value=\"T-Shirt\"", text);
        }

        [Fact]
        public void BuiltInTemplatesAreCurrentAndOwnTemplateWithoutMarkerIsOld()
        {
            // Each built-in template of the three layouts counts as current.
            for (int formType = 0; formType < 3; formType++)
            {
                NewProject(formType, false);
                Assert.False(TemplateVersionChecker.IsOldTemplate());
            }
            // An own Bootstrap template on a Bootstrap project that holds only the BESTELLFELDER
            // marker is judged old.
            NewProject(1, false).HtmlTemplateBootstrap = "<html><!-- BESTELLFELDER --></html>";
            Assert.True(TemplateVersionChecker.IsOldTemplate());
        }

        [Fact]
        public void SavedProjectLoadsBackWithTheSameValues()
        {
            // prices are stored and read independently of the culture
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            // de-DE writes a comma for decimals, so storing prices by culture would change 19.90
            // or 4.5 on the way back.
            OFDataModel m = NewProject(1, true);
            // Extra values to round-trip: a spacer entity, an empty add label, Tax 1, a radio
            // select option with default M, an input option and PayPal as the default payment.
            m.CurrencySpacer = "&nbsp;";
            m.EdtAddLabel = "";
            m.Tax = 1;
            ((ItemField)m.ItemFields[0]).Optionen.Add(new SelectOption { NameLabel = "Größe", DefaultValue = "M", IsRadio = true });
            ((ItemField)m.ItemFields[0]).Optionen.Add(new InputOption { NameLabel = "Name" });
            m.PaymentData.PaypalPaymentData.Default = true;
            string file = Path.Combine(_dir, "projekt" + OfConsts.DEFAULT_EXT);

            OfProjectLogic.Instance.Save(file);
            OfProjectLogic.Instance.New();
            OfProjectLogic.Instance.Load(file);

            OFDataModel l = OfProjectLogic.Instance.OFModel;
            // Load leaves the project not dirty.
            Assert.False(OfProjectLogic.Instance.Dirty);
            // the same model and field list, which the panels hold on to
            Assert.Same(m, l);
            // Two customer fields and three items, in the saved order: shirt, checkbox article,
            // text block.
            Assert.Equal(2, l.FormFields.Count);
            Assert.Equal(3, l.ItemFields.Count);
            ItemField shirt = Assert.IsType<ItemField>(l.ItemFields[0]);
            Assert.Equal(ItemField.ItemType.STANDARD, shirt.ArtikelTyp);
            Assert.Equal(19.90m, shirt.Preis);
            Assert.Equal(19m, shirt.Mwst);
            Assert.Equal("TS-1", shirt.ArtikelNummer);
            SelectPriceOption print = Assert.IsType<SelectPriceOption>(shirt.Optionen[0]);
            // The price string "4.5" of the second print entry loads back as the decimal 4.5.
            Assert.Equal(4.5m, print.Items[1].Price);
            Assert.Equal("beidseitig", print.Items[1].Name);
            SelectOption size = Assert.IsType<SelectOption>(shirt.Optionen[1]);
            Assert.True(size.IsRadio);
            Assert.Equal("M", size.DefaultValue);
            Assert.Equal("Name", Assert.IsType<InputOption>(shirt.Optionen[2]).NameLabel);
            Assert.Equal(ItemField.ItemType.CHECKBOX, ((ItemField)l.ItemFields[1]).ArtikelTyp);
            Assert.Equal("Hinweis", Assert.IsType<TextField>(l.ItemFields[2]).Heading);
            Assert.True(l.PaymentData.Active);
            Assert.True(l.PaymentData.PaypalPaymentData.Active);
            Assert.True(l.PaymentData.PaypalPaymentData.Default);
            Assert.Equal("shop@example.com", l.PaymentData.PaypalPaymentData.Address);
            // SEPA debit was never switched on and stays off.
            Assert.False(l.PaymentData.SepaDebitData.Active);
            Assert.Equal("&nbsp;", l.CurrencySpacer);
            Assert.Equal("", l.EdtAddLabel);
            Assert.Equal(1, l.Tax);
            Assert.Equal("https://cdn.test/w3.css", l.LinkW3CSS);

            // Init, as on every load, resets the second bank transfer too, without making it a second default
            l.PaymentData.BankTransferData2.Active = true;
            l.PaymentData.Init();
            Assert.False(l.PaymentData.BankTransferData2.Active);
            Assert.False(l.PaymentData.BankTransferData2.Default);
        }

        [Fact]
        public void ArticleTemplatesInitAddGetDelete()
        {
            // The listener records notifications over the whole sequence. It is removed in
            // finally, so that later tests on the singleton project see no extra listener.
            TestListener listener = new TestListener();
            OfProjectLogic.Instance.Listeners.Add(listener);
            try
            {
                // Init(false) writes vorlagen_artikel.xml into the product folder below the
                // temporary home, and the loaded list holds at least one template.
                ItemTemplateLogic.Init(false);
                Assert.True(File.Exists(Path.Combine(_dir, OfConsts.APPNAME, "vorlagen_artikel.xml")));
                int count = ItemTemplateLogic.Load().Count;
                Assert.True(count > 0);

                // An added template goes to the end, at index count. Index count + 1 lies past the
                // end and gives null.
                ItemTemplateLogic.AddField(new TextField { Heading = "Neu", Text = "Text" });
                Assert.Equal("Neu", Assert.IsType<TextField>(ItemTemplateLogic.GetField(count)).Heading);
                Assert.Null(ItemTemplateLogic.GetField(count + 1));

                string second = ((ItemField)ItemTemplateLogic.GetField(1)).Name;
                // Deleting index 0 moves the former second template to index 0, and one add plus
                // one delete leaves the count at count.
                ItemTemplateLogic.DeleteField(0);
                Assert.Equal(second, ((ItemField)ItemTemplateLogic.GetField(0)).Name);
                Assert.Equal(count, ItemTemplateLogic.Load().Count);

                // Init(true) brings the list back to count entries. Over the whole sequence the
                // listener receives exactly two notifications, both ARTICLELISTUPDATED.
                ItemTemplateLogic.Init(true);
                Assert.Equal(count, ItemTemplateLogic.Load().Count);
                Assert.Equal(new List<ProjectLogic.NotificationType> { ProjectLogic.NotificationType.ARTICLELISTUPDATED, ProjectLogic.NotificationType.ARTICLELISTUPDATED }, listener.Types);
            }
            finally
            {
                OfProjectLogic.Instance.Listeners.Remove(listener);
            }
        }

        [Theory]
        [InlineData(0, ",", 2, "1234,50&nbsp;&euro;")]
        [InlineData(1, ",", 2, "&euro;&nbsp;1234,50")]
        [InlineData(0, ".", 2, "1234.50&nbsp;&euro;")]
        public void NumberFormatterPlacesCurrencySeparatorAndDecimals(int position, string separator, int places, string expected)
        {
            // Invariant culture, so only the project's separator decides the decimal mark. Trace:
            // 1234.5 with two places is 1234,50; position 0 puts the &nbsp; spacer and &euro;
            // after the number, position 1 puts them before it.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            OFDataModel m = NewProject(0, false);
            m.CurrencyPosition = position;
            m.CustomDecimalSeperator = separator;
            m.DecimalPlace = places;

            Assert.Equal(expected, NumberFormatter.FormatPriceWithCurrency(1234.5m));
        }

        [Fact]
        public void AppSettingsSavedAndLoaded()
        {
            // The first Load writes settings.xml into the product folder under the temporary
            // config home.
            OfAppSettings.Load();
            Assert.True(File.Exists(Path.Combine(_dir, OfConsts.APPNAME, "settings.xml")));
            // a first start links the Bootstrap version the pages are made for
            Assert.Equal("https://stackpath.bootstrapcdn.com/bootstrap/4.3.1/", OfAppSettings.LinkBootstrap);
            // Changed, saved and then overwritten in memory, so the next Load must bring back the
            // saved values.
            OfAppSettings.Lang = "de";
            OfAppSettings.CheckTemplate = false;
            OfAppSettings.LinkW3CSS = "https://cdn.test/w3.css";
            OfAppSettings.Save();

            OfAppSettings.Lang = "en";
            OfAppSettings.CheckTemplate = true;
            OfAppSettings.LinkW3CSS = "";
            OfAppSettings.Load();

            Assert.Equal("de", OfAppSettings.Lang);
            Assert.False(OfAppSettings.CheckTemplate);
            Assert.Equal("https://cdn.test/w3.css", OfAppSettings.LinkW3CSS);

            // a reset brings the defaults back at the next start, and nothing is saved before it
            OfAppSettings.ResetDefaults();
            OfAppSettings.Save();
            // After ResetDefaults, Save and Load the language comes back as undef, even though
            // Reset is set to false before the Load.
            OfAppSettings.Reset = false;
            OfAppSettings.Load();

            Assert.Equal("undef", OfAppSettings.Lang);
        }
    }
}
