/*
 * Fills a designer's order-form template by replacing HTML-comment placeholders such as "<!-- TAX
 * -->" with text taken from the project's order-form model. It also picks the layout-specific
 * generators that produce article markup. CommonBestellFormExport.GenerateCode is the single entry
 * point: it runs a fixed sequence of string replacements and calls private helpers, each of which
 * returns a block of hidden inputs or JavaScript statements for one placeholder. The helpers walk
 * the model's ItemFields list and use each entry's position in that list as the numeric suffix in
 * names like b_anz0, so the markup, the hidden data and the scripts agree on indices.
 * GeneratorFactory chooses an item generator by ComboFormType and field kind, or returns null.
 */
using System;
using FormMakerLogic.Export;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using DALogic.Web;
using FormMakerLogic.Model.Codegeneration;

namespace OrderFormLogic.Export
{
    /// <summary>
    /// Produces the finished page from a template. Every member reads the model captured in the
    /// constructor, except the decimal-place lookup in GenerateCode.
    /// </summary>
    public class CommonBestellFormExport
    {
        /// <summary>
        /// Model shared by all helpers. It is set only in the constructor, so an instance keeps the
        /// model that was current when it was created.
        /// </summary>
        protected OFDataModel _ofModel;

        #region Constructor
        public CommonBestellFormExport()
        {
            // Captures the singleton's model at this moment; if the project later replaces its
            // model, a new exporter is needed to see it.
            _ofModel = OfProjectLogic.Instance.OFModel;
        }
        #endregion

