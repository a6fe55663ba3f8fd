/*
 * Checks whether a field name is taken by another field of the open project.
 */
using System.Linq;
using FormMakerLogic.Model;

namespace FormMakerLogic
{
    public static class FormFieldExists
    {
        /// <summary>
        /// True when a field of the project (sub-fields included) has this name; in edit mode
        /// the edited field itself does not count.
        /// </summary>
        public static bool FieldExists(string name, bool editMode, AFormFieldData field)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            return ModelHelper.AllFields(ProjectLogic.Instance.Model.FormFields)
                .Any(f => f.Name == name && !(editMode && ReferenceEquals(f, field)));
        }
    }
}
