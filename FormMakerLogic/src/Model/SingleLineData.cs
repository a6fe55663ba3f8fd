/*
 * Single-line text field.
 */
namespace FormMakerLogic.Model
{
    public class SingleLineData : AFormFieldData
    {
        public string Vorgabewert { get; set; } = "";
        public string Groesse { get; set; } = "";
        public string MaxLaenge { get; set; } = "";
        public string MindestLaenge { get; set; } = "";
        // clear the default value on focus
        public bool Vorgabeloeschen { get; set; }
        // check type: 0 input, 1 e-mail, 2 number, 3 URL, 4 minimum length, 5 regex pattern
        public int Pflichttyp { get; set; }
    }
}