        /// <summary>
        /// Returns the template with all known placeholders replaced; a placeholder missing from
        /// the template costs nothing, as Replace then returns the string unchanged. The order
        /// matters: the JavaScript blocks are inserted before the toFixed rewrite and before
        /// AddMwstField's section removals, so those later steps also act on generated code.
        /// </summary>
        public string GenerateCode(string html)
        {
            html = html.Replace("<!-- ANZAHLLABEL -->", _ofModel.EdtAnzahl);
            html = html.Replace("<!-- BESCHREIBUNG -->", _ofModel.EdtBeschreibung);
            html = html.Replace("<!-- EINZELPREIS -->", _ofModel.EdtEinzelpreis);
            html = html.Replace("<!-- GESAMTPREIS -->", _ofModel.EdtGesamtpreis);
            html = html.Replace("<!-- OF_LANG -->", OfAppSettings.Lang);
            html = html.Replace("<!--PROGRAMNAME-->", Properties.Resources.AppName);
            html = html.Replace("<!-- OFVERSION -->", OfConsts.VERSION);

            var currency = _ofModel.EdtWaehrung;
            currency = DALogic.Web.WebStringUtils.ConvertCurrencyToHtml(currency);

            // Only the exact text value="<!-- CURRENCY -->"> is replaced, so the placeholder with
            // other spacing or quoting stays as it is; the symbol was converted for HTML just
            // before.
            html = html.Replace("value=\"<!-- CURRENCY -->\">", "value=\"" + currency + "\">");

            // CurrencyPosition 1 puts the formatted currency in the left slot and empties the
            // right one; 0 does the reverse. Any other value leaves both placeholders in the page.
            if (_ofModel.CurrencyPosition == 1)
            {
                html = html.Replace("<!-- CURRENCY_LEFT -->", NumberFormatter.FormatCurrencyLeftAndRight());
                html = html.Replace("<!-- CURRENCY_RIGHT -->", "");
            }
            if (_ofModel.CurrencyPosition == 0)
            {
                html = html.Replace("<!-- CURRENCY_LEFT -->", "");
                html = html.Replace("<!-- CURRENCY_RIGHT -->", NumberFormatter.FormatCurrencyLeftAndRight());
            }

            html = html.Replace("<!-- GESAMT -->", _ofModel.EdtGesamtLabel);
            html = html.Replace("<!-- LANG -->", OfAppSettings.Lang);

            html = html.Replace("<!-- FORCE_VAT -->", ExportHelper.BoolToStr(_ofModel.ForceVat));

            var tax = "";
            // Only Tax 1 yields netto; 0 and every other value yield brutto.
            switch (_ofModel.Tax)
            {
                case 0:
                    tax = "brutto";
                    break;
                case 1:
                    tax = "netto";
                    break;
                default:
                    tax = "brutto";
                    break;
            }

            // The tax mode word is written encoded with XORCoder.EncodeString, not as plain text.
            var xc = new XORCoder();
            html = html.Replace("<!-- TAX -->", xc.EncodeString(tax));

            // Counts every entry in ItemFields, including non-ItemField entries, so it is the
            // highest index suffix plus one rather than the number of articles. Example: entries
            // [item, text, item] give 3, while the articles use suffixes 0 and 2.
            html = html.Replace("<!-- ANZAHL -->", _ofModel.ItemFields.Count.ToString());

            // The tax script is built when any article has a positive rate or ForceVat is set;
            // AddMwstField and GenerateJSSteuer use the same test.
            if (CheckForSteuer() || _ofModel.ForceVat)
            {
                var gesamtSteuerItem = "";
                // With Tax 1 the script first writes the subtotal into b_gesamt_summe and then
                // adds steuer to gesamt. Example: gesamt 100 and steuer 19 show 100 there and
                // leave gesamt at 119. In the other mode the subtotal section is cut out of the
                // template.
                if (_ofModel.Tax == 1)
                {
                    gesamtSteuerItem = "document.getElementById(\"b_gesamt_summe\").innerText = gesamt.toFixed(2).toString().replace('.', ',');" + Environment.NewLine;
                    gesamtSteuerItem += "gesamt = gesamt + steuer;" +Environment.NewLine;
                }
                else
                    html = ExportHelper.RemoveFromString(html, "<!-- GESAMTSUMMESTART -->", "<!-- GESAMTSUMMEEND -->");

                // Appended in both tax modes, so b_mwst always receives the tax amount, written
                // with a comma as the decimal mark until OfExporter puts in a custom separator.
                gesamtSteuerItem += "document.getElementById(\"b_mwst\").innerText = steuer.toFixed(2).toString().replace('.', ',');";
                html = html.Replace("<!-- INSERTSTEUER -->", gesamtSteuerItem);
            }
            html = html.Replace("<!-- GESAMTSUMME -->", _ofModel.EdtGesamtSumme);

            html = html.Replace("<!-- JSFIELDS -->", GenerateJavaScriptForArticle());
            // Article hidden data, the text fields and the separator field share one placeholder,
            // joined by newlines.
            html = html.Replace("<!-- ARTIKELDATEN -->", GenArtikelInfos() + Environment.NewLine + GenerateEmailTexts() + Environment.NewLine + GenerateSeperatorField());
            html = html.Replace("<!-- ADDIONALJS -->", GenerateAddional());
            html = html.Replace("<!-- GESAMTKOSTEN -->", GenerateJSGesamtKosten());
            html = html.Replace("<!-- STEUER -->", GenerateJSSteuer());

            // Runs after the tax script was inserted. It fills or strips the tax display sections
            // of the markup.
            html = AddMwstField(html);

            // Rewrites every toFixed(2), including those generated at the INSERTSTEUER step, to
            // the model's decimal places. Example: DecimalPlace 3 turns toFixed(2) into
            // toFixed(3). This line reads the singleton's current model, not _ofModel.
            html = html.Replace("toFixed(2)", "toFixed(" + OfProjectLogic.Instance.OFModel.DecimalPlace + ")");
            html = html.Replace("<!--zeroprice-->", NumberFormatter.FormatPrice(0));

            html = html.Replace("<!-- PAYMENT_HIDDEN -->", InsertHiddenPaymentData());

            html = html.Replace("<!-- ADDITIONAL_HIDDEN -->", InsertAdditionalHidden());

            return html;
        }

