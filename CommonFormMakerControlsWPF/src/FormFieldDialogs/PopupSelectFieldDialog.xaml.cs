/*
 * Code-behind for the popup select field dialog, which registers itself with its view model as
 * IPopupSelectFieldDialogService. It opens a PopupSelectItemDialog owned by this window for new
 * and edited items, and confirms deletions with a Yes/No box that reuses the checkbox list texts.
 */
using LandaBex.Logic;
using System.Windows;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using FormMakerLogic.Model;
using DACommWPF=CommonFormMakerControlsWPF.Properties.Resources;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for PopupSelectFieldDialog.xaml
    /// </summary>
    public partial class PopupSelectFieldDialog : IPopupSelectFieldDialogService
    {
        public PopupSelectFieldDialog()
        {
            InitializeComponent();
            ((PopupSelectFieldDialogViewModel)ViewModel).PopupDialogService = this;
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }

        #region IPopupSelectFieldDialogService
        /// <summary>
        /// New and edit share ShowItemDialog; only the edit path refreshes the list box afterwards.
        /// </summary>
        public bool NewItemDialog(ref PopupSelectItem data)
        {
            return ShowItemDialog(data);
        }

        public bool EditItemDialog(ref PopupSelectItem data)
        {
            bool ok = ShowItemDialog(data);
            // the entry was changed in place
            ListBoxItems.Items.Refresh();
            return ok;
        }

        public bool DeleteQuery()
        {
            return MessageBox.Show(DACommWPF.CheckboxListDialog_DeleteQuery_Delete_field, DACommWPF.CheckboxListDialog_DeleteQuery_Delete,
                MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes;
        }
        #endregion IPopupSelectFieldDialogService

        /// <summary>
        /// The item goes into the view model through SetData before the dialog is shown. GetData is
        /// called with it only when the dialog is confirmed, so a cancelled dialog skips that step.
        /// </summary>
        private bool ShowItemDialog(PopupSelectItem data)
        {
            var dlg = new PopupSelectItemDialog { Owner = this };
            dlg.ViewModel.SetData(data);
            dlg.ShowDialog();
            if (dlg.ViewModel.DialogResult)
            {
                dlg.ViewModel.GetData(data);
            }
            return dlg.ViewModel.DialogResult;
        }
    }
}
