/*
 * Converts a theme name to its position in a selection list and back, for WPF bindings whose
 * source holds the name and whose target holds the selected index. Positions 0 to 7 must match the
 * item order in the list and the mirror switch in ConvertBack, so a new theme means extending both
 * switches and the list together.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LandaBex.Logic
{
	public class ThemeComboboxIndexConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A value that is not a string throws on this cast. Null passes and falls to the
			// default, index 0, which is the Fluent slot and matches the factory's fallback.
			string themeName = (string)value;

			switch (themeName)
			{
				case TelerikThemeFactory.Fluent:
					return 0;

				case TelerikThemeFactory.Windows7:
					return 1;

				case TelerikThemeFactory.Windows8:
					return 2;

				case TelerikThemeFactory.Vista:
					return 3;

				case TelerikThemeFactory.Material:
					return 4;

				case TelerikThemeFactory.Crystal:
					return 5;

				case TelerikThemeFactory.Office:
					return 6;

				case TelerikThemeFactory.VisualStudio:
					return 7;

				default:
					return 0;
			}
		}
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value != null)
			{
				int index = (int)value;
				switch (index)
				{
					case 0:
						return TelerikThemeFactory.Fluent;

					case 1:
						return TelerikThemeFactory.Windows7;

					case 2:
						return TelerikThemeFactory.Windows8;

					case 3:
						return TelerikThemeFactory.Vista;

					case 4:
						return TelerikThemeFactory.Material;

					case 5:
						return TelerikThemeFactory.Crystal;

					case 6:
						return TelerikThemeFactory.Office;

					case 7:
						return TelerikThemeFactory.VisualStudio;

					default:
						return TelerikThemeFactory.Fluent;
				}
			}
			else
				return TelerikThemeFactory.Fluent;
		}
	}
}
