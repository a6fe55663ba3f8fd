/*
 * Turns the project's order form into one HTML string and can save it to disk. GenerateHtml picks
 * an export class, a payment generator and a template file from the form type, and lets the export
 * fill that template. It then makes a fixed series of replacements on placeholder comments: the
 * zero-total check, currency entities, the payment block and its script, the order id flag, the
 * form name, the script and style links, and the decimal separator. ExportToFile calls
 * GenerateHtml and writes the result in the project's encoding. Every setting is read from the
 * shared ProjectLogic and OfProjectLogic models, so they must be filled before either method runs.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using OrderFormLogic.Model;
using OrderFormLogic.Model.Options;
using OrderFormLogic.Properties;
using FormMakerLogic;
using DALogic.Text;
using FormMakerLogic.Export;
using FormMakerLogic.Export.Template;
using FormMakerLogic.Export.Standard;
using FormMakerLogic.Export.FieldGenerators;
using FormMakerLogic.Model;
using OrderFormLogic.Export.Standard;
using DALogic.Web;
using DALogic.PDF;
using OrderFormLogic.Export.Bootstrap;
using OrderFormLogic.Export.CommonExport;
using DALogic.Network;
using DALogic;
using OrderFormLogic.Export.W3CSS;
using OrderFormLogic.Export.ExportStrategies;
using FormMakerLogic.Export.W3CSS;

namespace OrderFormLogic.Export
{
    public class OfExporter : IExporter
    {
        /// <summary>
        /// Holds the shared exporter and stays null until Instance is first read or set.
        /// </summary>
        private static IExporter _instance = null;

        private OfExporter() { }

        /// <summary>
        /// The getter creates an OfExporter only when the field is null, and the setter lets any
        /// IExporter take its place; later reads return whatever was set.
        /// </summary>
        public static IExporter Instance
        {
            get
            {
                if(_instance == null)
                {
                    _instance = new OfExporter();
                }
                return OfExporter._instance;
            }
            set
            {
                OfExporter._instance = value;
            }
        }

               
        /// <summary>
        /// isHtmlExport is handed to the export object, and it also forces online script links
        /// below even when the ping fails.
        /// </summary>
        public string GenerateHtml(bool isHtmlExport = true)
        {
            string content = "";
            PaymentGenerator payGenerator = null;
            AFormExport export = null;
            string templateName = "";

            // These are three separate ifs keyed on ComboFormType; the values 0, 1 and 2 each set
            // the export class, the matching payment.html and the template file name.
            if (ProjectLogic.Instance.Model.ComboFormType == OfConsts.STANDARD_FORM)         // Standard - Template Klassisch
            {
                export = new StandardOrderFormExport();
                export.IsHtmlExport = isHtmlExport;
                payGenerator = new PaymentGenerator("res\\templates\\standard\\payment.html", OfProjectLogic.Instance.OFModel);
                templateName = "template.htm";
            }
            if (ProjectLogic.Instance.Model.ComboFormType == OfConsts.BOOTSTRAP_FORM)         // Bootstrap
            {
                export = new BootstrapOrderFormExport();
                export.IsHtmlExport = isHtmlExport;
                payGenerator = new PaymentGenerator("res\\templates\\bootstrap\\payment.html", OfProjectLogic.Instance.OFModel);
                templateName = "template_bootstrap.htm";
            }
            if (ProjectLogic.Instance.Model.ComboFormType == OfConsts.W3CSS_FORM)         // W3CSS
            {
                export = new W3CSSOrderFormExport();
                export.IsHtmlExport = isHtmlExport;
                payGenerator = new PaymentGenerator("res\\templates\\w3css\\payment.html", OfProjectLogic.Instance.OFModel);
                templateName = "template_w3css.htm";
            }
            // Both strategies are added after IsHtmlExport is set and before GenerateCode runs, so
            // they take part in filling the template.
            export.ExportStrategies.Add(new TestversionHintStrategy());
            export.ExportStrategies.Add(new AdditionalCssExportStrategy());

            content = export.GenerateCode(templateName);

            // The //additional_js// marker is always removed. With the check on it becomes a
            // script that shows an alert and stops submission when gesamtKosten() returns 0; with
            // the check off it becomes an empty string. The message is escaped for the JavaScript
            // string it goes into.
            if (OfProjectLogic.Instance.OFModel.CheckZeroAmount == true)
            {
                string additional_js = "";
                additional_js = additional_js + "if (gesamtKosten() == 0) {" + Environment.NewLine;
                additional_js = additional_js + "  alert(\"" + System.Web.HttpUtility.JavaScriptStringEncode(OfProjectLogic.Instance.OFModel.CheckZeroErrorMessage) + "\")" + Environment.NewLine;
                additional_js = additional_js + "  return false;" + Environment.NewLine;
                additional_js = additional_js + "}" + Environment.NewLine;
                content = content.Replace("//additional_js//", additional_js);
            }
            else
            {
                content = content.Replace("//additional_js//", "");
            }



            // there is a ansi encoding for currency chars (&eruo is invalid html!!!)
            if (ProjectLogic.Instance.Model.Encoding == "iso-8859-1")
            {
                content = WebStringUtils.ConvertCurrencyToHtml(content);
            }
            
            // The payment block and its script are inserted only when a payment generator exists
            // and payment is active; otherwise their placeholders are cleared further down.
            if(payGenerator != null && OfProjectLogic.Instance.OFModel.PaymentData.Active == true)
            {
                content = content.Replace("<!-- PAYMENT -->", payGenerator.Generate());


                TemplateEngine te = new TemplateEngine("res/templates/common/payment_selection.js", false);

                // default payment selection
                string payMethod = "banktransfer";

                // A Default flag overrides bank transfer in this priority: SEPA debit first, then
                // the second bank transfer, then PayPal. Only the first flag that is set counts.
                if (OfProjectLogic.Instance.OFModel.PaymentData.SepaDebitData.Default)
                {
                    payMethod = "directdebit";
                }
                else if (OfProjectLogic.Instance.OFModel.PaymentData.BankTransferData2.Default)
                    payMethod = "banktransfer2";
                else if (OfProjectLogic.Instance.OFModel.PaymentData.PaypalPaymentData.Default)
                    payMethod = "paypal";

                // If no flag changed the choice and bank transfer itself is inactive, the last
                // active method checked wins, because each check overwrites the one before.
                // Example: SEPA and PayPal active, bank transfer off and no defaults gives paypal.
                // With no method active, the value stays banktransfer.
                if(payMethod == "banktransfer")
                {
                    if (OfProjectLogic.Instance.OFModel.PaymentData.BankTransferData.Active == false)
                    {
                        if (OfProjectLogic.Instance.OFModel.PaymentData.SepaDebitData.Active)
                        {
                            payMethod = "directdebit";
                        }
                        if (OfProjectLogic.Instance.OFModel.PaymentData.BankTransferData2.Active)
                        {
                            payMethod = "banktransfer2";
                        }
                        if (OfProjectLogic.Instance.OFModel.PaymentData.PaypalPaymentData.Active)
                        {
                            payMethod = "paypal";
                        }
                    }
                }

                te.Insert("defaultPayment", payMethod);
                // ClearPlaceHolders runs after the insert, so only defaultPayment receives a value
                // and any other placeholders in the script are emptied.
                te.ClearPlaceHolders();

                content = content.Replace("<!-- JS_PAYMENT -->", te.GetContent());

            }

            // The order id flag is written as the text that BoolToStr returns. The replacements
            // after it remove payment placeholders that are still present because payment is off.
            content = content.Replace("<!-- ORDER_ID -->", FormMakerLogic.Export.ExportHelper.BoolToStr(OfProjectLogic.Instance.OFModel.GenerateId));
            content = content.Replace("<!-- PAYMENT -->", "");      // kill tags that are not required because payment is not activated
            content = content.Replace("<!-- PAYMENT_HIDDEN -->", "");
            content = content.Replace("<!-- JS_PAYMENT -->", "");
            // Every occurrence of DAFORM becomes the form name, including any inside the payment
            // markup inserted above.
            content = content.Replace("DAFORM", ProjectLogic.Instance.Model.FormName);

            //Update links: Do not use internet if not required. if we are not in testmode and we have no
            //internet connection we should take the scripts locally.
            if (isHtmlExport || Pinger.PingHost("connectivity-check.example"))
            {
                // Online links come from the project model and are used when the ping succeeds or
                // when this is an HTML export.
                content = content.Replace("<!--OFLinkJQuery-->", ProjectLogic.Instance.Model.LinkJQuery);
                content = content.Replace("<!--OFLinkJQueryUI-->", ProjectLogic.Instance.Model.LinkJQueryUI);
                content = content.Replace("<!--OFLinkJQueryUICSS-->", ProjectLogic.Instance.Model.LinkJQueryUICss);
                content = content.Replace("<!--OFLinkW3CSS-->", ProjectLogic.Instance.Model.LinkW3CSS);
                content = content.Replace("<!--OFLinkBootstrap-->", ProjectLogic.Instance.Model.LinkBootstrap);

            }
            else
            {
                //load files locally - check that paths with \ do not cause problems in javascript
                string ofPath = GlobalFunctions.GetApplicationPath();
                // Local copies are resolved under the application folder; the Bootstrap entry
                // points at a folder ending in a slash rather than at a single file.
                string jqueryPath = Path.Combine(ofPath, "res/css/jquery1.11.2/jquery-1.11.2.min.js");
                string jqueryUiPath = Path.Combine(ofPath, "res/css/jquery1.11.2/jquery-ui.min.js");
                string jqueryUiCssPath = Path.Combine(ofPath, "res/css/jquery1.11.2/jquery-ui.min.css");
                string w3cssPath = Path.Combine(ofPath, "res/css/w3css/w3.css");
                string bootstrapPath = Path.Combine(ofPath, "res/css/bootstrap3.3.7/");

                jqueryPath = "file:///" + jqueryPath.Replace("\\", "/");
                jqueryUiPath = "file:///" + jqueryUiPath.Replace("\\", "/");
                jqueryUiCssPath = "file:///" + jqueryUiCssPath.Replace("\\", "/");
                w3cssPath = "file:///" + w3cssPath.Replace("\\", "/");
                bootstrapPath = "file:///" + bootstrapPath.Replace("\\", "/");

                content = content.Replace("<!--OFLinkJQuery-->", jqueryPath);
                content = content.Replace("<!--OFLinkJQueryUI-->", jqueryUiPath);
                content = content.Replace("<!--OFLinkJQueryUICSS-->", jqueryUiCssPath);
                content = content.Replace("<!--OFLinkW3CSS-->", w3cssPath);
                content = content.Replace("<!--OFLinkBootstrap-->", bootstrapPath);
            }

            // Comma is the default, and only a non-blank separator that differs from it rewrites
            // the two toFixed(DecimalPlace) patterns in the page script. Example: a separator of '.'
            // turns replace('.', ',') into replace('.', '.'), so 12.5 shows as 12.50. A blank
            // setting or ',' leaves the script as generated.
            string dez_trenn = ",";
            string toFixed = "toFixed(" + OfProjectLogic.Instance.OFModel.DecimalPlace + ")";
            if (OfProjectLogic.Instance.OFModel.CustomDecimalSeperator.Trim() != "" && OfProjectLogic.Instance.OFModel.CustomDecimalSeperator != dez_trenn)
            {
                dez_trenn = OfProjectLogic.Instance.OFModel.CustomDecimalSeperator;
                content = content.Replace(toFixed + ".replace('.', ',')", toFixed + ".replace('.', '" + dez_trenn + "')");
                content = content.Replace(toFixed + ".toString().replace('.', ',')", toFixed + ".toString().replace('.', '" + dez_trenn + "')");
            }

            return content;
        }

        /// <summary>
        /// The same Encoding value that decided currency conversion in GenerateHtml picks the
        /// writer here: exactly utf-8 uses SaveFileUTF8, and every other value uses SaveFileISO.
        /// </summary>
        public void ExportToFile(string fileName, bool isHtmlExport = true)
        {
            string content = this.GenerateHtml(isHtmlExport);

            if (ProjectLogic.Instance.Model.Encoding == "utf-8")
            {
                FileSystem.SaveFileUTF8(fileName, content);
            }
            else
            {
                FileSystem.SaveFileISO(fileName, content);
            }
        }

    }
}
