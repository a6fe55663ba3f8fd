/*
 * Drop-down list; Felder holds the entries, one a line.
 */
namespace FormMakerLogic.Model
{
    public class DropDownData : AFormFieldData
    {
        public string Vorgabewert { get; set; } = "";
        public string Felder { get; set; } = "";
        public string Groesse { get; set; } = "";
    }
}
