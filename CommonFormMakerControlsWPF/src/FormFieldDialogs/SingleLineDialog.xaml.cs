/*
 * Code-behind for the single-line text dialog: it loads the XAML and hands
 * StandardFieldsComponent's label text box to FocusUtil.
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for SingleLineDialog.xaml
    /// </summary>
    public partial class SingleLineDialog
    {
        public SingleLineDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
