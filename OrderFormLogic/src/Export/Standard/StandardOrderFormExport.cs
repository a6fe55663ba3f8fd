/*
 * Builds the classic table-based order form. The base standard export fills the template,
 * CommonBestellFormExport adds the shared order parts, and then the item rows, the middle text and
 * the column span are inserted. GenerateCSS appends order-table styles, built from the model's
 * colours and fonts, to the base stylesheet.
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

namespace OrderFormLogic.Export.Standard
{
    public class StandardOrderFormExport : FormMakerLogic.Export.Standard.StandardExport
    {
        public override string GenerateCode(string templateFile)
        {
            OFDataModel m = OfProjectLogic.Instance.OFModel;

            string content = base.GenerateCode(templateFile);

            CommonBestellFormExport commonFormExport = new CommonBestellFormExport();
            content = commonFormExport.GenerateCode(content);

            string items_html = "";
            int itemIndex = 0;
            // itemIndex counts text fields too, so an item's field names keep its position in the
            // full field list.
            foreach (AItemField field in m.ItemFields)
            {
                AItemExportGenerator generator = null;

                if(field is ItemField)
                {
                    generator = new StandardItemGenerator(field, itemIndex);
                }

                if(field is TextField)
                {
                    generator = new StandardTextItemGenerator(field, itemIndex);
                }
                items_html += generator.GenerateHtml();
                itemIndex++;
            }

            // The middle text is wrapped in its own table row and cell to fit the classic table
            // layout.
            string middle_html = "\t<tr>" + Environment.NewLine;
            middle_html = middle_html + "\t\t<td>" + Environment.NewLine;
            middle_html = middle_html + "\t\t\t" + m.MiddleText + Environment.NewLine;
            middle_html = middle_html + "\t\t</td>" + Environment.NewLine;
            middle_html = middle_html + "\t</tr>" + Environment.NewLine;

            content = content.Replace("<!-- MIDDLETEXT -->", middle_html);
            content = content.Replace("<!-- BESTELLFELDER -->", items_html);

            // GetMaxSpan derives the column span from the form fields, and that number replaces
            // every <!--maxspan--> placeholder.
            int maxspan = ExportHelper.GetMaxSpan(m.FormFields);
            content = content.Replace("<!--maxspan-->", maxspan.ToString());

            return content;
        }

        public override string GenerateCSS()
        {
            OFDataModel m = OfProjectLogic.Instance.OFModel;

            string content = base.GenerateCSS();
            string ofCss = "";
            // Colour settings are stored without #, so a # is written before each one; the header
            // text uses the form font and its size in points.
            ofCss = ofCss + "TH { color: #" + m.EdtTextColor + "; font-family:" + m.CboFontForm + "; font-size: " + m.EdtSizeForm
         + "pt; }" + Environment.NewLine;

            ofCss = ofCss + "th.my { background-color: #" + m.EdtTabKopfColor + "; }" + Environment.NewLine;
            ofCss = ofCss + "input.preis, input.gesamt_preis { text-align: right; background-color:#" + m.EdtTabColor + ";";
            ofCss = ofCss + "  color:#" + m.EdtTextColor + "; border: solid 0px #" + m.EdtTabColor +
                       "; font-family:";
            ofCss = ofCss + m.CboFontForm + "; font-size: " + m.EdtSizeForm +
                       "pt; }" + Environment.NewLine;
            content = content + ofCss;
            return content;
        }

    }
}
