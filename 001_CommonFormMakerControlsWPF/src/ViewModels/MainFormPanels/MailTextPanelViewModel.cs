using System;
using FormMakerLogic;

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

        /// <summary>
        /// Writes a changed setting into the project and marks the project dirty.
        /// </summary>
        private void WriteToModel(string oldValue, string value, Action<string> write)
        {
            if (oldValue != value)
            {
                write(value);
                ProjectLogic.Instance.Dirty = true;
            }
        }
    }
}
