/*
 * Lets an input-dialog view model close its window and set its result.
 */
using System;

namespace CommonFormMakerControlsWPF.ViewModels.Dialogs
{
    public interface IInputDialogDialogService
    {
        void Close();
        Nullable<Boolean> DialogResult { get; set; }
    }
}
