/*
 * Code-behind for the signature dialog: it loads the XAML and hands StandardFieldsComponent's
 * label text box to FocusUtil.
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for SignatureDialog.xaml
    /// </summary>
    public partial class SignatureDialog
    {
        public SignatureDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
