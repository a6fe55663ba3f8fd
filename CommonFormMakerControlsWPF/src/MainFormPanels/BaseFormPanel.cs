using System.Windows.Controls;
using FormMakerLogic;

namespace CommonFormMakerControlsWPF.MainFormPanels {
	/// <summary>
	/// Basic main form panel
	/// </summary>
	public class BaseFormPanel : UserControl, IModelListener {
		public System.Windows.Forms.Form MainWindow { get; set; }
		private bool _isStore;

		public bool IsStore {
			get => _isStore;
			set {
				_isStore = value;
				UpdateStore();
			}
		}

		/// <summary>
		/// Set IsStore in inheritated ViewModel
		/// </summary>
		public virtual void UpdateStore() {

		}

		public virtual void Update(FormMakerLogic.ProjectLogic.NotificationType type, object obj) {

		}
	}
}
