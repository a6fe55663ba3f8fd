/*
 * Edits a radio-button field. ModelToForm copies the default value, the Felder text and the
 * single-line flag from RadioButtonData into bound properties after the base class loads its
 * shared fields, and FormToModel writes them back after the base call.
 */
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class RadioButtonDialogViewModel : AFormFieldDialogViewModel
    {
        private string _vorgabeWert;
        private string _felder;
        /// <summary>
        /// These backing fields start null or false until ModelToForm runs.
        /// </summary>
        private bool _singleline;
        /// <summary>
        /// Casts on every access, so a FormField of another type throws InvalidCastException.
        /// </summary>
        public RadioButtonData RadioButtonField => (RadioButtonData) FormField;

        public override void ModelToForm()
        {
            base.ModelToForm();
            Vorgabewert = RadioButtonField.Vorgabewert;
            Felder = RadioButtonField.Felder;
            Singleline = RadioButtonField.Singleline;
        }

        public override void FormToModel()
        {
            base.FormToModel();
            RadioButtonField.Vorgabewert = Vorgabewert;
            RadioButtonField.Felder = Felder;
            RadioButtonField.Singleline = Singleline;
        }

        public string Vorgabewert
        {
            get => _vorgabeWert;
            set => Set(() => Vorgabewert, ref _vorgabeWert, value);
        }

        public string Felder
        {
            get => _felder;
            set => Set(() => Felder, ref _felder, value);
        }

        public bool Singleline
        {
            get => _singleline;
            set => Set(() => Singleline, ref _singleline, value);
        }
    }
}
