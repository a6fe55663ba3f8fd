/*
 * Between a colour the model stores as hex without '#' and the "#RRGGBB" of the colour picker.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CommonFormMakerControlsWPF.Converters
{
    public class HexColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return "#" + value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as string ?? "").TrimStart('#');
        }
    }
}
