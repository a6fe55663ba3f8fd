/*
 * Base of all form field data: the settings every field has (name, label, mandatory, ...)
 * and the sub-fields of a multi-column field. Clone makes a deep copy with a new Guid.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace FormMakerLogic.Model
{
    public abstract class AFormFieldData : ICloneable
    {
        public string Name { get; set; } = "";
        public string Beschriftung { get; set; } = "";
        public string BeschriftungNach { get; set; } = "";
        public bool Pflicht { get; set; }
        public bool Cookie { get; set; }
        public string Meldung { get; set; } = "";
        public string Pattern { get; set; } = "";
        public string Guid { get; set; } = System.Guid.NewGuid().ToString();
        // field is activated with a checkbox
        public bool CheckboxField { get; set; }
        public ObservableCollection<AFormFieldData> SubFields { get; private set; } = new ObservableCollection<AFormFieldData>();

        public virtual object Clone()
        {
            AFormFieldData c = (AFormFieldData)MemberwiseClone();
            c.Guid = System.Guid.NewGuid().ToString();
            c.SubFields = new ObservableCollection<AFormFieldData>(SubFields.Select(f => (AFormFieldData)f.Clone()));
            return c;
        }
    }
}
