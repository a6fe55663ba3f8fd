/*
 * Base dialog contract for form-field editors: close, show an error.
 */
namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public interface IFormFieldDialogService
    {
        void Close();
        void ShowErrorMessage(string msg);
    }
}
