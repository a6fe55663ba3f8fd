/*
 * Checks whether a field name is taken by another field or checkbox-list item of the open project.
 */
using System.Linq;
using FormMakerLogic.Model;

namespace FormMakerLogic
{
    public static class FormFieldExists
    {
        /// <summary>
        /// True when a field of the project (sub-fields and checkbox-list items included) has this
        /// name; in edit mode the edited field or item keeps its own name (an item is edited as a copy).
        /// </summary>
        public static bool FieldExists(string name, bool editMode, AFormFieldData field)
        {
            if (string.IsNullOrEmpty(name) || (editMode && name == field.Name))
            {
                return false;
            }
            var fields = ModelHelper.AllFields(ProjectLogic.Instance.Model.FormFields).ToList();
            return fields.Concat(fields.OfType<CheckboxListData>().SelectMany(l => l.Checkboxes)).Any(f => f.Name == name);
        }
    }
}
