/*
 * Binding converter that ignores its input and reads the global ComboFormType on every call. A
 * value of 0 yields Visible and anything else yields Hidden, which keeps the element's layout
 * space. ConvertBack returns Binding.DoNothing, so nothing is written back.
 */
using FormMakerLogic;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class MultiLineWidthVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (ProjectLogic.Instance.Model.ComboFormType == 0)
            {
                return Visibility.Visible;
            }
            return Visibility.Hidden;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