        /// <summary>
        /// Returns two hidden fields: the numeric currency position as stored, and the currency
        /// spacer encoded with Utf8Base64EncodeForHiddenField.
        /// </summary>
        private string InsertAdditionalHidden()
        {
            var newHtml = "";
            newHtml += "<input type=\"hidden\" name=\"conf_curpos\" value=\"" + _ofModel.CurrencyPosition + "\">" + Environment.NewLine;
            newHtml += "<input type=\"hidden\" name=\"conf_curspacer\" value=\"" + WebStringUtils.Utf8Base64EncodeForHiddenField(_ofModel.CurrencySpacer) + "\">";
            return newHtml;
        }

        /// <summary>
        /// When payment is off, emits only conf_payment with the false value. When it is on,
        /// conf_payment true is followed by fields for each active method, in the fixed order bank
        /// transfer, second bank transfer, SEPA debit, PayPal. Free-text e-mail texts are
        /// Base64-encoded first; labels and account data go to GenerateHiddenField directly.
        /// </summary>
        private string InsertHiddenPaymentData()
        {
            var hidden = "";
            if (_ofModel.PaymentData.Active)
            {
                hidden += ExportHelper.GenerateHiddenField("conf_payment", ExportHelper.BoolToStr(true), false, true);

                if (_ofModel.PaymentData.BankTransferData.Active)
                {
                    var encodedString = WebStringUtils.Utf8Base64EncodeForHiddenField(_ofModel.PaymentData.BankTransferData.EmailText);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_banktransfer_info", encodedString, false, true);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_banktransfer_label", _ofModel.PaymentData.PaymentLabelData.EdtPrepayment, false, true);
                }

                if (_ofModel.PaymentData.BankTransferData2.Active)
                {
                    var encodedString = WebStringUtils.Utf8Base64EncodeForHiddenField(_ofModel.PaymentData.BankTransferData2.EmailText);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_banktransfer2_info", encodedString, false, true);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_banktransfer2_label", _ofModel.PaymentData.PaymentLabelData.EdtPrepayment2, false, true);
                }

