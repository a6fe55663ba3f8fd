/*
 * A combo box offering the web-safe fonts, each shown in its own typeface. SelectedFontName is the
 * chosen font's name (the selected value) and can be bound both ways.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace LandaBex.Common
{
	public class WebFont
	{
		public WebFont(string name)
		{
			Name = name;
		}

		public string Name { get; }

		public override string ToString()
		{
			return Name;
		}
	}

	public class WebFontComboBox : ComboBox
	{
		/// <summary>
		/// Items are added in this order, so the list shows them as written here.
		/// </summary>
		public static readonly string[] FontNames =
		{
			"Arial", "Arial Black", "Comic Sans MS", "Courier New", "Georgia", "Helvetica", "Impact",
			"Lucida Console", "Lucida Sans Unicode", "Palatino Linotype", "Tahoma", "Times New Roman",
			"Trebuchet MS", "Verdana"
		};

		/// <summary>
		/// Changes to SelectedFontName, including those from a binding, are written to
		/// SelectedValue, which selects the item whose Name matches.
		/// </summary>
		public static readonly DependencyProperty SelectedFontNameProperty = DependencyProperty.Register(
			"SelectedFontName", typeof(string), typeof(WebFontComboBox),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
				(d, e) => ((WebFontComboBox)d).SelectedValue = e.NewValue));

		public WebFontComboBox()
		{
			foreach (var name in FontNames)
				Items.Add(new WebFont(name));
			// Makes SelectedValue the font name string rather than the WebFont, so the property
			// callback above can select by name.
			SelectedValuePath = "Name";

			var text = new FrameworkElementFactory(typeof(TextBlock));
			text.SetBinding(TextBlock.TextProperty, new Binding("Name"));
			// The same name string feeds FontFamily, so each entry is drawn in the font it names.
			text.SetBinding(TextBlock.FontFamilyProperty, new Binding("Name"));
			ItemTemplate = new DataTemplate { VisualTree = text };
		}

		public string SelectedFontName
		{
			get { return (string)GetValue(SelectedFontNameProperty); }
			set { SetValue(SelectedFontNameProperty, value); }
		}

		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);
			// Only a WebFont selection updates the name; when the selection becomes empty,
			// SelectedFontName keeps its last value.
			if (SelectedItem is WebFont font)
				SelectedFontName = font.Name;
		}
	}
}
