/*
 * Password field.
 */
namespace FormMakerLogic.Model
{
    /// <summary>
    /// Has the same four settings, with the same defaults, as SingleLineData, but not MindestLaenge
    /// or Pflichttyp.
    /// </summary>
    public class PasswordData : AFormFieldData
    {
        public string Vorgabewert { get; set; } = "";
        public string Groesse { get; set; } = "";
        public string MaxLaenge { get; set; } = "";
        public bool Vorgabeloeschen { get; set; }
    }
}
