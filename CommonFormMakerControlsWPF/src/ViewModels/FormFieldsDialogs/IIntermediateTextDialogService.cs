namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public interface IInterMediateTextDialogService : IFormFieldDialogService
    {
        string IntermediateText { get; set; }
    }
}
