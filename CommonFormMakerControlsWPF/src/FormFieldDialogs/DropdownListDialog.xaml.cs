/*
 * Code-behind for the dropdown list dialog: it loads the XAML and hands StandardFieldsComponent's
 * label text box to FocusUtil.
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for DropdownListDialog.xaml
    /// </summary>
    public partial class DropdownListDialog
    {
        public DropdownListDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
