/*
 * A whole-form exporter: GenerateHtml returns the finished page (isHtmlExport false for a preview),
 * ExportToFile writes it to a file in the project's encoding.
 */
namespace FormMakerLogic.Export
{
    public interface IExporter
    {
        string GenerateHtml(bool isHtmlExport = true);

        void ExportToFile(string fileName, bool isHtmlExport = true);
    }
}
