/*
 * Maps a form field to the pack URI of its icon inside this assembly. It uses the same sequential,
 * last-match-wins checks as the label converter. Here the separator check comes after the
 * multi-column check. The URI string relies on WPF's type conversion to become an ImageSource when
 * bound to an image.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.Converters
{
    public class FormFieldTypeImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or an unmatched field type leaves ret empty, which leads to the DoNothing
            // branch below.
            var formField = (AFormFieldData)value;

            var ret = "";
            // Popup select fields are excluded here; they get their own icon further down.
            if ((formField is SingleLineData) && !(formField is PopupSelectField))
            {
                // "/Assembly;component/path" is the pack URI form for a resource compiled into the
                // named assembly.
                ret = "/CommonFormMakerControlsWPF;component/images/fields/eingabe.png";
            }
            if (formField is PasswordData)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/password.png";
            }
            if (formField is MultiLineData)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/mehrzeilig.png";
            }
            if (formField is DropDownData)
            {
                ret ="/CommonFormMakerControlsWPF;component/images/fields/combo.png";
            }
            if (formField is CheckboxData)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/checkbox.png";
            }
            if (formField is IntermediateTextData)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/zwischentext.png";
            }
            if (formField is RadioButtonData)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/radio.png";
            }
            if (formField is FileUploadData)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/datei.png";
            }
            if (formField is CheckboxListData)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/checkbox_liste.png";
            }
            if (formField is CalendarData)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/cal.png";
            }
            if (formField is SignatureFieldData)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/signature.png";
            }
            if (formField is PopupSelectField)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/popup.png";
            }
            if (formField is TimeFieldData)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/clock.png";
            }
            // Comes before the separator check, so for a field matching both types the separator
            // icon wins.
            if (formField is MultiColumnField)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/column.png";
            }
            if (formField is SeparatorField)
            {
                ret = "/CommonFormMakerControlsWPF;component/images/fields/horizontal_line.png";
            }
            // Binding.DoNothing keeps the image target's current value instead of assigning an
            // empty source.
            if(ret=="")
                return Binding.DoNothing;
            return ret;
        }



        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; image changes never write back.
            return Binding.DoNothing;
        }
    }
}
