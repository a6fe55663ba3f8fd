/*
 * Edits a separator field by copying its width and its top and bottom margins between
 * SeparatorField and bound integer properties.
 */
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class SeparatorDialogViewModel : AFormFieldDialogViewModel
    {
        /// <summary>
        /// All three start at 0 until ModelToForm loads the model.
        /// </summary>
        private int _width;
        private int _marginTop;
        private int _marginBottom;

        public int Width
        {
            get => _width;
            set => Set(()=>Width,ref _width,value);
        }

        public int MarginTop
        {
            get => _marginTop;
            set => Set(() => MarginTop, ref _marginTop, value);
        }
        public int MarginBottom
        {
            get => _marginBottom;
            set => Set(() => MarginBottom, ref _marginBottom, value);
        }


        /// <summary>
        /// Neither this method nor ModelToForm calls the base implementation, so only these three
        /// integers are transferred.
        /// </summary>
        public override void FormToModel()
        {
            // Throws InvalidCastException if FormField is not a SeparatorField.
            var separatorField = (SeparatorField) FormField;
            separatorField.Width = Width;
            separatorField.MarginTop = MarginTop;
            separatorField.MarginBottom = MarginBottom;
        }


        public override void ModelToForm()
        {
            var separatorField = (SeparatorField)FormField;
            Width = separatorField.Width;
            MarginTop = separatorField.MarginTop;
            MarginBottom = separatorField.MarginBottom;
        }
    }
}
