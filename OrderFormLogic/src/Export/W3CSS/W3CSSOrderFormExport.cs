/*
 * Builds the whole W3.CSS order form. The base W3.CSS export fills the template,
 * CommonBestellFormExport adds the shared order parts, and then the item list and the middle text
 * are inserted. Each model field gets its own generator, and style placeholders left in the
 * generated markup are resolved last.
 */
using System;
using OrderFormLogic.Model;
using OrderFormLogic.Properties;
using OrderFormLogic.Model.Options;
using FormMakerLogic;
using DALogic.Text;
using FormMakerLogic.Export;
using OrderFormLogic.Export.Template;
using FormMakerLogic.Export.Standard;
using FormMakerLogic.Export.FieldGenerators;
using FormMakerLogic.Model;
using OrderFormLogic.Export.Standard;
using DALogic.Web;
using DALogic.PDF;
using OrderFormLogic.Export.Bootstrap;
using OrderFormLogic.Export.CommonExport;
using FormMakerLogic.Export.W3CSS;
using DALogic.Web.W3CSS;
using OrderFormLogic.Export.W3CSS;

namespace OrderFormLogic.Export.W3CSS
{
    public class W3CSSOrderFormExport : FormMakerLogic.Export.W3CSS.W3CSSExport
    {
        public override string GenerateCode(string templateFile)
        {
            OFDataModel m = OfProjectLogic.Instance.OFModel;

            string content = base.GenerateCode(templateFile);

            CommonBestellFormExport commonFormExport = new CommonBestellFormExport();
            content = commonFormExport.GenerateCode(content);

            string items_html = "";
            int itemIndex = 0;
            // itemIndex counts every field, text fields included, so item ids can skip numbers.
            // Example: item, text, item get the indices 0, 1 and 2, and the second item's fields
            // end in 2.
            foreach (AItemField field in m.ItemFields)
            {
                AItemExportGenerator generator = null;

                if(field is ItemField)
                {
                    generator = new W3CSSItemGenerator(field, itemIndex);
                }

                if(field is TextField)
                {
                    generator = new W3CSSTextItemGenerator(field, itemIndex);
                }
                items_html += generator.GenerateHtml();
                itemIndex++;
            }

            string middle_html = "\t<div class=\"w3-container\">" + Environment.NewLine;
            middle_html = middle_html + "\t\t" + m.MiddleText + Environment.NewLine;
            middle_html = middle_html + "\t</div>" + Environment.NewLine;

            content = content.Replace("<!-- MIDDLETEXT -->", middle_html);
            content = content.Replace("<!-- BESTELLFELDER -->", items_html);

            // This runs after the items are inserted, so the FormFieldStype and
            // FieldBackgroundColor placeholders inside the item and option markup are replaced
            // too.
            content = this.SetFormFieldStyle(content);

            DALogic.Web.W3CSS.W3CSSUtil util = new DALogic.Web.W3CSS.W3CSSUtil();
            // Both colours come from the W3.CSS settings. The code writes # before each
            // GetHtmlColorFromString result, while <!--priceoutput--> receives the text colour as
            // returned, without a #.
            string moneyOutputStyle = "color: #" + util.GetHtmlColorFromString(_m.W3cssData.TextColor) + " !important; background-color: #" + util.GetHtmlColorFromString(_m.W3cssData.BackgroundColor) + " !important;";
            content = content.Replace("<!--moneyoutput-->", moneyOutputStyle);

            string priceoutput = util.GetHtmlColorFromString(_m.W3cssData.TextColor);
            content = content.Replace("<!--priceoutput-->", priceoutput);

            return content;
        }

        /// <summary>
        /// Adds nothing to the base W3.CSS stylesheet.
        /// </summary>
        public override string GenerateCSS()
        {
            OFDataModel m = OfProjectLogic.Instance.OFModel;

            return base.GenerateCSS();
        }


    }
}
