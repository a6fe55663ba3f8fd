/*
 * Lists the saved form field templates and deletes the selected one after confirmation. Entries
 * are loaded from FormFieldTemplateLogic.Load into display strings in load order, so a list index
 * also addresses the stored template. Delete is enabled only while something is selected, and the
 * list is reloaded after each deletion.
 */
using DALogic.Mvvm;
using FormMakerLogic;
using FormMakerLogic.Model;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace CommonFormMakerControlsWPF.ViewModels.Dialogs
{
    public class ManageTemplatesDialogViewModel : ViewModelBase
    {
        public IManageTemplateDialogService ManageTemplateDialogService { get; set; }
        public ICommand CommandDelete { get; private set; }

        public ObservableCollection<string> Templates { get; set; } = new ObservableCollection<string>();

        public ManageTemplatesDialogViewModel()
        {
            UpdateTemplateList();
            CommandDelete = new RelayCommand(DeleteAction, CanDelete);
        }

        /// <summary>
        /// -1 is the no-selection value; every other index enables deletion.
        /// </summary>
        private bool CanDelete() => !(SelectedIndex == -1);
        private void DeleteAction()
        {
            if (ManageTemplateDialogService.DeleteTemplate())
            {
                // Deleting by index relies on Templates matching the order from Load, which
                // UpdateTemplateList preserves.
                FormFieldTemplateLogic.DeleteField(_selectedIndex);
                UpdateTemplateList();
            }
        }

        private void UpdateTemplateList()
        {
            var list = FormFieldTemplateLogic.Load();
            Templates.Clear();
            foreach (var item in list)
            {
                // Text items are shown by their shortened Beschriftung; every other item by its
                // Name.
                if (item is IntermediateTextData)
                {
                    var intermediateTextData = (IntermediateTextData)item;
                    Templates.Add(FormFieldTemplateLogic.ShortenText(intermediateTextData.Beschriftung));
                }
                else
                {
                    Templates.Add(item.Name);
                }
            }
        }

        private int _selectedIndex = -1;

        public int SelectedIndex
        {
            get => _selectedIndex;
            set
            {
                // CommandDelete must be re-queried so the button follows the selection.
                Set(() => SelectedIndex, ref _selectedIndex, value);
                ((RelayCommand)CommandDelete).RaiseCanExecuteChanged();
            }
        }
    }
}
