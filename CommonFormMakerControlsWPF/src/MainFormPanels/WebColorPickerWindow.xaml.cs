/*
 * Code-behind for the web color picker window; beyond loading its XAML-defined content it holds no
 * logic.
 */
using System.Windows;
using System.Windows.Controls;
using LandaBex.Common;

namespace CommonFormMakerControlsWPF.MainFormPanels
{
    /// <summary>
    /// Interaction logic for WebColorPickerWindow.xaml
    /// </summary>
    public partial class WebColorPickerWindow : Window
    {
        public WebColorPickerWindow()
        {
            InitializeComponent();
        }
    }
}
