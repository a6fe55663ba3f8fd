/*
 * Turns a theme name from the fixed set of string constants into a new Telerik theme object, so
 * callers can keep plain names and build the theme only when it is applied.
 */
using Telerik.Windows.Controls;

namespace LandaBex.Logic
{
	public class TelerikThemeFactory
	{
		public const string Fluent = "Fluent";
		public const string Windows7 = "Windows 7";
		public const string Windows8 = "Windows 8";
		public const string Vista = "Vista";
		public const string Material = "Material";
		public const string Crystal = "Crystal";
		public const string Office = "Office";
		public const string VisualStudio = "Visual Studio";

		/// <summary>
		/// Each call creates a fresh instance. Any name outside the constant set, including null,
		/// falls back to Fluent.
		/// </summary>
		public static Theme GetTheme(string themeName)
		{
			switch (themeName)
			{
				case Fluent:
					return new FluentTheme();

				case Windows7:
					return new Windows7Theme();

				case Windows8:
					return new Windows8Theme();

				case Vista:
					return new VistaTheme();

				case Material:
					return new MaterialTheme();

				case Crystal:
					return new CrystalTheme();

				case Office:
					return new Office2016Theme();

				case VisualStudio:
					return new VisualStudio2019Theme();

				default:
					return new FluentTheme();
			}
		}
	}
}
