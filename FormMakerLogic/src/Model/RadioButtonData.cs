/*
 * Group of radio buttons; Felder holds the entries, one a line.
 */
namespace FormMakerLogic.Model
{
    public class RadioButtonData : AFormFieldData
    {
        public string Vorgabewert { get; set; } = "";
        public string Felder { get; set; } = "";
        // all buttons in one line
        public bool Singleline { get; set; }
    }
}
