/*
 * Export step that replaces the CSS_BESTELL placeholder with additional CSS chosen by form type.
 * Every listed form type leaves additionalCss empty, so the placeholder is replaced with an empty
 * string.
 */
using FormMakerLogic.Export;
using FormMakerLogic.Model;
using OrderFormLogic.Properties;
using System;

namespace OrderFormLogic.Export.ExportStrategies
{
    public class AdditionalCssExportStrategy : IExportStrategy
    {
        private readonly DataModel _m;

        public AdditionalCssExportStrategy()
        {
            _m = OfProjectLogic.Instance.Model;
        }

       

        public string Apply(string html)
        {
            string additionalCss = "";
                                   
            // Unmatched form types also fall through with the empty string.
            switch (OfProjectLogic.Instance.OFModel.ComboFormType)
            {
                case OfConsts.STANDARD_FORM:
                {                   
                   break;
                }
                case OfConsts.BOOTSTRAP_FORM:
                {                    
                    break;
                }
                case OfConsts.W3CSS_FORM:
                {
                    
                    break;
                }                            
            }

            html = html.Replace("<!-- CSS_BESTELL -->", additionalCss);
            return html;
        }
    }
}
