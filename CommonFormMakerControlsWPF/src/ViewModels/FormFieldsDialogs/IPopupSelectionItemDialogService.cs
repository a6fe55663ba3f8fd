/*
 * Lets a popup-item view model close or report invalid input.
 */
namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public interface IPopupSelectionItemDialogService
    {
        void Close();

        void ValidationError();
    }
}
