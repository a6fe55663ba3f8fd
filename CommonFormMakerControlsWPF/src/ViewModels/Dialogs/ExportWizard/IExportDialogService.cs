namespace CommonFormMakerControlsWPF.ViewModels.Dialogs.ExportWizard
{
    /// <summary>
    /// Interface that the dialog implements
    /// </summary>
    public interface IExportDialogService
    {
        void ShowMessage(string msg);

    }
}
