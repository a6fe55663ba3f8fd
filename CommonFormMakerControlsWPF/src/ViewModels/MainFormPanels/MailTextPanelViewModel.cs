/*
 * Exposes the mail body text and footer text of the project model for binding. The setters go
 * through WriteToModel, so only a changed value is stored and marks the project dirty.
 */
namespace CommonFormMakerControlsWPF.ViewModels.MainFormPanels
{
    public class MailTextPanelViewModel : ABaseMainFormViewModel
    {
        public string SettingsMemoMailtext
        {
            get => Model.MemoMailtext;
            set => WriteToModel(Model.MemoMailtext, value, v => Model.MemoMailtext = v);
        }

        public string SettingsMemoMailFooter
        {
            get => Model.MemoMailFooter;
            set => WriteToModel(Model.MemoMailFooter, value, v => Model.MemoMailFooter = v);
        }
    }
}
