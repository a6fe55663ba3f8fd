/*
 * Edits a multi-line text field. ModelToForm copies the default value, width, height,
 * clear-default flag, maximum length and the character-display flag and text from MultiLineData
 * into bound properties, and FormToModel writes them back. Both run the base class first. FormType
 * is read from ProjectLogic once, at construction.
 */
using FormMakerLogic;
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class MultiLineTextFieldDialogViewModel : AFormFieldDialogViewModel
    {
        private string _vorgabewert = "";
        private string _maxLaenge = "";
        private bool _vorgabeloeschen;
        /// <summary>
        /// The height and width defaults are the strings "5" and "40", and they last only until
        /// ModelToForm overwrites them with the model's values.
        /// </summary>
        private string _hoehe = "5";
        private string _breite = "40";
        private bool _zeichenAnzeige;
        private string _zeichenAnzeigeText = "";
        public MultiLineData MultiLineFormField => (MultiLineData)FormField;

        /// <summary>
        /// Fixed at construction from the global ComboFormType.
        /// </summary>
        public int FormType { get; }

        public MultiLineTextFieldDialogViewModel()
        {
            FormType = ProjectLogic.Instance.Model.ComboFormType;
        }

        public override void FormToModel()
        {
            // The base runs first. Each following line casts FormField to MultiLineData, so a
            // field of any other type throws InvalidCastException.
            base.FormToModel();
            ((MultiLineData) FormField).Vorgabewert = Vorgabewert;
            ((MultiLineData)FormField).Breite = Breite;
            ((MultiLineData)FormField).Hoehe = Hoehe;
            ((MultiLineData) FormField).Vorgabeloeschen = Vorgabeloeschen;
            ((MultiLineData)FormField).MaxLaenge = MaxLaenge;
            ((MultiLineData)FormField).ZeichenAnzeige = ZeichenAnzeige;
            ((MultiLineData)FormField).ZeichenAnzeigeText = ZeichenAnzeigeText;
        }

        public override void ModelToForm()
        {
            // MultiLineFormField applies the same cast on every access.
            base.ModelToForm();
            Vorgabewert = MultiLineFormField.Vorgabewert;
            Breite = MultiLineFormField.Breite;
            Hoehe = MultiLineFormField.Hoehe;
            Vorgabeloeschen = MultiLineFormField.Vorgabeloeschen;
            MaxLaenge = MultiLineFormField.MaxLaenge;
            ZeichenAnzeige = MultiLineFormField.ZeichenAnzeige;
            ZeichenAnzeigeText = MultiLineFormField.ZeichenAnzeigeText;
        }

        public string Vorgabewert
        {
            get => _vorgabewert;
            set => Set(() => Vorgabewert, ref _vorgabewert, value);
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

        public string Hoehe
        {
            get => _hoehe;
            set => Set(() => Hoehe, ref _hoehe, value);
        }

        public string Breite
        {
            get => _breite;
            set => Set(() => Breite, ref _breite, value);
        }

        public bool ZeichenAnzeige
        {
            get => _zeichenAnzeige;
            set => Set(() => ZeichenAnzeige, ref _zeichenAnzeige, value);
        }

        public string ZeichenAnzeigeText
        {
            get => _zeichenAnzeigeText;
            set => Set(() => ZeichenAnzeigeText, ref _zeichenAnzeigeText, value);
        }
    }
}
