/*
 * Bootstrap design panel whose constructor loads the markup, and the markup's resources hold the
 * view model exposed below.
 */
using CommonFormMakerControlsWPF.ViewModels.MainFormPanels;

namespace CommonFormMakerControlsWPF.MainFormPanels {
	/// <summary>
	/// Interaction logic for BootstrapDesignPanel.xaml
	/// </summary>
	public partial class BootstrapDesignPanel : BaseFormPanel {
		public BootstrapDesignPanel() {
			InitializeComponent();
		}

		/// <summary>
		/// The cast throws if the resource entry holds another type.
		/// </summary>
		public BootstrapDesignPanelViewModel ViewModel => (BootstrapDesignPanelViewModel)Resources["ViewModel"];
	}
}
