/*
 * Multi-line text field (textarea), optionally with a character counter.
 */
namespace FormMakerLogic.Model
{
    public class MultiLineData : AFormFieldData
    {
        public string Vorgabewert { get; set; } = "";
        public string Breite { get; set; } = "";
        public string Hoehe { get; set; } = "";
        public string MaxLaenge { get; set; } = "";
        public string ZeichenAnzeigeText { get; set; } = "";
        public bool Vorgabeloeschen { get; set; }
        // show the character counter
        public bool ZeichenAnzeige { get; set; }
    }
}
