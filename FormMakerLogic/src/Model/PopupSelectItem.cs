/*
 * One item of a popup selection.
 */
namespace FormMakerLogic.Model
{
    public class PopupSelectItem
    {
        public string Text { get; set; } = "";
        public bool Preselected { get; set; }
        public bool AlwaysSelected { get; set; }

        public PopupSelectItem Clone()
        {
            // Copies Text and both flags. Strings can't be changed in place, so editing the copy
            // never shows in the original.
            return (PopupSelectItem)MemberwiseClone();
        }
    }
}
