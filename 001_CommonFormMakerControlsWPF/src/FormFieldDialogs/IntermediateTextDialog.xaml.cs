/*
 * Dialog for an intermediate text (IntermediateTextData): the text (HTML allowed) is held by the text box.
 */
using LandaBex.Logic;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    public partial class IntermediateTextDialog : IInterMediateTextDialogService
    {
        public IntermediateTextDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(TextBoxIntermediateText, 250);
        }

        public string IntermediateText
        {
            get { return TextBoxIntermediateText.Text; }
            set { TextBoxIntermediateText.Text = value; }
        }
    }
}
