/*
 * Edits a password field. ModelToForm fills the default value, size, clear-default flag and
 * maximum length from PasswordData after the base class loads its shared fields, and FormToModel
 * writes the same four values back after the base call.
 */
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class PasswordFieldDialogViewModel : AFormFieldDialogViewModel
    {

        /// <summary>
        /// These fields have no initialisers, so the values stay null or false until ModelToForm
        /// runs.
        /// </summary>
        private string _vorgabewert;
        private string _groesse;
        private string _maxLaenge;
        private bool _vorgabeloeschen;
        public PasswordData PasswordFormField => (PasswordData) FormField;
        public string Vorgabewert
        {
            get => _vorgabewert;
            set => Set(() => Vorgabewert, ref _vorgabewert, value);
        }

        public string Groesse
        {
            get => _groesse;
            set => Set(() => Groesse, ref _groesse, value);
        }

        public string MaxLaenge
        {
            get => _maxLaenge;
            set => Set(() => MaxLaenge, ref _maxLaenge, value);
        }

        public bool Vorgabeloeschen
        {
            get => _vorgabeloeschen;
            set => Set(() => Vorgabeloeschen, ref _vorgabeloeschen, value);
        }

        public override void FormToModel()
        {
            // Each assignment casts FormField again, and a FormField that is not PasswordData
            // throws InvalidCastException.
            base.FormToModel();
            ((PasswordData) FormField).Vorgabewert = Vorgabewert;
            ((PasswordData) FormField).Groesse = Groesse;
            ((PasswordData) FormField).Vorgabeloeschen = Vorgabeloeschen;
            ((PasswordData) FormField).MaxLaenge = MaxLaenge;
        }

        public override void ModelToForm()
        {
            base.ModelToForm();
            // Reads go through PasswordFormField, which applies the same cast.
            Vorgabewert = PasswordFormField.Vorgabewert;
            Groesse = PasswordFormField.Groesse;
            Vorgabeloeschen = PasswordFormField.Vorgabeloeschen;
            MaxLaenge = PasswordFormField.MaxLaenge;
        }
    }
}
