/*
 * Field to sign in with mouse or finger.
 */
namespace FormMakerLogic.Model
{
    public class SignatureFieldData : AFormFieldData
    {
        /// <summary>
        /// Width and Height are strings, so Width can hold a unit, as in "100%".
        /// </summary>
        public string Width { get; set; } = "100%";
        public string Height { get; set; } = "150";
        /// <summary>
        /// Colours are six hex digits without '#', and the white default is "FFFFFF". BorderSize
        /// and PenSize are plain ints, 1 and 2 by default.
        /// </summary>
        public string BackgroundColor { get; set; } = "FFFFFF";
        public string BorderType { get; set; } = "solid";
        public string BorderColor { get; set; } = "000000";
        public string PenColor { get; set; } = "000000";
        public string ClearButtonLabel { get; set; } = "Clear";
        public bool ClearButton { get; set; } = true;
        public int BorderSize { get; set; } = 1;
        public int PenSize { get; set; } = 2;
    }
}
