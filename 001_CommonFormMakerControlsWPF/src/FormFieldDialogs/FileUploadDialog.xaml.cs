/*
 * Dialog for a file upload field (FileUploadData): allowed file extensions, one per row.
 */
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    public partial class FileUploadDialog
    {
        public FileUploadDialog()
        {
            InitializeComponent();
            FocusUtil.FocusElement(StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
