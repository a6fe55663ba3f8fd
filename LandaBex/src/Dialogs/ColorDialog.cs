/*
 * Opens the colour dialog (WebColorPickerWindow) for a colour given as text and gives the choice back
 * as "#RRGGBB", or null when the user cancels.
 */
using System.Windows;
using System.Windows.Media;
using LandaBex.Common;

namespace LandaBex.Dialogs
{
	public static class ColorDialog
	{
		public static string Show(Window owner, string colorString)
		{
			var window = new WebColorPickerWindow { Owner = owner };
			if (ToColor(colorString) is Color color)
				window.SelectedColor = color;
			if (window.ShowDialog() != true)
				return null;
			return new ColorItem(window.SelectedColor).ToString();
		}

		// A colour name or "#RRGGBB"; null when the text is no colour.
		public static Color? ToColor(string colorString)
		{
			try
			{
				return string.IsNullOrEmpty(colorString) ? (Color?)null : (Color)ColorConverter.ConvertFromString(colorString);
			}
			catch (System.FormatException)
			{
				return null;
			}
		}
	}
}
