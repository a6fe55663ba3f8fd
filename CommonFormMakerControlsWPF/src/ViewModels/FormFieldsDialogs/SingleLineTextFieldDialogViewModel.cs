/*
 * Edits a single-line text field and is also the base of the popup-select dialog. ModelToForm
 * copies the required type, default value, size, clear-default flag and minimum and maximum
 * lengths from SingleLineData after the base class loads its shared fields. FormToModel writes
 * them back after the base call.
 */
using FormMakerLogic;
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class SingleLineTextFieldDialogViewModel : AFormFieldDialogViewModel
    {
        #region Felder

        private string _vorgabewert;
        private string _groesse;
        private string _maxLaenge;
        private bool _vorgabeloeschen;
        /// <summary>
        /// Pflichttyp is an int passed through unchanged, and nothing here checks its range.
        /// </summary>
        private int _pflichttyp;
        /// <summary>
        /// The minimum and maximum lengths are strings that are neither parsed nor compared here,
        /// so a minimum above the maximum is stored as is.
        /// </summary>
        private string _mindestLaenge;


        public SingleLineData SingleLineFormField => (SingleLineData)FormField;


        #endregion


        #region Properties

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

        public int Pflichttyp
        {
            get => _pflichttyp;
            set => Set(() => Pflichttyp, ref _pflichttyp, value);
        }

        public string MindestLaenge
        {
            get => _mindestLaenge;
            set => Set(() => MindestLaenge, ref _mindestLaenge, value);
        }

        #endregion

        public override void FormToModel()
        {
            // PopupSelectFieldDialogViewModel derives from this class, so these casts also run for
            // popup fields, and the popup model must therefore be castable to SingleLineData.
            base.FormToModel();
            ((SingleLineData) FormField).Pflichttyp = Pflichttyp;
            ((SingleLineData) FormField).Vorgabewert = Vorgabewert;
            ((SingleLineData) FormField).Groesse = Groesse;
            ((SingleLineData) FormField).Vorgabeloeschen = Vorgabeloeschen;
            ((SingleLineData) FormField).MindestLaenge = MindestLaenge;
            ((SingleLineData) FormField).MaxLaenge = MaxLaenge;
        }

        public override void ModelToForm()
        {
            base.ModelToForm();
            Pflichttyp = SingleLineFormField.Pflichttyp;
            Vorgabewert = SingleLineFormField.Vorgabewert;
            Groesse = SingleLineFormField.Groesse;
            Vorgabeloeschen = SingleLineFormField.Vorgabeloeschen;
            MindestLaenge = SingleLineFormField.MindestLaenge;
            MaxLaenge = SingleLineFormField.MaxLaenge;
        }
    }
}
