/*
 * Turns a form field into a localized type label for display bindings. The type checks run in
 * sequence without else, so when a field matches several checks the last match wins. Multi-column
 * fields also get their sub-field count appended. Conversion back is a no-op.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using CommonFormMakerControlsWPF.Properties;
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.Converters
{
    public class FormFieldTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null passes the cast; then no check matches and the empty string is returned.
            var formField = (AFormFieldData)value;

            var ret = "";
            // Popup select fields are excluded here, and the PopupSelectField check further down
            // would overwrite this label anyway.
            if ((formField is SingleLineData) && !(formField is PopupSelectField))
            {
                ret = Resources.FormField_SingleLine;
            }
            if (formField is PasswordData)
            {
                ret = Resources.FormField_Password;
            }
            if (formField is MultiLineData)
            {
                ret = Resources.FormField_Multiline;
            }
            if (formField is DropDownData)
            {
                ret = Resources.FormField_Dropdown;
            }
            if (formField is CheckboxData)
            {
                ret = Resources.FormField_Checkbox;
            }
            if (formField is IntermediateTextData)
            {
                ret = Resources.FormField_IntermediateText;
            }
            if (formField is RadioButtonData)
            {
                ret = Resources.FormField_RadioButtons;
            }
            if (formField is FileUploadData)
            {
                ret = Resources.FormField_FileUpload;
            }
            if (formField is CheckboxListData)
            {
                ret = Resources.FormField_CheckboxList;
            }
            if (formField is CalendarData)
            {
                ret = Resources.FormField_CalendarField;
            }
            if (formField is SignatureFieldData)
            {
                ret = Resources.FormField_Signature;
            }
            if (formField is PopupSelectField)
            {
                ret = Resources.FormField_PopupSelect;
            }
            // Only this check has no braces, but it behaves like the others: a later match still
            // overrides it.
            if(formField is TimeFieldData)
                ret = Resources.FormField_TimeField;


            if (formField is SeparatorField)
            {
                ret = Resources.FormField_HorizontalLine;
            }
            // Last check, so it decides for any field that also matched an earlier type.
            if (formField is MultiColumnField)
            {
                ret = Resources.FormField_MultiColumn;
                var count = ((MultiColumnField)formField).SubFields.Count;
                // With 2 sub-fields the label ends in " (2 / 4)"; the 4 is fixed text, not read
                // from the field.
                ret += " (" + count.ToString() + " / 4)";
            }
            return ret;
        }



        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the source untouched, so edits never flow back into the
            // field.
            return Binding.DoNothing;
        }
    }
}
