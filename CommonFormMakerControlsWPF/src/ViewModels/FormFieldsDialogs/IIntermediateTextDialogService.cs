/*
 * Adds the intermediate text that the dialog edits to the base contract.
 */
namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public interface IIntermediateTextDialogService : IFormFieldDialogService
    {
        string IntermediateText { get; set; }
    }
}
