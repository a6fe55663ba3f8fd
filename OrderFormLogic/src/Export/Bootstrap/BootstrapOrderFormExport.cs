/*
 * Produces the complete Bootstrap order page in a fixed order. It first runs the base template
 * export and the shared CommonBestellFormExport pass. It then fills the middle-text and
 * order-field placeholders, and only then rewrites the grid breakpoint, so the item markup
 * inserted just before is rewritten too. Finally it inserts the money-output colour style.
 */
using FormMakerLogic.Export.Bootstrap;
using OrderFormLogic.Model;
using System;

namespace OrderFormLogic.Export.Bootstrap
{
    public class BootstrapOrderFormExport : BootstrapExport
    {
        public override string GenerateCode(string templateFile)
        {
            OFDataModel m = OfProjectLogic.Instance.OFModel;

            string code = base.GenerateCode(templateFile);

            var commonFormExport = new CommonBestellFormExport();
            code = commonFormExport.GenerateCode(code);



            string strBestell = "";
            // itemIndex counts every field, text fields included, so each generated id matches the
            // field's position in ItemFields.
            int itemIndex = 0;

            foreach (var field in m.ItemFields)
            {
                AItemExportGenerator generator = null;
                
                if (field is ItemField)
                {
                    generator = new BootstrapItemGenerator(field, itemIndex);
                }

                if (field is TextField)
                {
                    generator = new BootstrapTextItemGenerator(field, itemIndex);
                }

                strBestell = strBestell + generator.GenerateHtml();
                itemIndex++;
            }



            // The middle text is wrapped in a full-width row followed by a rule before it replaces
            // the MIDDLETEXT placeholder.
            string strOut = "\t<div class=\"row\">" + Environment.NewLine;
            strOut = strOut + "\t\t<div class=\"col-sm-12\">" + Environment.NewLine;
            strOut = strOut + "\t\t\t" + m.MiddleText + Environment.NewLine;
            strOut = strOut + "\t\t\t<hr/>" + Environment.NewLine;
            strOut = strOut + "\t\t</div>" + Environment.NewLine;
            strOut = strOut + "\t</div>" + Environment.NewLine;

            code = code.Replace("<!-- MIDDLETEXT -->", strOut);            



            code = code.Replace("<!-- BESTELLFELDER -->", strBestell);
            code = ResponsiveOptimization(code);

            // Both colour settings from _m are written after a '#', so they are used as hex digits
            // without a leading '#'.
            string moneyOutput = "color: #" + _m.Bootstrap_edtTextColor + "; background-color: #" + _m.Bootstrap_edtHGColor + ";";

            code = code.Replace("<!--moneyoutput-->", moneyOutput);


            return code;
        }

        /// <summary>
        /// Rewrites every col-sm- class for the configured breakpoint: 1 gives col-md-, 2 gives
        /// col-lg- and 3 gives col-xl-. For example, with setting 2 col-sm-6 becomes col-lg-6.
        /// Setting 0, or any value outside 0 to 3, leaves the HTML unchanged.
        /// </summary>
        private string ResponsiveOptimization(string html)
        {
            switch (OfProjectLogic.Instance.Model.BootstrapData.ResponsiveOptimization)
            {
                case 0:
                    {
                        html = html.Replace("col-sm-", "col-sm-");
                        break;
                    }

                case 1:
                    {
                        html = html.Replace("col-sm-", "col-md-");
                        break;
                    }

                case 2:
                    {
                        html = html.Replace("col-sm-", "col-lg-");
                        break;
                    }

                case 3:
                    {
                        html = html.Replace("col-sm-", "col-xl-");
                        break;

                    }
            }
           
            return html;
        }

        /// <summary>
        /// Returns the base class CSS unchanged.
        /// </summary>
        public override string GenerateCSS()
        {
            OFDataModel m = OfProjectLogic.Instance.OFModel;

            return base.GenerateCSS();
        }
    }
}
