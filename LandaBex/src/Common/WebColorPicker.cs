/*
 * A colour button for web colours. The button shows SelectedColorString ("#RRGGBB"); a click opens a
 * popup (placed by PopupPlacement) with the web-safe palette and a "More..." button for the colour
 * dialog. SelectedColorString can be bound both ways; ButtonStyle styles the button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using LandaBex.Dialogs;

namespace LandaBex.Common
{
	/// <summary>
	/// Pairs a palette colour with a ready brush that the palette's rectangles bind their Fill to.
	/// </summary>
	public class ColorItem
	{
		public ColorItem(Color color)
		{
			Color = color;
			Brush = new SolidColorBrush(color);
		}

		public Color Color { get; }

		public SolidColorBrush Brush { get; }

		public override string ToString()
		{
			// Alpha is dropped and the hex is upper case. For example, r=5, g=2, b=0 in the
			// palette loop gives (255, 102, 0) and "#FF6600". This text becomes
			// SelectedColorString and the tooltip.
			return string.Format("#{0:X2}{1:X2}{2:X2}", Color.R, Color.G, Color.B);
		}
	}

	public class WebColorPicker : UserControl
	{
		/// <summary>
		/// The default is null. Every change, including one from a binding, repaints the swatch
		/// through ShowColor.
		/// </summary>
		public static readonly DependencyProperty SelectedColorStringProperty = DependencyProperty.Register(
			"SelectedColorString", typeof(string), typeof(WebColorPicker),
			new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
				(d, e) => ((WebColorPicker)d).ShowColor()));

		public static readonly DependencyProperty ButtonStyleProperty = DependencyProperty.Register(
			"ButtonStyle", typeof(Style), typeof(WebColorPicker),
			new PropertyMetadata(null, (d, e) => ((WebColorPicker)d)._button.Style = (Style)e.NewValue));

		/// <summary>
		/// The callback runs only on a change, so _popup sets the same Bottom default itself.
		/// </summary>
		public static readonly DependencyProperty PopupPlacementProperty = DependencyProperty.Register(
			"PopupPlacement", typeof(PlacementMode), typeof(WebColorPicker),
			new PropertyMetadata(PlacementMode.Bottom, (d, e) => ((WebColorPicker)d)._popup.Placement = (PlacementMode)e.NewValue));

		private readonly Button _button = new Button { MinWidth = 21, MinHeight = 21 };
		private readonly Rectangle _swatch = new Rectangle { Width = 12, Height = 12, Stroke = Brushes.Gray };
		/// <summary>
		/// StaysOpen false closes the popup when the user clicks outside it.
		/// </summary>
		private readonly Popup _popup = new Popup { StaysOpen = false, Placement = PlacementMode.Bottom };

		public WebColorPicker()
		{
			_button.Content = _swatch;
			_button.Click += (s, e) => _popup.IsOpen = true;
			// Placement is worked out relative to the colour button.
			_popup.PlacementTarget = _button;

			// Room for 14 cells of 18 pixels across and 16 down, plus 8. That gives 14 × 16 = 224
			// slots, enough for the 216 colours.
			var palette = new ListBox { Width = 18 * 14 + 8, Height = 18 * 16 + 8 };
			// With horizontal scrolling off, the WrapPanel wraps at the list's width and does not
			// lay all items out in one row.
			ScrollViewer.SetHorizontalScrollBarVisibility(palette, ScrollBarVisibility.Disabled);
			palette.ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(WrapPanel)));
			var rect = new FrameworkElementFactory(typeof(Rectangle));
			rect.SetValue(WidthProperty, 12.0);
			rect.SetValue(HeightProperty, 12.0);
			rect.SetBinding(Shape.FillProperty, new Binding("Brush"));
			// A Binding with no path binds the ColorItem itself, so the tooltip shows its
			// "#RRGGBB" text.
			rect.SetBinding(ToolTipProperty, new Binding());
			palette.ItemTemplate = new DataTemplate { VisualTree = rect };
			// The 216 web-safe colours.
			for (int r = 0; r < 6; r++)
				for (int g = 0; g < 6; g++)
					for (int b = 0; b < 6; b++)
						palette.Items.Add(new ColorItem(Color.FromRgb((byte)(r * 51), (byte)(g * 51), (byte)(b * 51))));
			palette.SelectionChanged += (s, e) =>
			{
				if (palette.SelectedItem != null)
				{
					SelectedColorString = palette.SelectedItem.ToString();
					// Clearing the selection lets the same colour be picked again later. The
					// SelectionChanged it raises is ignored by the null check above.
					palette.SelectedItem = null;
					_popup.IsOpen = false;
				}
			};

			var more = new Button { Content = "More...", Margin = new Thickness(4) };
			more.Click += (s, e) =>
			{
				// The popup closes before the colour dialog opens. The dialog starts from the
				// current string, and a null result keeps the colour unchanged.
				_popup.IsOpen = false;
				var color = ColorDialog.Show(Window.GetWindow(this), SelectedColorString);
				if (color != null)
					SelectedColorString = color;
			};

			var panel = new StackPanel { Background = SystemColors.ControlBrush };
			panel.Children.Add(palette);
			panel.Children.Add(more);
			_popup.Child = new Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Child = panel };

			var root = new Grid();
			root.Children.Add(_button);
			root.Children.Add(_popup);
			Content = root;
		}

		public string SelectedColorString
		{
			get { return (string)GetValue(SelectedColorStringProperty); }
			set { SetValue(SelectedColorStringProperty, value); }
		}

		public Style ButtonStyle
		{
			get { return (Style)GetValue(ButtonStyleProperty); }
			set { SetValue(ButtonStyleProperty, value); }
		}

		public PlacementMode PopupPlacement
		{
			get { return (PlacementMode)GetValue(PopupPlacementProperty); }
			set { SetValue(PopupPlacementProperty, value); }
		}

		private void ShowColor()
		{
			// When ToColor yields no Color, the swatch is left unfilled and only its gray outline
			// shows.
			_swatch.Fill = ColorDialog.ToColor(SelectedColorString) is Color color ? new SolidColorBrush(color) : null;
		}
	}
}
