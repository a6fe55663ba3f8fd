/*
 * A modal color dialog. The layout root binds to the window itself, the editor writes its choice
 * two-way into SelectedColor, and OK or Cancel sets DialogResult, so ShowDialog returns true or
 * false and the caller then reads SelectedColor.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace LandaBex.Common
{
	/// <summary>
	/// Interaction logic for WebColorPickerWindow.xaml
	/// </summary>
	public partial class WebColorPickerWindow : Window, System.ComponentModel.INotifyPropertyChanged
	{
		public WebColorPickerWindow()
		{
			InitializeComponent();
			this.LayoutRoot.DataContext = this;
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
	
		private Color _selectedColor = Colors.White;
		public Color SelectedColor
		{
			get
			{
				return _selectedColor;
			}
			set
			{
				// When the bound editor writes back a color equal to the current one, no change
				// event is raised.
				if (_selectedColor != value)
				{
					_selectedColor = value;
					NotifyPropertyChanged();
				}
			}
		}

		protected void NotifyPropertyChanged([CallerMemberName] string name = null)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
		}

		private void ButtonOK_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			this.Close();
		}

		private void ButtonCancel_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = false;
			this.Close();
		}
	}
}