                if (_ofModel.PaymentData.SepaDebitData.Active)
                {
                    // These SEPA fields, like the PayPal address, pass true as the third
                    // GenerateHiddenField argument, where the other payment fields pass false.
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_sepa_accountholder", _ofModel.PaymentData.SepaDebitData.AccountHolder, true, true);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_sepa_bic", _ofModel.PaymentData.SepaDebitData.Bic, true, true);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_sepa_creditorindentifier", _ofModel.PaymentData.SepaDebitData.CreditorIdentifier, true, true);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_sepa_creditorinformation", _ofModel.PaymentData.SepaDebitData.CreditorInformation, true, true);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_sepa_iban", _ofModel.PaymentData.SepaDebitData.Iban, true, true);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_sepa_mandatereference", _ofModel.PaymentData.SepaDebitData.MandateReference, true, true);
                }

                if (_ofModel.PaymentData.PaypalPaymentData.Active)
                {
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_paypal_address", _ofModel.PaymentData.PaypalPaymentData.Address, true, true);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_paypal_sandbox", ExportHelper.BoolToStr(_ofModel.PaymentData.PaypalPaymentData.Sandbox), false, true);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_paypal_currency", _ofModel.PaymentData.PaypalPaymentData.Currency, false, true);
                    var encodedString = WebStringUtils.Utf8Base64EncodeForHiddenField(_ofModel.PaymentData.PaypalPaymentData.EmailText);
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_paypal_info", encodedString, false, true);
                    // The PayPal label is fixed text, while the bank transfer labels come from
                    // PaymentLabelData.
                    hidden += ExportHelper.GenerateHiddenField("conf_payment_paypal_label", "PayPal", false, true);
                }
            }
            else
                hidden = ExportHelper.GenerateHiddenField("conf_payment", ExportHelper.BoolToStr(false), false, true);

            return hidden;
        }

        private string GenerateSeperatorField()
        {
            return ExportHelper.GenerateHiddenField("conf_custom_seperator", _ofModel.CustomDecimalSeperator, false, true);
        }

        /// <summary>
        /// Emits one hidden field per configurable text, each named conf_trans_text_ plus a key;
        /// the strings go to GenerateHiddenField without prior Base64 encoding.
        /// </summary>
        private string GenerateEmailTexts()
        {
            var html = "";
            html += ExportHelper.GenerateHiddenField("conf_trans_text_article", _ofModel.Text_article, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_artno", _ofModel.Text_artno, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_amount", _ofModel.Text_amount, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_vat", _ofModel.Text_vat, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_options", _ofModel.Text_options, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_single_price", _ofModel.Text_single_price, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_price", _ofModel.Text_price, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_total_price", _ofModel.Text_total_price, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_date", _ofModel.Text_date, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_time", _ofModel.Text_time, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_orderdata", _ofModel.Text_orderdata, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_custdata", _ofModel.Text_custdata, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_order", _ofModel.Text_order, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_ip_info", _ofModel.Text_ip_info, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_ip_adresse", _ofModel.Text_ip_adresse, false, true);
            html += ExportHelper.GenerateHiddenField("conf_trans_text_ip_agent", _ofModel.Text_ip_agent, false, true);
            return html;
        }

        /// <summary>
        /// When tax applies, fills in the tax label and currency symbol. Otherwise it strips both
        /// the MWSTSTART..MWSTEND section and the GESAMTSUMMESTART..GESAMTSUMMEEND section, so no
        /// tax display remains.
        /// </summary>
        private string AddMwstField(string html)
        {
            if (CheckForSteuer() || _ofModel.ForceVat)
            {
                html = html.Replace("<!-- MWSTLABEL-->", _ofModel.EdtMwstLabel);
                html = html.Replace("<!-- MWSTWAEHRUNG-->", _ofModel.EdtWaehrung);
            }
            else
            {
                html = ExportHelper.RemoveFromString(html, "<!-- MWSTSTART-->", "<!-- MWSTEND-->");
                html = ExportHelper.RemoveFromString(html, "<!-- GESAMTSUMMESTART -->", "<!-- GESAMTSUMMEEND -->");
            }
            return html;
        }

        /// <summary>
        /// For each ItemField, emits the escaped name, price, tax rate, article number, option
        /// count and, per option, a type and a name. Every field is suffixed with the entry's
        /// position i in ItemFields, plus option index z. Non-ItemField entries emit nothing but
        /// still use up an index. Example: an article at position 2 with one select option yields
        /// b_name2 and b_opt_type2_0 with value Select.
        /// </summary>
        private string GenArtikelInfos()
        {
            string s = "";
            //Artikeldetails 
            for (int i = 0; i < _ofModel.ItemFields.Count; i++)
            {
                if (_ofModel.ItemFields[i] is ItemField)
                {
                    ItemField item = (ItemField)_ofModel.ItemFields[i];

                    var name = WebStringUtils.EscapeHtml(item.Name);

                    s += "  <input type=\"hidden\" name=\"b_name" + i + "\" value=\"" + name + "\">" + Environment.NewLine;
                    s += "  <input type=\"hidden\" name=\"b_preis" + i + "\" value=\"" + NumberFormatter.ConvertPriceToString(item.Preis) + "\">" + Environment.NewLine;
                    s += "  <input type=\"hidden\" name=\"b_mwst" + i + "\" value=\"" + NumberFormatter.ConvertPriceToString(item.Mwst) + "\">" + Environment.NewLine;
                    s += "  <input type=\"hidden\" name=\"b_bestnr" + i + "\" value=\"" + WebStringUtils.EscapeHtml(item.ArtikelNummer) + "\">" + Environment.NewLine;
                    // Counts all options, including any of a type that gets no b_opt_type field
                    // below.
                    s += "  <input type=\"hidden\" name=\"b_opt_count" + i + "\" value=\"" + item.Optionen.Count + "\">" + Environment.NewLine;

                    for (int z = 0; z < item.Optionen.Count; z++)
                    {
                        AOption option = item.Optionen[z];

                        // The type checks are separate ifs, not else-if; an option matching none
                        // of them writes only its name field.
                        if (option is InputOption)
                            s += "  <input type=\"hidden\" name=\"b_opt_type" + i + "_" + z + "\" value=\"Input\">" + Environment.NewLine;

                        if (option is SelectOption)
                            s += "  <input type=\"hidden\" name=\"b_opt_type" + i + "_" + z + "\" value=\"Select\">" + Environment.NewLine;

                        if (option is SelectPriceOption)
                            s += "  <input type=\"hidden\" name=\"b_opt_type" + i + "_" + z + "\" value=\"Price\">" + Environment.NewLine;

                        s += "  <input type=\"hidden\" name=\"b_optname" + i + "_" + z + "\" value=\"" + WebStringUtils.EscapeHtml(option.NameLabel) + "\">" + Environment.NewLine;
                    }

                    // Fixed-price articles get a hidden quantity field b_anz{i} with value 1.
                    if (item.ArtikelTyp == ItemField.ItemType.FIXPRICE)
                        s += "  <input type=\"hidden\" name=\"b_anz" + i + "\" value=\"1\">" + Environment.NewLine;
                }
            }

            return s;
        }

        /// <summary>
        /// Returns true if at least one ItemField has Mwst above zero; zero or negative rates and
        /// non-ItemField entries don't count. Each call scans the whole list.
        /// </summary>
        protected bool CheckForSteuer()
        {
            bool hastax = false;
            foreach (var field in _ofModel.ItemFields)
            {
                if (field is ItemField && ((ItemField)field).Mwst > 0)
                    hastax = true;
            }
            return hastax;
        }

        /// <summary>
        /// Emits a script for every entry in ItemFields, not only ItemField. The counter equals the
        /// list position, so its suffixes match GenArtikelInfos and the price scripts.
        /// </summary>
        protected string GenerateJavaScriptForArticle()
        {
            var js = "";
            var index = 0;
            foreach (var field in _ofModel.ItemFields)
            {
                CommonExport.ItemGenerator generator = new CommonExport.ItemGenerator(field, index);
                js += generator.GenerateJS();
                index++;
            }
            return js;
        }

        /// <summary>
        /// Emits one OptionGenerator script per option of every ItemField, passing item index i and
        /// option index j. This is the same pair used in the Get_b_opt{i}_{j}_Price calls of the
        /// price scripts.
        /// </summary>
        protected string GenerateAddional()
        {
            var addjs = "";
            for (int i = 0; i < _ofModel.ItemFields.Count; i++)
            {
                if (_ofModel.ItemFields[i] is ItemField)
                {
                    ItemField item = (ItemField)_ofModel.ItemFields[i];
                    for (int j = 0; j < item.Optionen.Count; j++)
                    {
                        CommonExport.OptionGenerator opgem = new CommonExport.OptionGenerator(item.Optionen[j], i, j, item);
                        addjs += opgem.GenerateJS();
                    }
                }
            }
            return addjs;
        }

        /// <summary>
        /// Builds statements that add each article's price to the script variable total. The
        /// generated lines assign to option and total without declaring them. They call
        /// Get_b_opt{i}_{j}_Price() for each SelectPriceOption without defining it.
        /// </summary>
        protected string GenerateJSGesamtKosten()
        {
            var js = "";

            for (int i = 0; i < _ofModel.ItemFields.Count; i++)
            {
                if (_ofModel.ItemFields[i] is ItemField)
                {
                    ItemField item = (ItemField)_ofModel.ItemFields[i];

                    // Combobox articles multiply both the base price and each price option by the
                    // quantity in b_anz{i}. Example: quantity 3, price 10 and one option of 2 give
                    // option 6, then total += 3 * 10 + 6 = 36.
                    if (item.ArtikelTyp == ItemField.ItemType.COMBOBOX)
                    {
                        js += "\t    option = 0;" + Environment.NewLine;
                        for (int j = 0; j < item.Optionen.Count; j++)
                        {
                            if (item.Optionen[j] is SelectPriceOption)
                                js += "\t    option += document.DAFORM.b_anz" + i + ".value * Get_b_opt"+i+"_"+j+"_Price();" + Environment.NewLine;
                        }
                        js += "\t    total += document.DAFORM.b_anz" + i + ".value * " + NumberFormatter.ConvertPriceToString(item.Preis) + " + option;" + Environment.NewLine;
                    }

                    // Fixed-price articles add the base price plus options once, with no quantity
                    // factor.
                    if (item.ArtikelTyp == ItemField.ItemType.FIXPRICE)
                    {
                        js += "\t    option = 0;" + Environment.NewLine;
                        for (int z = 0; z < item.Optionen.Count; z++)
                        {
                            if (item.Optionen[z] is SelectPriceOption)
                                js += "\t    option += Get_b_opt" + i + "_" + z + "_Price();" + Environment.NewLine;
                        }
                        js += "\t    total += " + NumberFormatter.ConvertPriceToString(item.Preis) + " + option;" + Environment.NewLine;
                    }

                    // Checkbox articles add price plus options only while the b_anz{i} checkbox is
                    // checked.
                    if (item.ArtikelTyp == ItemField.ItemType.CHECKBOX)
                    {
                        js += "\t    option = 0;" + Environment.NewLine;
                        for (int x = 0; x < item.Optionen.Count; x++)
                        {
                            if (item.Optionen[x] is SelectPriceOption)
                                js += "\t    option += Get_b_opt" + i + "_" + x + "_Price();" + Environment.NewLine;
                        }
                        js += "\t    if(document.DAFORM.b_anz" + i + ".checked) total += " + NumberFormatter.ConvertPriceToString(item.Preis) + " + option;" + Environment.NewLine;
                    }
                }
            }
            return js;
        }

        /// <summary>
        /// Builds statements that add each article's tax amount to total, with the same quantity
        /// rules as GenerateJSGesamtKosten. Returns an empty string when no article is taxed and
        /// ForceVat is off.
        /// </summary>
        protected string GenerateJSSteuer()
        {
            var js = "";
            if (CheckForSteuer() || _ofModel.ForceVat)
            {
                for (int i = 0; i < _ofModel.ItemFields.Count; i++)
                {
                    if (_ofModel.ItemFields[i] is ItemField)
                    {
                        ItemField item = (ItemField)_ofModel.ItemFields[i];

                        // Prices and rates become script literals through NumberFormatter; mwsk100
                        // is the rate as a fraction, so 19 becomes 0.19.
                        var preis = NumberFormatter.ConvertPriceToString(item.Preis);
                        var mwst = NumberFormatter.ConvertPriceToString(item.Mwst);
                        var mwsk100 = NumberFormatter.ConvertPriceToString(item.Mwst / 100);

                        if (item.ArtikelTyp == ItemField.ItemType.COMBOBOX)
                        {
                            js += "\t    option = 0;" + Environment.NewLine;
                            for (int p = 0; p < item.Optionen.Count; p++)
                            {
                                if (item.Optionen[p] is SelectPriceOption)
                                    js += "\t    option += document.DAFORM.b_anz" + i + ".value * Get_b_opt" + i + "_" + p + "_Price();" + Environment.NewLine;
                            }
                            // Tax 0 takes the tax share out of an amount that already contains it:
                            // amount * rate / (rate + 100). Example: 119 at rate 19 gives 119 * 19
                            // / 119 = 19. Any other Tax value multiplies the amount by the
                            // fractional rate, so 100 at 19 gives 19.
                            if (_ofModel.Tax == 0) // brutto
                                js += "\t    total += ((document.DAFORM.b_anz" + i + ".value * " + preis + " + option) * " + mwst + ")/(" + mwst + " + 100);" + Environment.NewLine;
                            else // netto
                                js += "\t    total += (document.DAFORM.b_anz" + i + ".value * " + preis + " + option) * " + mwsk100 + ";" + Environment.NewLine;
                        }

                        if (item.ArtikelTyp == ItemField.ItemType.FIXPRICE)
                        {
                            js += "\t    option = 0;" + Environment.NewLine;
                            for (int z = 0; z < item.Optionen.Count; z++)
                            {
                                if (item.Optionen[z] is SelectPriceOption)
                                    js += "\t    option += Get_b_opt" + i + "_" + z + "_Price();" + Environment.NewLine;
                            }
                            if (_ofModel.Tax == 0) // brutto
                                js += "\t    total += ((" + preis + " + option) * " + mwst + ")/(" + mwst + " + 100);" + Environment.NewLine;
                            else // netto
                                js += "\t    total += (" + preis + " + option) * " + mwsk100 + ";" + Environment.NewLine;
                        }

                        if (item.ArtikelTyp == ItemField.ItemType.CHECKBOX)
                        {
                            js += "\t    option = 0;" + Environment.NewLine;
                            for (int x = 0; x < item.Optionen.Count; x++)
                            {
                                if (item.Optionen[x] is SelectPriceOption)
                                    js += "\t    option += Get_b_opt" + i + "_" + x + "_Price();" + Environment.NewLine;
                            }
                            if (_ofModel.Tax == 0) // brutto
                                js += "\t    if(document.DAFORM.b_anz" + i + ".checked) total += ((" + preis + " + option) * " + mwst + ")/(" + mwst + " + 100);" + Environment.NewLine;
                            else // netto
                                js += "\t    if(document.DAFORM.b_anz" + i + ".checked) total += (" + preis + " + option) * " + mwsk100 + ";" + Environment.NewLine;
                        }
                    }
                }
            }
            return js;
        }
    }

    #region factory
    /// <summary>
    /// Base for layout-specific article generators. It holds the field and its list position and
    /// produces the field's HTML; subclasses also supply option generators.
    /// </summary>
    public abstract class AItemExportGenerator
    {
        protected AItemField _field;
        protected int _index;
        /// <summary>
        /// Not set by the constructor, so it stays false until the CSS property is assigned.
        /// </summary>
        protected bool _css;

        public abstract string GenerateHtml();
        /// <summary>
        /// Subclasses return the generator for one option of this article; how the third argument
        /// is used is up to them.
        /// </summary>
        protected abstract AOptionGenerator GetOptionGenerator(AOption option, int optionIndex, AOptionGenerator generator);

        public AItemExportGenerator(AItemField field, int index)
        {
            _field = field;
            _index = index;
        }

        public bool CSS { get => _css; set => _css = value; }
    }

    /// <summary>
    /// Base for generators of a single option's HTML, identified by article index and option index.
    /// Unlike the item base, it receives the css flag through its constructor.
    /// </summary>
    public abstract class AOptionGenerator
    {
        protected AOption _option;
        protected int _itemIndex;
        protected int _optionIndex;
        protected bool _css;
        protected ItemField _itemField;

        public abstract string GenerateHtml();

        public AOptionGenerator(AOption option, int index, int optionIndex, bool css, ItemField item)
        {
            _option = option;
            _itemIndex = index;
            _optionIndex = optionIndex;
            _css = css;
            _itemField = item;
        }
    }

    public class GeneratorFactory
    {
        /// <summary>
        /// Checks STANDARD, BOOTSTRAP and W3CSS in turn and returns the matching ItemField or
        /// TextField generator. Any other layout or field kind returns null, so callers must check
        /// for it. Reads the singleton's current model rather than a captured one.
        /// </summary>
        public static AItemExportGenerator GetItemGenerator(AItemField field, int index)
        {
            var ofProject = OfProjectLogic.Instance;
            if (ofProject.OFModel.ComboFormType == OFDataModel.ComboOfFormType.STANDARD)
            {
                if (field is ItemField)
                    return new Export.Standard.StandardItemGenerator(field, index);

                if (field is TextField)
                    return new Export.Standard.StandardTextItemGenerator(field, index);
            }
            if (ofProject.OFModel.ComboFormType == OFDataModel.ComboOfFormType.BOOTSTRAP)
            {
                if (field is ItemField)
                    return new Export.Bootstrap.BootstrapItemGenerator(field, index);

                if (field is TextField)
                    return new Export.Bootstrap.BootstrapTextItemGenerator(field, index);
            }
            if (ofProject.OFModel.ComboFormType == OFDataModel.ComboOfFormType.W3CSS)
            {
                if (field is ItemField)
                    return new Export.W3CSS.W3CSSItemGenerator(field, index);

                if (field is TextField)
                    return new Export.W3CSS.W3CSSTextItemGenerator(field, index);
            }
            return null;
        }
    }
    #endregion
}
