/*
 * Single-line field filled from a popup list of items.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace FormMakerLogic.Model
{
    /// <summary>
    /// Inherits every SingleLineData setting and its Clone, and adds the popup's captions,
    /// selection rules and items.
    /// </summary>
    public class PopupSelectField : SingleLineData
    {
        public bool MustSelectItem { get; set; }
        public string SelectionErrorMessage { get; set; } = "";
        /// <summary>
        /// The four button captions start as English texts.
        /// </summary>
        public string ButtonOK { get; set; } = "OK";
        public string ButtonSelectAll { get; set; } = "Select all";
        public string ButtonClear { get; set; } = "Clear";
        public string ButtonSelect { get; set; } = "Select";
        public bool ReadOnly { get; set; }
        // how many items may be selected
        public int ItemSelectCount { get; set; }
        /// <summary>
        /// Changes to the collection raise change notifications. The setter is private, so only
        /// Clone gives the copy its own collection.
        /// </summary>
        public ObservableCollection<PopupSelectItem> Items { get; private set; } = new ObservableCollection<PopupSelectItem>();

        public override object Clone()
        {
            PopupSelectField c = (PopupSelectField)base.Clone();
            // Builds a new collection from a clone of every item, so editing an item's text or
            // flags on the copy never touches the original's items.
            c.Items = new ObservableCollection<PopupSelectItem>(Items.Select(i => i.Clone()));
            return c;
        }
    }
}
