/*
 * Checkbox, also the entry of a checkbox list; its label may link to a page.
 */
namespace FormMakerLogic.Model
{
    public class CheckboxData : AFormFieldData
    {
        public string Vorgabewert { get; set; } = "";
        public bool Link { get; set; }
        public bool LinkNewWindow { get; set; }
        public string LinkUrl { get; set; } = "";
    }
}
