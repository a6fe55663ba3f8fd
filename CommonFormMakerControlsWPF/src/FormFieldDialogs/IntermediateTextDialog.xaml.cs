/*
 * Code-behind for the intermediate text dialog. It passes its own text box to FocusUtil and
 * exposes that box's text as the IIntermediateTextDialogService IntermediateText property, which
 * reads and writes the control directly.
 */
using LandaBex.Logic;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for IntermediateTextDialog.xaml
    /// </summary>
    public partial class IntermediateTextDialog : IIntermediateTextDialogService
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
