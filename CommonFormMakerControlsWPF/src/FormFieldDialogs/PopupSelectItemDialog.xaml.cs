/*
 * Code-behind for the dialog that edits a single popup item. It takes its view model from the
 * window resources under the "ViewModel" key, registers as that view model's dialog service, and
 * reports a missing text with an exclamation message box.
 */
using System.Windows;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using LandaBex.Logic;
using DACommWPF=CommonFormMakerControlsWPF.Properties.Resources;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for PopupSelectItemDialog.xaml
    /// </summary>
    public partial class PopupSelectItemDialog : IPopupSelectionItemDialogService
    {
        public PopupSelectItemDialog()
        {
            InitializeComponent();
            ViewModel.DialogService = this;
            FocusUtil.FocusElement(TextBoxText, 250);
        }

        public PopupSelectItemDialogViewModel ViewModel
        {
            // A resource of another type under this key makes this cast throw.
            get { return (PopupSelectItemDialogViewModel)Resources["ViewModel"]; }
        }

        public void ValidationError()
        {
            MessageBox.Show(DACommWPF.PopupSelectItemDialog_ValidationError_Please_enter_a_text, DALogic.CommonRes.Error,
                MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }
    }
}
