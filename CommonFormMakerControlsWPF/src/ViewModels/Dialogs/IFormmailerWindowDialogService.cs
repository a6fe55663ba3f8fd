using System.Windows;

namespace CommonFormMakerControlsWPF.ViewModels.Dialogs
{
    public interface IFormmailerWindowDialogService
    {
        void Close();

        /// <summary>
        /// Frage nach Input, gibt true zurück, wenn OK
        /// </summary>
        /// <returns></returns>
        bool InputDialog(string inText, out string outText);

        MessageBoxResult SaveQuery();

        /// <summary>
        /// gibt true zurück, wenn wirklich gelöscht werden soll
        /// </summary>
        /// <returns></returns>
        bool DeleteQuery();
    }
}
