/*
 * Edits the list of formmailer URLs in memory, with saving deferred to exit. Outside the designer
 * the list is loaded from FormmailerLogic.Get at construction. New, edit and delete change only
 * the observable collection. On exit the save query decides: Cancel keeps the window open, Yes
 * stores the list and announces the change, and any other answer closes without saving.
 * DialogService is used without null checks, so it must be assigned before any command runs.
 */
using DALogic.Mvvm;
using FormMakerLogic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace CommonFormMakerControlsWPF.ViewModels.Dialogs
{
    public class FormmailerWindowViewModel : ViewModelBase
    {
        public ICommand CommandNew { get; private set; }
        public ICommand CommandDelete { get; private set; }
        public ICommand CommandExit { get; private set; }
        public ICommand CommandEdit { get; private set; }

        public IFormmailerWindowDialogService DialogService { get; set; }

        private ObservableCollection<string> _formmailers = new ObservableCollection<string>();

        /// <summary>
        /// -1 means no entry selected; edit and delete do nothing then.
        /// </summary>
        private int _selectedIndex = -1;

        public FormmailerWindowViewModel()
        {
            CommandNew = new RelayCommand(NewAction);
            CommandDelete = new RelayCommand(DeleteAction);
            CommandExit = new RelayCommand(ExitAction);
            CommandEdit = new RelayCommand(EditAction);
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                UpdateFormmailers();
            }
        }

        public ObservableCollection<string> Formmailers => _formmailers;

        public int SelectedIndex
        {
            get => _selectedIndex;
            set => Set(() => SelectedIndex, ref _selectedIndex, value);
        }

        /// <summary>
        /// Clears before refilling, so calling it again does not duplicate entries.
        /// </summary>
        private void UpdateFormmailers()
        {
            Formmailers.Clear();
            foreach (var mailer in FormmailerLogic.Get())
            {
                Formmailers.Add(mailer);
            }
        }

        private void EditAction()
        {
            // The upper bound also guards against a stale index after entries were removed.
            if (SelectedIndex != -1 && SelectedIndex < Formmailers.Count)
            {
                var target = Formmailers[SelectedIndex];
                // The entry changes only when the dialog returns true; its out value then replaces
                // the selected string.
                if (DialogService.InputDialog(target, out string result))
                {
                    Formmailers[SelectedIndex] = result;
                }
            }
        }

        private void ExitAction()
        {
            var result = DialogService.SaveQuery();
            if (result == MessageBoxResult.Cancel)
            {
                // Cancel returns before Close, so the window stays open with the unsaved list.
                return;
            }
            else if (result == MessageBoxResult.Yes)
            {
                // Copies into a plain List so FormmailerLogic.Set receives a snapshot rather than
                // the bound collection.
                var list = new System.Collections.Generic.List<string>();
                foreach (var item in Formmailers)
                {
                    list.Add(item);
                }
                FormmailerLogic.Set(list);
                // Sent after saving so listeners refresh from the stored list.
                Messenger.Default.Send(new Messages.FormmailerListMessage());
            }
            DialogService.Close();
        }

        private void DeleteAction()
        {
            // The confirmation appears even when nothing is selected; the index check comes after
            // it.
            if (DialogService.DeleteQuery())
            {
                if (SelectedIndex != -1 && SelectedIndex < Formmailers.Count)
                {
                    Formmailers.RemoveAt(SelectedIndex);
                }
            }
        }

        private void NewAction()
        {
            // The input dialog opens prefilled with the scheme prefix.
            if (DialogService.InputDialog("https://", out string result))
            {
                Formmailers.Add(result);
            }
        }

    }
}
