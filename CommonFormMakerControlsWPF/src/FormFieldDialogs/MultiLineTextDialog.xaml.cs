/*
 * Code-behind for the multi-line text dialog: it loads the XAML and hands
 * StandardFieldsComponent's label text box to FocusUtil.
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for MultiLineTextDialog.xaml
    /// </summary>
    public partial class MultiLineTextDialog
    {
        public MultiLineTextDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
