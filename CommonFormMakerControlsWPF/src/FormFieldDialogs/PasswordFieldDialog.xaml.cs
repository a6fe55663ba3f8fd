/*
 * Code-behind for the password field dialog: it loads the XAML and hands StandardFieldsComponent's
 * label text box to FocusUtil.
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for PasswordFieldDialog.xaml
    /// </summary>
    public partial class PasswordFieldDialog
    {
        public PasswordFieldDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
