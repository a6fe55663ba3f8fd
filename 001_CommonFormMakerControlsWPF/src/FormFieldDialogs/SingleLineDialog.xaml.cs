/*
 * Dialog for a single-line text field (SingleLineData).
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    public partial class SingleLineDialog
    {
        public SingleLineDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
