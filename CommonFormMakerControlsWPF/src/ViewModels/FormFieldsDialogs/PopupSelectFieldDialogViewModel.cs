/*
 * Edits a popup-select field on top of the single-line text dialog. The base ModelToForm and
 * FormToModel handle the single-line values, and this class adds the selection settings, button
 * captions and an ordered list of PopupSelectItem entries. The New, Edit, Delete, MoveUp and
 * MoveDown commands edit that list. All except New are enabled only while SelectedItem is set, and
 * the SelectedItem setter re-raises CanExecuteChanged so the buttons follow the selection.
 * Creating, editing and confirming a delete go through PopupDialogService, which must be assigned
 * before those commands run.
 */
using DALogic.Mvvm;
using FormMakerLogic.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class PopupSelectFieldDialogViewModel : SingleLineTextFieldDialogViewModel
    {
        private bool _mustSelectItem;
        private string _selectionErrorMessage;
        private string _buttonOk;
        private string _buttonSelectAll;
        private string _buttonClear;
        private string _buttonSelect;
        private bool _readOnly;
        /// <summary>
        /// Defaults to 1 until ModelToForm loads the model's value.
        /// </summary>
        private int _itemSelectCount = 1;
        private PopupSelectItem _selectedItem;

        /// <summary>
        /// Supplies the item dialogs and the delete confirmation.
        /// </summary>
        public IPopupSelectFieldDialogService PopupDialogService { get; set; }

        public ICommand NewCommand { get; private set;}
        public ICommand EditCommand { get; private set; }
        public ICommand DeleteCommand { get; private set; }
        public ICommand MoveDownCommand { get; private set; }
        public ICommand MoveUpCommand { get; private set; }
        /// <summary>
        /// Working list bound to the view. ModelToForm fills it, the commands reorder and change
        /// it, and FormToModel copies it into the model.
        /// </summary>
        public ObservableCollection<PopupSelectItem> Items { get; } = new ObservableCollection<PopupSelectItem>();

        public PopupSelectField PopupFormField => (PopupSelectField) FormField;

        public PopupSelectFieldDialogViewModel()
        {
            NewCommand = new RelayCommand(ActionNew);
            EditCommand = new RelayCommand(ActionEdit,IsItemSelected);
            DeleteCommand = new RelayCommand(ActionDelete,IsItemSelected);
            MoveDownCommand = new RelayCommand(ActionMoveDown, IsItemSelected);
            MoveUpCommand = new RelayCommand(ActionMoveUp, IsItemSelected);
        }
        private void ActionMoveUp()
        {
            if (_selectedItem == null) return;
            int index = Items.IndexOf(_selectedItem);
            // Index 0 is already first and stays where it is; index 2 moves to 1, trading places
            // with the item above it.
            if (index > 0)
            {
                Items.Move(index, index - 1);
            }
        }
        private void ActionMoveDown()
        {
            if (_selectedItem == null) return;
            int index = Items.IndexOf(_selectedItem);
            // The last index, Count - 1, stays put. With three items, index 0 moves to 1 and index
            // 1 moves to 2.
            if (index < Items.Count - 1)
            {
                Items.Move(index, index + 1);
            }
        }

        private void ActionDelete()
        {
            if (_selectedItem == null) return;
            // The item is removed only if the service confirms. The cleared selection is written
            // to the field directly, not through the SelectedItem setter.
            if (PopupDialogService.DeleteQuery())
            {
                Items.Remove(_selectedItem);
                _selectedItem = null;
            }
        }

        private void ActionEdit()
        {
            if (_selectedItem == null) return;
            // Passed by ref, so the service may edit the selected object or replace the reference
            // in _selectedItem. Items itself is not touched here.
            PopupDialogService.EditItemDialog(ref _selectedItem);
        }

        private void ActionNew()
        {
            var selectItem = new PopupSelectItem();
            // The item is added only when the dialog returns true. Because it is passed by ref,
            // whatever instance the service leaves in selectItem is the one that gets added.
            if (PopupDialogService.NewItemDialog(ref selectItem))
            {
                Items.Add(selectItem);
            }
        }

        private bool IsItemSelected()
        {
            return _selectedItem != null;
        }

        public override void ModelToForm()
        {
            base.ModelToForm();
            MustSelectItem = PopupFormField.MustSelectItem;
            SelectionErrorMessage = PopupFormField.SelectionErrorMessage;
            ButtonOk = PopupFormField.ButtonOK;
            ButtonSelectAll = PopupFormField.ButtonSelectAll;
            ButtonClear = PopupFormField.ButtonClear;
            ButtonSelect = PopupFormField.ButtonSelect;
            ReadOnly = PopupFormField.ReadOnly;
            ItemSelectCount = PopupFormField.ItemSelectCount;
            // Appends clones of the model's items without clearing Items first, so each call adds
            // the full list again.
            foreach (var item in PopupFormField.Items)
            {
                Items.Add(item.Clone());
            }
        }
        public override void FormToModel()
        {
            base.FormToModel();
            PopupFormField.MustSelectItem = MustSelectItem;
            PopupFormField.SelectionErrorMessage = SelectionErrorMessage;
            PopupFormField.ButtonOK = ButtonOk;
            PopupFormField.ButtonSelectAll = ButtonSelectAll;
            PopupFormField.ButtonClear = ButtonClear;
            PopupFormField.ButtonSelect = ButtonSelect;
            PopupFormField.ReadOnly = ReadOnly;
            PopupFormField.ItemSelectCount = ItemSelectCount;
            // The model's list is cleared and rebuilt from clones of the working list, so its
            // order follows the MoveUp and MoveDown edits.
            PopupFormField.Items.Clear();
            foreach (var item in Items)
            {
                PopupFormField.Items.Add(item.Clone());
            }
        }

  

        public bool MustSelectItem
        {
            get => _mustSelectItem;
            set => Set(() => MustSelectItem, ref _mustSelectItem, value);
        }

        public string SelectionErrorMessage
        {
            get => _selectionErrorMessage;
            set => Set(() => SelectionErrorMessage, ref _selectionErrorMessage, value);
        }

        public string ButtonOk
        {
            get => _buttonOk;
            set => Set(() => ButtonOk, ref _buttonOk, value);
        }

        public string ButtonSelectAll
        {
            get => _buttonSelectAll;
            set => Set(() => ButtonSelectAll, ref _buttonSelectAll, value);
        }

        public string ButtonClear
        {
            get => _buttonClear;
            set => Set(() => ButtonClear, ref _buttonClear, value);
        }

        public bool ReadOnly
        {
            get => _readOnly;
            set => Set(() => ReadOnly, ref _readOnly, value);
        }

        public int ItemSelectCount
        {
            get => _itemSelectCount;
            set => Set(() => ItemSelectCount, ref _itemSelectCount, value);
        }

        public string ButtonSelect
        {
            get => _buttonSelect;
            set => Set(() => ButtonSelect, ref _buttonSelect, value);
        }

        public PopupSelectItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                // After the selection is stored, CanExecuteChanged is raised so Edit, Delete and
                // the move commands enable or disable at once.
                Set(() => SelectedItem, ref _selectedItem, value);
                RaiseCanExecuteChangedForCommands();
            }
        }

        /// <summary>
        /// These casts rely on each command having been built as a RelayCommand, as the constructor
        /// does.
        /// </summary>
        private void RaiseCanExecuteChangedForCommands()
        {
            ((RelayCommand)EditCommand).RaiseCanExecuteChanged();
            ((RelayCommand)DeleteCommand).RaiseCanExecuteChanged();
            ((RelayCommand)MoveDownCommand).RaiseCanExecuteChanged();
            ((RelayCommand)MoveUpCommand).RaiseCanExecuteChanged();
        }
    }
}
