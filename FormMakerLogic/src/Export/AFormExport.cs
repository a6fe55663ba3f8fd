/*
 * Base of the layout exports (Standard, Bootstrap, W3.CSS). GenerateCode loads the page template (the
 * model's own template text for the layout when one is set, otherwise the named file beside the
 * program), fills the generic markers below, runs every export strategy over the page and returns it.
 * Other markers (the order form's, DAFORM, the script links) are left for the caller.
 *
 * Generic markers (exact strings, each may occur more than once):
 *   <!-- FORMFIELDS -->  the form fields of DataModel.FormFields in the layout's HTML (classic: table rows)
 *   <!-- FORMACTION -->  the formmailer URL (DataModel.CboFormMailer), for action="..."; the form's target
 *                        (CboTarget) follows the closing quote
 *   <!-- FORMTITLE -->   DataModel.EdtFormTitel
 *   <!-- CHARSET -->     DataModel.Encoding ("utf-8" / "iso-8859-1"), for <meta charset="...">
 *   <!-- FORMCSS -->     the stylesheet of GenerateCSS() (without <style> tags)
 *   <!-- TEXTENDE -->    DataModel.MemoTextEnde, filled after the strategies (which may fill it first)
 * Before </form> go the mail settings for the formmailer as hidden conf_ fields: the recipients
 * encoded like the order form's account data, the mail texts in Base64.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DALogic.Web;
using FormMakerLogic.Model;

namespace FormMakerLogic.Export
{
    public abstract class AFormExport
    {
        protected DataModel _m;

        protected AFormExport()
        {
            _m = ProjectLogic.Instance.Model;
        }

        /// <summary>
        /// true: final export, false: preview.
        /// </summary>
        public bool IsHtmlExport { get; set; } = true;

        public List<IExportStrategy> ExportStrategies { get; } = new List<IExportStrategy>();

        public virtual string GenerateCode(string templateFile)
        {
            string html = CustomTemplate;
            if (html == "")
            {
                html = ExportHelper.OpenTextFileFromAppPath(templateFile);
            }
            html = html.Replace("<!-- FORMFIELDS -->", GenerateFormFields());
            html = html.Replace("<!-- FORMACTION -->\"", WebStringUtils.EscapeHtml(_m.CboFormMailer) + "\" target=\"" + WebStringUtils.EscapeHtml(_m.CboTarget) + "\"");
            html = html.Replace("<!-- FORMACTION -->", WebStringUtils.EscapeHtml(_m.CboFormMailer));
            html = html.Replace("<!-- FORMTITLE -->", _m.EdtFormTitel);
            html = html.Replace("<!-- CHARSET -->", _m.Encoding);
            html = html.Replace("<!-- FORMCSS -->", GenerateCSS());
            html = html.Replace("</form>", GenerateSettingsFields() + "</form>");
            foreach (IExportStrategy strategy in ExportStrategies)
            {
                html = strategy.Apply(html);
            }
            return html.Replace("<!-- TEXTENDE -->", _m.MemoTextEnde);
        }

        public virtual string GenerateCSS()
        {
            return "";
        }

        /// <summary>
        /// The user's own template text for this layout, "" when unused.
        /// </summary>
        protected abstract string CustomTemplate { get; }

        /// <summary>
        /// One row of fields: a single field, or the sub-fields of a multi-column field side by side.
        /// </summary>
        protected abstract string GenerateRow(IList<AFormFieldData> fields);

        private string GenerateSettingsFields()
        {
            return ExportHelper.GenerateHiddenField("conf_email1", _m.EdtEmail1, true, true)
                + ExportHelper.GenerateHiddenField("conf_email2", _m.EdtEmail2, true, true)
                + ExportHelper.GenerateHiddenField("conf_email3", _m.EdtEmail3, true, true)
                + ExportHelper.GenerateHiddenField("conf_subject", _m.EdtSubject, false, true)
                + ExportHelper.GenerateHiddenField("conf_mailformat", _m.CboMailFormat, false, true)
                + ExportHelper.GenerateHiddenField("conf_thankyoupage", _m.EdtThankYouPage, false, true)
                + ExportHelper.GenerateHiddenField("conf_captcha_label", _m.EdtCaptchaLabel, false, true)
                + ExportHelper.GenerateHiddenField("conf_error_message", _m.EdtErrorMessage, false, true)
                + ExportHelper.GenerateHiddenField("conf_mailtext", WebStringUtils.Utf8Base64EncodeForHiddenField(_m.MemoMailtext), false, true)
                + ExportHelper.GenerateHiddenField("conf_mailfooter", WebStringUtils.Utf8Base64EncodeForHiddenField(_m.MemoMailFooter), false, true);
        }

        private string GenerateFormFields()
        {
            var sb = new StringBuilder();
            foreach (AFormFieldData field in _m.FormFields)
            {
                sb.Append(GenerateRow(field is MultiColumnField ? field.SubFields.ToList() : new List<AFormFieldData> { field }));
            }
            return sb.ToString();
        }
    }
}
