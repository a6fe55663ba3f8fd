/*
 * Dialog for a group of radio buttons (RadioButtonData): one entry per line.
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    public partial class RadioButtonDialog
    {
        public RadioButtonDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
