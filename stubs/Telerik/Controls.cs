/*
 * Stand-in for Telerik UI for WPF (Telerik.Windows.Controls), which is not served here. It holds only
 * the members this repository uses, built on plain WPF: RadWindow is a modal window whose Header is
 * its title, Label and RadButton are the WPF controls, RadColorEditor edits its colour as #AARRGGBB
 * text, and the themes are plain classes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class RadWindow : Window
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(object), typeof(RadWindow),
            new PropertyMetadata(null, (d, e) => ((Window)d).Title = e.NewValue?.ToString()));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
    }

    public class Label : System.Windows.Controls.Label
    {
    }

    public class RadButton : Button
    {
    }

    public class RadColorEditor : ContentControl
    {
        public static readonly DependencyProperty SelectedColorProperty = DependencyProperty.Register(
            "SelectedColor", typeof(Color), typeof(RadColorEditor),
            new FrameworkPropertyMetadata(Colors.Black, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((RadColorEditor)d).box.Text = e.NewValue.ToString()));

        private readonly TextBox box = new TextBox { MinWidth = 120 };

        public RadColorEditor()
        {
            box.Text = SelectedColor.ToString();
            box.LostFocus += (s, e) =>
            {
                try { SelectedColor = (Color)ColorConverter.ConvertFromString(box.Text); }
                catch (System.FormatException) { box.Text = SelectedColor.ToString(); }
            };
            Content = box;
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }
    }

    public class Theme
    {
    }

    public class FluentTheme : Theme { }
    public class Windows7Theme : Theme { }
    public class Windows8Theme : Theme { }
    public class VistaTheme : Theme { }
    public class MaterialTheme : Theme { }
    public class CrystalTheme : Theme { }
    public class Office2016Theme : Theme { }
    public class VisualStudio2019Theme : Theme { }
}
