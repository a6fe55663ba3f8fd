/*
 * Builds a one-line plain-text label for a form field from the first bound value. It prefers
 * Beschriftung, falls back to Name, removes line breaks and HTML, trims, and shortens long
 * results. Multi-column fields and null get an empty label.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using DALogic.Web;
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.Converters
{
    public class MultiFormFieldLabelConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Only values[0] is read; any further bound values only make the binding re-evaluate.
            var formField = (AFormFieldData)values[0];
            var ret = "";
            if (formField == null)
                return ret;
            if(formField is MultiColumnField)
                return "";
            if (string.IsNullOrWhiteSpace(formField.Beschriftung))
            {
                ret = formField.Name;
            }
            else
            {
                ret = formField.Beschriftung;
            }

            // "\n" becomes a space and "\r" is dropped, so "A\r\nB" yields "A B".
            ret = ret.Replace("\n", " ");
            ret = ret.Replace("\r", "");

            ret = WebStringUtils.StripHtml(ret);
            ret = ret.Trim();
            if (ret.Length > 100)
                ret = ret.Substring(0, 99) + "...";
            return ret;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
