namespace CommonFormMakerControlsWPF.ViewModels.Dialogs
{
    public interface IManageTemplateDialogService
    {
        /// <summary>
        /// gibt true zurück, wenn wirklich gelöscht werden soll
        /// </summary>
        /// <returns></returns>
        bool DeleteTemplate();
    }
}
