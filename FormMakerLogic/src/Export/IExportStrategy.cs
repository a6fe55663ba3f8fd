/*
 * One extra step over the page an AFormExport generates (see AFormExport.ExportStrategies).
 */
namespace FormMakerLogic.Export
{
    public interface IExportStrategy
    {
        string Apply(string html);
    }
}
