/*
 * Dialog for a multi-line text field (MultiLineData); the width is offered for the classic form only.
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    public partial class MultiLineTextDialog
    {
        public MultiLineTextDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
