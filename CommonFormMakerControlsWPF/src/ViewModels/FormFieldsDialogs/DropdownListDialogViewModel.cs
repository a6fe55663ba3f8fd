/*
 * Dialog view model for a dropdown field. It adds a default value, a size and the entry text to
 * the common values, and copies them to and from the DropDownData after the base copy.
 */
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class DropdownListDialogViewModel : AFormFieldDialogViewModel
    {

        private string vorgabewert = "";
        /// <summary>
        /// The size starts as the string "1" and stays a string; ModelToForm overwrites it with the
        /// field's value.
        /// </summary>
        private string groesse = "1";
        private string felder = "";

        /// <summary>
        /// The cast runs on each access, so FormField must be a DropDownData.
        /// </summary>
        public DropDownData DropDownField => (DropDownData) FormField;

        public override void ModelToForm()
        {
            base.ModelToForm();
            Vorgabewert = DropDownField.Vorgabewert;
            Felder = DropDownField.Felder;
            Groesse = DropDownField.Groesse;
        }

        public override void FormToModel()
        {
            base.FormToModel();
            DropDownField.Vorgabewert = Vorgabewert;
            DropDownField.Felder = Felder;
            DropDownField.Groesse = Groesse;
        }

        public string Vorgabewert { get => vorgabewert;
            set => Set(() => Vorgabewert, ref vorgabewert, value);
        }

        public string Groesse
        {
            get => groesse;
            set => Set(() => Groesse, ref groesse, value);
        }

        public string Felder
        {
            get => felder;
             set => Set(() => Felder, ref felder, value);
        }
    }
}
