/*
 * Dialog view model for a field that holds a list of checkboxes. ModelToForm copies clones of the
 * field's checkboxes into the observable Checkboxes collection, and the new, edit, delete and move
 * commands work only on that working copy. FormToModel replaces the field's list with clones of
 * that copy, so cancelling leaves the field unchanged. The selected entry enables the edit, delete
 * and move commands, and their state is refreshed whenever the selection changes. Sub-dialogs and
 * the delete confirmation go through CheckBoxListDialogService, which must be set before those
 * commands run.
 */
using DALogic.Mvvm;
using FormMakerLogic.Model;
using System;
using System.Collections.ObjectModel;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class CheckboxListDialogViewModel : AFormFieldDialogViewModel
    {
        private CheckboxData _selectCheckboxData;
        private bool _singleLine;

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        public RelayCommand DeleteCommand { get; private set; }

        /// <summary>
        /// Gets the edit command.
        /// </summary>
        public RelayCommand EditCommand { get; private set; }

        /// <summary>
        /// Gets the new command.
        /// </summary>
        public RelayCommand NewCommand { get; private set; }

        public RelayCommand MoveUpCommand { get; private set; }
        public RelayCommand MoveDownCommand { get; private set; }
        public ICheckboxListDialogService CheckBoxListDialogService { get; set; }



        public CheckboxListData CheckboxListFormField => (CheckboxListData)FormField;
        public ObservableCollection<CheckboxData> Checkboxes { get; set; } = new ObservableCollection<CheckboxData>();

        public CheckboxListDialogViewModel()
        {

            NewCommand = new RelayCommand(ActionNew);
            // Every command except New needs a selected entry, and IsCheckItemSelected is asked
            // again whenever SelectCheckboxData changes.
            EditCommand = new RelayCommand(ActionEdit, IsCheckItemSelected);
            DeleteCommand = new RelayCommand(ActionDelete, IsCheckItemSelected);

            MoveDownCommand = new RelayCommand(ActionMoveDown, IsCheckItemSelected);
            MoveUpCommand = new RelayCommand(ActionMoveUp, IsCheckItemSelected);

        }

        private void ActionMoveUp()
        {
            if (_selectCheckboxData == null)
            {
                return;
            }
            var index = Checkboxes.IndexOf(_selectCheckboxData);
            // The first entry stays in place: index 2 moves to 1, and index 0 does nothing.
            if (index > 0)
            {
                Checkboxes.Move(index, index - 1);
            }

        }

        private void ActionMoveDown()
        {
            if (_selectCheckboxData == null)
            {
                return;
            }
            var index = Checkboxes.IndexOf(_selectCheckboxData);
            // The last entry stays in place: with 3 entries, index 2 does nothing and index 0
            // moves to 1.
            if (index < Checkboxes.Count - 1)
            {
                Checkboxes.Move(index, index + 1);
            }

        }

        private void ActionEdit()
        {
            if (_selectCheckboxData == null)
            {
                return;
            }
            // The edit works on a clone, so a cancelled sub-dialog leaves the listed entry
            // untouched; on success the clone replaces the entry at the same position, keeping the
            // order.
            var cbc = (CheckboxData)_selectCheckboxData.Clone();
            if (CheckBoxListDialogService.EditCheckBoxDialog(ref cbc))
            {
                var index = Checkboxes.IndexOf(_selectCheckboxData);
                Checkboxes[index] = cbc;
            }
        }

        private bool IsCheckItemSelected()
        {
            return _selectCheckboxData != null;
        }

        private void ActionDelete()
        {
            if (_selectCheckboxData == null)
            {
                return;
            }
            // The entry is removed only after the user confirms. The selection is then cleared
            // through the property, so the dependent commands turn off.
            if (CheckBoxListDialogService.DeleteQuery())
            {
                Checkboxes.Remove(_selectCheckboxData);
                SelectCheckboxData = null;
            }
        }

        private void ActionNew()
        {
            var checkboxData = new CheckboxData();
            // The new entry is appended at the end only if the sub-dialog returns true.
            if (CheckBoxListDialogService.NewCheckBoxDialog(ref checkboxData))
            {
                Checkboxes.Add(checkboxData);
            }
        }


        public override void ModelToForm()
        {
            base.ModelToForm();
            SingleLine = CheckboxListFormField.SingleLine;
            // Checkboxes is not cleared first, so each call appends another copy of the model's
            // entries.
            foreach (var checkboxData in CheckboxListFormField.Checkboxes)
            {
                Checkboxes.Add((CheckboxData)checkboxData.Clone());
            }
        }

        public override void FormToModel()
        {
            base.FormToModel();
            CheckboxListFormField.SingleLine = SingleLine;
            // The field's list is cleared and refilled with clones, so later changes in the dialog
            // do not reach the saved entries.
            CheckboxListFormField.Checkboxes.Clear();
            foreach (var c in Checkboxes)
            {
                CheckboxListFormField.Checkboxes.Add((CheckboxData)c.Clone());
            }
        }

        public bool SingleLine
        {
            get => _singleLine;
            set => Set(() => SingleLine, ref _singleLine, value);
        }
        public CheckboxData SelectCheckboxData
        {
            get => _selectCheckboxData;
            set
            {
                Set(() => SelectCheckboxData, ref _selectCheckboxData, value);
                // This runs even when Set finds the value unchanged, so the four commands always
                // recheck whether they can run.
                RaiseCanExecuteChangedForCommands();
            }
        }

        /// <summary>
        /// Raises the can execute changed for commands.
        /// </summary>
        private void RaiseCanExecuteChangedForCommands()
        {
            EditCommand.RaiseCanExecuteChanged();
            DeleteCommand.RaiseCanExecuteChanged();
            MoveDownCommand.RaiseCanExecuteChanged();
            MoveUpCommand.RaiseCanExecuteChanged();
        }
    }

}
