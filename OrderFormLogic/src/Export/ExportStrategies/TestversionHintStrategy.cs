/*
 * Export step that replaces the TEXTENDE placeholder with the closing text. When the form is not
 * licensed, it also appends the test-version note.
 */
using FormMakerLogic.Export;
using OrderFormLogic.Properties;

namespace OrderFormLogic.Export.ExportStrategies
{
    public class TestversionHintStrategy : IExportStrategy
    {
        public string Apply(string html)
        {
            string testsiteNote = "";




            if (!OfProjectLogic.Instance.OFModel.IsLicensed)
            {
                testsiteNote = Resources.CreatedWidthTestVersion;

                // The break is added only when closing text exists, so the note does not start
                // with an empty line.
                if (!string.IsNullOrWhiteSpace(OfProjectLogic.Instance.Model.MemoTextEnde))
                {
                    testsiteNote = "<br>" + testsiteNote;
                }

            }
            
            html = html.Replace("<!-- TEXTENDE -->", OfProjectLogic.Instance.Model.MemoTextEnde + testsiteNote);
            return html;
        }
      
    }
}
