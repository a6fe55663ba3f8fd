/*
 * Maps an int to visibility: 0 shows the element, and null or any other int collapses it. A value
 * that is not an int fails the cast. Changes made on the target are never written back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonFormMakerControlsWPF.ViewModels.MainFormPanels
{
    public class StandardDesignVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && (int)value == 0)
            {
                return Visibility.Visible;
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
