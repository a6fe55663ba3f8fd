/*
 * Edits a signature field. ModelToForm copies the size, colours, border settings, pen size and the
 * clear-button flag and label from SignatureFieldData into bound properties after the base class
 * loads its shared fields. FormToModel writes the same ten values back after the base call. The
 * field initialisers are only starting values, replaced as soon as ModelToForm runs.
 */
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class SignatureFieldDialogViewModel : AFormFieldDialogViewModel
    {
        #region Private Fields

        /// <summary>
        /// Height and width are strings that carry their unit in the text, such as "175px" and
        /// "100%", and they are passed through unchecked.
        /// </summary>
        private string _height = "175px";
        private string _width = "100%";
        /// <summary>
        /// Colours are held as six hex digits without a leading '#', and nothing here checks the
        /// format.
        /// </summary>
        private string _penColor = "000000";
        private string _backgroundColor = "FFFFFF";
        private string _borderColor = "CCCCCC";
        /// <summary>
        /// Border and pen sizes are plain integers with no unit attached.
        /// </summary>
        private int _borderSize = 1;
        /// <summary>
        /// The border style is a free string, and this view model does not restrict it to any set
        /// of values.
        /// </summary>
        private string _borderType = "solid";
        private int _penSize = 5;
        /// <summary>
        /// The label is copied whether or not the clear button is enabled, so it survives the flag
        /// being switched off.
        /// </summary>
        private bool _clearButton;
        private string _clearButtonLabel = string.Empty;

        #endregion

        /// <summary>
        /// Casts on every access, so each read in ModelToForm and each write in FormToModel throws
        /// InvalidCastException if FormField is another type.
        /// </summary>
        public SignatureFieldData SignatureFormField => (SignatureFieldData) FormField;

        public override void ModelToForm()
        {
            base.ModelToForm();
            Width = SignatureFormField.Width;
            Height = SignatureFormField.Height;
            BackgroundColor = SignatureFormField.BackgroundColor;
            BorderType = SignatureFormField.BorderType;
            BorderColor = SignatureFormField.BorderColor;
            ClearButton = SignatureFormField.ClearButton;
            PenColor = SignatureFormField.PenColor;
            ClearButtonLabel = SignatureFormField.ClearButtonLabel;
            BorderSize = SignatureFormField.BorderSize;
            PenSize = SignatureFormField.PenSize;
        }

        public override void FormToModel()
        {
            base.FormToModel();
            SignatureFormField.Width = Width;
            SignatureFormField.Height = Height;
            SignatureFormField.BackgroundColor = BackgroundColor;
            SignatureFormField.BorderType = BorderType;
            SignatureFormField.BorderColor = BorderColor;
            SignatureFormField.ClearButton = ClearButton;
            SignatureFormField.PenColor = PenColor;
            SignatureFormField.ClearButtonLabel = ClearButtonLabel;
            SignatureFormField.BorderSize = BorderSize;
            SignatureFormField.PenSize = PenSize;
        }

        public string Height
        {
            get => _height;
            set => Set(() => Height, ref _height, value);
        }

        public string Width
        {
            get => _width;
            set => Set(() => Width, ref _width, value);
        }

        public string PenColor
        {
            get => _penColor;
            set => Set(() => PenColor, ref _penColor, value);
        }

        public string BackgroundColor
        {
            get => _backgroundColor;
            set => Set(() => BackgroundColor, ref _backgroundColor, value);
        }

        public string BorderColor
        {
            get => _borderColor;
            set => Set(() => BorderColor, ref _borderColor, value);
        }

        public int PenSize
        {
            get => _penSize;
            set => Set(() => PenSize, ref _penSize, value);
        }

        public bool ClearButton
        {
            get => _clearButton;
            set => Set(() => ClearButton, ref _clearButton, value);
        }

        public string ClearButtonLabel
        {
            get => _clearButtonLabel;
            set => Set(() => ClearButtonLabel, ref _clearButtonLabel, value);
        }

        public int BorderSize
        {
            get => _borderSize;
            set => Set(() => BorderSize, ref _borderSize, value);
        }
        public string BorderType
        {
            get => _borderType;
            set => Set(() => BorderType, ref _borderType, value);
        }
    }
}
