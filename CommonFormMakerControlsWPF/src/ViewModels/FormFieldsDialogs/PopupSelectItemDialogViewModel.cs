/*
 * Backs the dialog that edits one popup-select item. SetData copies Text, AlwaysSelected and
 * Preselected from a PopupSelectItem into bound properties, the user edits them, and GetData
 * copies them into an item the caller supplies. DialogResult becomes true only after OK passes
 * validation, and Cancel closes with it left false.
 */
using DALogic.Mvvm;
using FormMakerLogic.Model;
using System.Windows.Input;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class PopupSelectItemDialogViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts empty so the Trim in ValidateForm has a string to work on until SetData runs.
        /// </summary>
        private string text = "";
        private bool preselected;
        private bool alwaySelected;

        public ICommand OkCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        public bool DialogResult { get; private set; }
        public IPopupSelectionItemDialogService DialogService { get; set; }

        public PopupSelectItemDialogViewModel()
        {
            OkCommand = new RelayCommand(() =>
            {
                // A failed check is reported through the service and the dialog stays open with
                // DialogResult unchanged.
                if (!ValidateForm())
                {
                    DialogService.ValidationError();
                    return;
                }
                DialogResult = true;
                DialogService.Close();
            });
            CancelCommand = new RelayCommand(() =>
            {
                DialogService.Close();
            });
        }
        /// <summary>
        /// Passes only when Text contains a non-whitespace character: "  " fails and " a " passes.
        /// </summary>
        private bool ValidateForm()
        {
             return Text.Trim() != string.Empty;
        }

        
        public string Text
        {
            get => text;
            set => Set(() => Text, ref text, value);
        }
        public bool Preselected
        {
            get => preselected;
            set=>Set(() => Preselected, ref preselected, value);
        }

        public bool AlwaysSelected
        {
            get => alwaySelected;
            set => Set(() => AlwaysSelected, ref alwaySelected, value);
        }

        public void SetData(PopupSelectItem data)
        {
            Text = data.Text;
            AlwaysSelected = data.AlwaysSelected;
            Preselected = data.Preselected;
        }

        public void GetData(PopupSelectItem data)
        {
            data.Text = Text;
            data.AlwaysSelected = AlwaysSelected;
            data.Preselected = Preselected;
        }
    }
}
