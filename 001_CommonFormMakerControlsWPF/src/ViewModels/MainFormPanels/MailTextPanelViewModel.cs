namespace CommonFormMakerControlsWPF.ViewModels.MainFormPanels
{
    public class MailTextPanelViewModel : ABaseMainFormViewModel
    {
    }
}
