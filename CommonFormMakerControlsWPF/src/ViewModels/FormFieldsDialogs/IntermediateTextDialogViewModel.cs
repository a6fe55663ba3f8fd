/*
 * Edits an intermediate text field whose caption is stored in the dialog service, not in this view
 * model. ModelToForm pulls Beschriftung and Transmit from IntermediateTextData, and FormToModel
 * writes both back.
 */
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class IntermediateTextDialogViewModel : AFormFieldDialogViewModel
    {
        private bool _transmit;
        public string IntermediateText
        {
            // The getter yields null if the service is not an IIntermediateTextDialogService,
            // while the setter's hard cast throws InvalidCastException in that case.
            get => (FormFieldDialogService as IIntermediateTextDialogService)?.IntermediateText;
            set => ((IIntermediateTextDialogService)FormFieldDialogService).IntermediateText = value;
        }


        public override void FormToModel()
        {
            var intermediateTextData = (IntermediateTextData) FormField;
            intermediateTextData.Beschriftung = IntermediateText;
            intermediateTextData.Transmit = Transmit;
        }

        public sealed override void ModelToForm()
        {
            var intermediateTextData = (IntermediateTextData) FormField;
            IntermediateText = intermediateTextData.Beschriftung;
            Transmit = intermediateTextData.Transmit;
        }

        public bool Transmit
        {
            get => _transmit;
            set =>Set(() => Transmit, ref _transmit, value);
        }
    }
}
