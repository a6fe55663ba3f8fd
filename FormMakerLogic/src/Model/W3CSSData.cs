/*
 * Design settings of the W3.CSS form: colours as W3.CSS colour settings (w3-red, #rrggbb, ...),
 * fonts, field style and the user's own W3.CSS template ("" when unused).
 */
namespace FormMakerLogic.Model
{
    public class W3CSSData
    {
        public string TextColor { get; set; } = "w3-black";
        public string BackgroundColor { get; set; } = "w3-white";
        public string BodyBackgroundColor { get; set; } = "w3-white";
        public string HeadingColor { get; set; } = "w3-white";
        public string HeadingBackgroundColor { get; set; } = "w3-blue";
        public string FieldBackgroundColor { get; set; } = "w3-light-grey";
        public string FontHeading { get; set; } = "";
        public string FontText { get; set; } = "";
        // 0 normal, 1 with borders, 2 rounded borders, 3 large rounded borders, 4 no border
        public int FormFieldStyle { get; set; } = 1;
        public string HtmlTemplateW3Css { get; set; } = "";
    }
}
