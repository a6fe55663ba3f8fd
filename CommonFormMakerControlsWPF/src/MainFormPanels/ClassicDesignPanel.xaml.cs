/*
 * Classic design panel whose view model comes from the markup resources that the constructor
 * loads.
 */
using CommonFormMakerControlsWPF.ViewModels.MainFormPanels;

namespace CommonFormMakerControlsWPF.MainFormPanels {
	/// <summary>
	/// Interaction logic for ClassicDesignPanel.xaml
	/// </summary>
	public partial class ClassicDesignPanel : BaseFormPanel {
		public ClassicDesignPanel() {
			// ViewModel reads resources that this call creates.
			InitializeComponent();
		}

		public ClassicDesignPanelViewModel ViewModel => (ClassicDesignPanelViewModel)Resources["ViewModel"];
	}
}
