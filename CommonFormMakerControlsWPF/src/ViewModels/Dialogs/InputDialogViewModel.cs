/*
 * Backs a one-field text input dialog with optional validation. Each Text change runs the
 * Validator, if one is set, updates ErrorMessage and re-evaluates whether OK is enabled. OK and
 * Cancel record the result through DialogService and then close it.
 */
using DALogic.Mvvm;
using FormMakerLogic.Validation;
using System.Windows.Input;

namespace CommonFormMakerControlsWPF.ViewModels.Dialogs
{
    public class InputDialogViewModel : ViewModelBase
    {
        public IInputDialogDialogService DialogService { get; set; }
        public ICommand CommandOk { get; private set; }
        public ICommand CommandCancel { get; private set; }

        public InputDialogViewModel()
        {
            // IsOkEnabled is the can-execute check; the Text setter refreshes it after each edit.
            CommandOk = new RelayCommand(OkAction, IsOkEnabled);
            CommandCancel = new RelayCommand(CancelAction);
        }

        private void CancelAction()
        {
            DialogResult = false;
            DialogService?.Close();
        }

        private void OkAction()
        {
            DialogResult = true;
            DialogService?.Close();
        }

        private bool IsOkEnabled()
        {
            // Without a validator any text, including null, enables OK.
            if (Validator == null)
            {
                return true;
            }
            return Validator.Validate(Text).OK;
        }

        private string _windowTitle;

        public string WindowTitle
        {
            get => _windowTitle;
            set => Set(() => WindowTitle, ref _windowTitle, value);
        }

        private string _text;
        public string Text
        {
            get => _text;
            set
            {
                Set(() => Text, ref _text, value);
                var result = Validator?.Validate(_text);
                // With no validator ErrorMessage is left as it was; with one, a passing result
                // clears it to an empty string.
                if (result != null)
                {
                    ErrorMessage = result.OK ? "" : result.Msg;
                }
                ((RelayCommand)CommandOk).RaiseCanExecuteChanged();
            }
        }

        private string _errorMessage;

        public string ErrorMessage
        {
            get => _errorMessage;
            set => Set(() => ErrorMessage, ref _errorMessage, value);
        }

        private string _label;

        public string Label
        {
            get => _label;
            set => Set(() => Label, ref _label, value);
        }

        private bool _dialogResult = false;

        public bool DialogResult
        {
            get => _dialogResult;
            set
            {
                _dialogResult = value;
                // DialogService is used without a null check here, unlike the Close calls, so it
                // must be assigned before OK or Cancel runs.
                DialogService.DialogResult = value;
            }
        }

        /// <summary>
        /// Read when Text changes or the command is queried; assigning it after Text leaves
        /// ErrorMessage stale until Text changes again.
        /// </summary>
        public IValidator Validator { get; set; }
    }
}
