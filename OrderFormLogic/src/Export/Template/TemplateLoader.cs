/*
 * Returns the page template for the current form type. When the shop owner's own template stored
 * in the order form model is not empty, that text is returned; otherwise the built-in file is read
 * from the application folder. Types 0, 1 and 2 map to the classic, Bootstrap and W3.CSS
 * templates, and each has its own custom-template field.
 */
using FormMakerLogic.Export;
using System.IO.Compression;

namespace OrderFormLogic.Export.Template
{
    public class TemplateLoader
    {
        public static string GetTemplate()
        {
            string templateName = "";
            var m = OfProjectLogic.Instance.OFModel;

            if (FormMakerLogic.ProjectLogic.Instance.Model.ComboFormType == OfConsts.STANDARD_FORM)      // Klassisch
            {
                templateName = "template.htm";

                if (m.HtmlTemplate != "")
                {
                    return m.HtmlTemplate;
                }
            }

            if (FormMakerLogic.ProjectLogic.Instance.Model.ComboFormType == OfConsts.BOOTSTRAP_FORM)      // Bootstrap
            {
                templateName = "template_bootstrap.htm";

                if (m.HtmlTemplateBootstrap != "")
                {
                    return m.HtmlTemplateBootstrap;
                }
            }

            if (FormMakerLogic.ProjectLogic.Instance.Model.ComboFormType == OfConsts.W3CSS_FORM)      // W3CSS
            {
                templateName = "template_w3css.htm";

                if (m.W3cssData.HtmlTemplateW3Css != "")
                {
                    return m.W3cssData.HtmlTemplateW3Css;
                }
            }

            string content = "";
            // This is reached only when no custom template was returned, so templateName names the
            // matching built-in file.
            content = ExportHelper.OpenTextFileFromAppPath(templateName);
                       
            return content;
        }

        
    }
}
