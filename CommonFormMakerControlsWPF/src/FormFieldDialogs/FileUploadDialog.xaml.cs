/*
 * Code-behind for the file upload dialog: it loads the XAML and hands StandardFieldsComponent's
 * label text box to FocusUtil.
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for FileUploadDialog.xaml
    /// </summary>
    public partial class FileUploadDialog
    {
        public FileUploadDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
