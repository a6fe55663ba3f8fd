/*
 * List of checkboxes.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace FormMakerLogic.Model
{
    public class CheckboxListData : AFormFieldData
    {
        // all checkboxes in one line
        public bool SingleLine { get; set; }
        public ObservableCollection<CheckboxData> Checkboxes { get; private set; } = new ObservableCollection<CheckboxData>();

        public override object Clone()
        {
            CheckboxListData c = (CheckboxListData)base.Clone();
            // base.Clone copies only the Checkboxes reference, so without this the copy and the
            // original would share one list; each item is cloned too and gets its own new Guid.
            c.Checkboxes = new ObservableCollection<CheckboxData>(Checkboxes.Select(cb => (CheckboxData)cb.Clone()));
            return c;
        }
    }
}
