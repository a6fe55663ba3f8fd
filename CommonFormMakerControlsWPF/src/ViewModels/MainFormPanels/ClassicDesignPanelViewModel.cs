/*
 * Panel view model that adds nothing to ABaseMainFormViewModel's shared model and refresh.
 */
namespace CommonFormMakerControlsWPF.ViewModels.MainFormPanels
{
    public class ClassicDesignPanelViewModel : ABaseMainFormViewModel
    {
    }
}
