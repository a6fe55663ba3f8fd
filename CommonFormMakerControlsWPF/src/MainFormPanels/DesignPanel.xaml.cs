/*
 * Design panel whose view model sits under the "ViewModel" resource key and is looked up on each
 * read rather than stored.
 */
using CommonFormMakerControlsWPF.ViewModels.MainFormPanels;

namespace CommonFormMakerControlsWPF.MainFormPanels {
	/// <summary>
	/// Interaction logic for DesignPanel.xaml
	/// </summary>
	public partial class DesignPanel : BaseFormPanel {
		public DesignPanel() {
			InitializeComponent();
		}

		public DesignPanelViewModel ViewModel => (DesignPanelViewModel)Resources["ViewModel"];
	}
}
