/*
 * Dialog view model for a single checkbox field. On top of the common values it edits a default
 * value and an optional link (a flag, an address and whether it opens in a new window), which the
 * two overrides copy to and from the CheckboxData after the base copy.
 */
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class CheckBoxDialogViewModel : AFormFieldDialogViewModel
    {

        /// <summary>
        /// The initial values are a bare scheme prefix and new-window turned on; ModelToForm
        /// replaces them with the field's values.
        /// </summary>
        private string _linkUrl = "https://";
        private bool _link;
        private bool _linkNewWindow = true;
        private string _vorgabewert = "";

        /// <summary>
        /// The cast runs on each access, so FormField must be a CheckboxData.
        /// </summary>
        public CheckboxData CheckBoxFormField => (CheckboxData) FormField;

        public override void FormToModel()
        {
            base.FormToModel();
            CheckBoxFormField.Vorgabewert = Vorgabewert;
            CheckBoxFormField.Link = Link;
            CheckBoxFormField.LinkNewWindow = LinkNewWindow;
            CheckBoxFormField.LinkUrl = LinkUrl;
        }

        public override void ModelToForm()
        {
            base.ModelToForm();
            Vorgabewert = CheckBoxFormField.Vorgabewert;
            Link = CheckBoxFormField.Link;
            LinkNewWindow = CheckBoxFormField.LinkNewWindow;
            LinkUrl = CheckBoxFormField.LinkUrl;

        }

        public string Vorgabewert
        {
            get => _vorgabewert;
            set => Set(() => Vorgabewert, ref _vorgabewert, value);
        }
        public bool Link
        {
            get => _link;
            set => Set(() => Link, ref _link, value);
        }

        public string LinkUrl
        {
            get => _linkUrl;
            set => Set(() => LinkUrl, ref _linkUrl, value);
        }
        public bool LinkNewWindow
        {
            get => _linkNewWindow;
            set => Set(() => LinkNewWindow, ref _linkNewWindow, value);
        }
    }
}
