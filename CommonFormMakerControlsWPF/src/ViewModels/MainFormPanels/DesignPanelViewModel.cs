/*
 * Panel view model that only inherits the shared model and refresh behaviour.
 */
namespace CommonFormMakerControlsWPF.ViewModels.MainFormPanels
{
    public class DesignPanelViewModel : ABaseMainFormViewModel
    {
    }
}
