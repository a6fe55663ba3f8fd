/*
 * A number entry: a text box with up and down buttons. Value stays between BoundaryValueMin and
 * BoundaryValueMax, the buttons step by Increment, and ValueChanged is raised whenever Value changes.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace LandaBex.Common
{
	public class NumericUpDown : UserControl
	{
		/// <summary>
		/// Two-way by default, so a binding writes user changes back without stating a mode.
		/// CoerceValue clamps every value set, and OnValueChanged runs only when the effective
		/// value changes.
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
			"Value", typeof(double), typeof(NumericUpDown),
			new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, CoerceValue));

		public static readonly DependencyProperty IncrementProperty = DependencyProperty.Register(
			"Increment", typeof(double), typeof(NumericUpDown), new PropertyMetadata(1.0));

		/// <summary>
		/// The defaults double.MinValue and MaxValue mean nothing is clamped until a bound is set.
		/// Changing either bound clamps Value again.
		/// </summary>
		public static readonly DependencyProperty BoundaryValueMinProperty = DependencyProperty.Register(
			"BoundaryValueMin", typeof(double), typeof(NumericUpDown), new PropertyMetadata(double.MinValue, OnBoundaryChanged));

		public static readonly DependencyProperty BoundaryValueMaxProperty = DependencyProperty.Register(
			"BoundaryValueMax", typeof(double), typeof(NumericUpDown), new PropertyMetadata(double.MaxValue, OnBoundaryChanged));

		/// <summary>
		/// The event bubbles, so a parent element can handle ValueChanged for every NumericUpDown
		/// inside it.
		/// </summary>
		public static readonly RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent(
			"ValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(NumericUpDown));

		private readonly TextBox _textBox = new TextBox { VerticalContentAlignment = VerticalAlignment.Center, MinWidth = 40 };

		public NumericUpDown()
		{
			var up = new RepeatButton { Content = "\u25B2", FontSize = 6, Padding = new Thickness(2, 0, 2, 0) };
			var down = new RepeatButton { Content = "\u25BC", FontSize = 6, Padding = new Thickness(2, 0, 2, 0) };
			// A RepeatButton keeps raising Click while it is held down. Each step goes through the
			// clamped setter: with Value 9.5, Increment 1 and max 10, one up step gives 10.
			up.Click += (s, e) => Value += Increment;
			down.Click += (s, e) => Value -= Increment;

			var grid = new Grid();
			grid.ColumnDefinitions.Add(new ColumnDefinition());
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition());
			grid.RowDefinitions.Add(new RowDefinition());
			// The text box fills both rows of the stretching first column. The two buttons stack
			// in the auto-sized second column.
			Grid.SetRowSpan(_textBox, 2);
			Grid.SetColumn(up, 1);
			Grid.SetColumn(down, 1);
			Grid.SetRow(down, 1);
			grid.Children.Add(_textBox);
			grid.Children.Add(up);
			grid.Children.Add(down);
			Content = grid;

			// Typed text is only applied on losing focus or on Enter, never on each keystroke.
			_textBox.LostFocus += (s, e) => ApplyText();
			_textBox.KeyDown += (s, e) =>
			{
				if (e.Key == Key.Enter)
					ApplyText();
			};
			// The default 0 raises no change callback, so the box would stay empty without this
			// call.
			ShowValue();
		}

		public double Value
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public double Increment
		{
			get { return (double)GetValue(IncrementProperty); }
			set { SetValue(IncrementProperty, value); }
		}

		public double BoundaryValueMin
		{
			get { return (double)GetValue(BoundaryValueMinProperty); }
			set { SetValue(BoundaryValueMinProperty, value); }
		}

		public double BoundaryValueMax
		{
			get { return (double)GetValue(BoundaryValueMaxProperty); }
			set { SetValue(BoundaryValueMaxProperty, value); }
		}

		public event RoutedEventHandler ValueChanged
		{
			add { AddHandler(ValueChangedEvent, value); }
			remove { RemoveHandler(ValueChangedEvent, value); }
		}

		private static object CoerceValue(DependencyObject d, object value)
		{
			var control = (NumericUpDown)d;
			// Example: min 0, max 10, value 12 gives Math.Min(10, 12) = 10, then Math.Max(0, 10) =
			// 10. If the min is above the max, the min wins.
			return Math.Max(control.BoundaryValueMin, Math.Min(control.BoundaryValueMax, (double)value));
		}

		private static void OnBoundaryChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Clamps the current Value again. If the result differs, OnValueChanged runs. For
			// example, Value 50 with a new max of 20 becomes 20 and raises ValueChanged.
			d.CoerceValue(ValueProperty);
		}

		private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var control = (NumericUpDown)d;
			control.ShowValue();
			// Raised after ShowValue, so handlers already see the new number in the box.
			control.RaiseEvent(new RoutedEventArgs(ValueChangedEvent, control));
		}

		private void ShowValue()
		{
			// Uses the same culture as the parse in ApplyText, so a value shown with a decimal
			// comma reads back the same.
			_textBox.Text = Value.ToString(CultureInfo.CurrentCulture);
		}

		// Takes over the typed number; anything else shows the current value again.
		private void ApplyText()
		{
			double value;
			// NumberStyles.Float allows surrounding blanks, a sign, a decimal point and an
			// exponent, but no thousands separators.
			if (double.TryParse(_textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
				Value = value;
			// Also needed when the parse succeeds. Typing 15 with max 10 while Value is already 10
			// changes nothing and fires no callback, so without this call "15" would stay in the
			// box.
			ShowValue();
		}
	}
}
