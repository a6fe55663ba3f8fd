/*
 * The form maker's exporter: Instance is the IExporter the export pages call (an application may put
 * its own exporter there, e.g. the order form's). By itself it exports the project's form with the
 * layout of ComboFormType (0 classic, 1 Bootstrap, 2 W3.CSS) and the page template beside the program;
 * the form name DAFORM of the template becomes the project's FormName.
 */
using DALogic.Text;
using FormMakerLogic.Export.Bootstrap;
using FormMakerLogic.Export.Standard;
using FormMakerLogic.Export.W3CSS;

namespace FormMakerLogic.Export
{
    public class Exporter : IExporter
    {
        private static IExporter _instance = null;

        private Exporter() { }

        public static IExporter Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Exporter();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        public string GenerateHtml(bool isHtmlExport = true)
        {
            AFormExport export;
            string templateName;
            switch (ProjectLogic.Instance.Model.ComboFormType)
            {
                case 1:
                    export = new BootstrapExport();
                    templateName = "template_bootstrap.htm";
                    break;
                case 2:
                    export = new W3CSSExport();
                    templateName = "template_w3css.htm";
                    break;
                default:
                    export = new StandardExport();
                    templateName = "template.htm";
                    break;
            }
            export.IsHtmlExport = isHtmlExport;
            return export.GenerateCode(templateName).Replace("DAFORM", ProjectLogic.Instance.Model.FormName);
        }

        public void ExportToFile(string fileName, bool isHtmlExport = true)
        {
            string content = GenerateHtml(isHtmlExport);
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
