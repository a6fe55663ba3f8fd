/*
 * Code-behind for the radio button dialog: it loads the XAML and hands StandardFieldsComponent's
 * label text box to FocusUtil.
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for RadioButtonDialog.xaml
    /// </summary>
    public partial class RadioButtonDialog
    {
        public RadioButtonDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
