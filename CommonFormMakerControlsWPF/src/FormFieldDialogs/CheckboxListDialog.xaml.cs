/*
 * Code-behind for the checkbox list dialog, which also serves its view model as
 * ICheckboxListDialogService. New and edit requests open a CheckBoxDialog owned by this window,
 * and deletions are confirmed with a Yes/No message box.
 */
using LandaBex.Logic;
using System.Windows;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using FormMakerLogic.Model;
using DACommWPF=CommonFormMakerControlsWPF.Properties.Resources;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for CheckboxListDialog.xaml
    /// </summary>
    public partial class CheckboxListDialog : ICheckboxListDialogService
    {
        public CheckboxListDialog()
        {
            InitializeComponent();
            ((CheckboxListDialogViewModel)ViewModel).CheckBoxListDialogService = this;
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }

        #region ICheckboxListDialogService
        public bool NewCheckBoxDialog(ref CheckboxData data)
        {
            return ShowCheckBoxDialog(data, false);
        }

        public bool EditCheckBoxDialog(ref CheckboxData data)
        {
            return ShowCheckBoxDialog(data, true);
        }

        public bool DeleteQuery()
        {
            // Returns true only when the user picks Yes.
            return MessageBox.Show(DACommWPF.CheckboxListDialog_DeleteQuery_Delete_field, DACommWPF.CheckboxListDialog_DeleteQuery_Delete,
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }
        #endregion ICheckboxListDialogService

        /// <summary>
        /// The child view model gets the field and the mode before InitViewModel runs. The result
        /// is that view model's DialogResult, read after the modal dialog closes.
        /// </summary>
        private bool ShowCheckBoxDialog(CheckboxData data, bool editMode)
        {
            var dlg = new CheckBoxDialog { Owner = this };
            dlg.ViewModel.FormField = data;
            dlg.ViewModel.EditMode = editMode;
            dlg.InitViewModel();
            dlg.ShowDialog();
            return dlg.ViewModel.DialogResult;
        }
    }
}
