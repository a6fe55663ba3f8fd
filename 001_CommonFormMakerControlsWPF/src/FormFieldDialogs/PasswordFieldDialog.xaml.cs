/*
 * Dialog for a password field (PasswordData).
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    public partial class PasswordFieldDialog
    {
        public PasswordFieldDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
