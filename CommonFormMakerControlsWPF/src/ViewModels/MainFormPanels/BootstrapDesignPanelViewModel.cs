/*
 * Panel view model that exposes the project's Bootstrap settings object for binding, taken once
 * from Model at construction.
 */
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.MainFormPanels
{
    public class BootstrapDesignPanelViewModel : ABaseMainFormViewModel
    {
        public BootstrapData BootstrapData { get; }


        public BootstrapDesignPanelViewModel()
        {
            BootstrapData = Model.BootstrapData;
        }
    }
}
