/*
 * Base view model for the dialogs that edit one form field. The caller sets FormField, EditMode
 * and FormFieldDialogService, then calls ModelToForm to copy the field's common values into
 * bindable properties. Subclasses override ModelToForm and FormToModel, calling the base first, to
 * add their own values. CommandOk validates the name, and only when that passes does it copy
 * everything back with FormToModel and close the dialog. CommandCancel closes without copying, so
 * FormField is left untouched, and Name is also checked live through IDataErrorInfo.
 */
using DALogic.Mvvm;
using FormMakerLogic;
using FormMakerLogic.Model;
using System;
using System.ComponentModel;
using System.Windows.Input;
using FormMakerLogic.Validation;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public abstract class AFormFieldDialogViewModel : ViewModelBase, IDataErrorInfo
    {
        private string _name;
        private string _beschriftung;
        private string _beschriftungNach;
        private bool _pflicht;
        private bool _cookie;
        private string _meldung;
        private string _guid;
        private string _pattern;
        private bool _checkboxField;

        /// <summary>
        /// The field being edited. It must be set before ModelToForm, FormToModel or CommandOk
        /// runs, and subclasses cast it to their own data type.
        /// </summary>
        public AFormFieldData FormField { get; set; }
        public bool EditMode { get; set; }
        public IFormFieldDialogService FormFieldDialogService { get; set; }
        public ICommand CommandOk { get; }
        public ICommand CommandCancel { get; }




        /// <summary>
        /// Set to true only by CommandOk after validation passes; cancelling leaves it at its
        /// previous value.
        /// </summary>
        public bool DialogResult { get; set; }

        public string Name
        {
            get => _name;
            // Null becomes empty and surrounding whitespace is trimmed, so "  email " is stored as
            // "email" and a name made only of spaces becomes "", which the blank check in
            // ValidateFieldName catches.
            set => Set(() => Name, ref _name, (value ?? "").Trim());
        }
        public string Beschriftung
        {
            get => _beschriftung;
            set => Set(() => Beschriftung, ref _beschriftung, value);
        }
        public string BeschriftungNach
        {
            get => _beschriftungNach;
            set => Set(() => BeschriftungNach, ref _beschriftungNach, value);
        }
        public bool Pflicht
        {
            get => _pflicht;
            set => Set(() => Pflicht, ref _pflicht, value);
        }
        public bool Cookie
        {
            get => _cookie;
            set => Set(() => Cookie, ref _cookie, value);
        }
        public string Meldung
        {
            get => _meldung;
            set => Set(() => Meldung, ref _meldung, value);
        }

        public string Guid
        {
            get => _guid;
            set => Set(() => Guid, ref _guid, value);
        }

        public string Pattern
        {
            get => _pattern;
            set => Set(() => Pattern, ref _pattern, value);
        }

        public bool CheckboxField
        {
            get => _checkboxField;
            set => Set(() => CheckboxField, ref _checkboxField, value);
        }


        protected AFormFieldDialogViewModel()
        {
            CommandOk = new RelayCommand(() =>
            {
                string errMsg = ValidateField();
                if (string.IsNullOrEmpty(errMsg))
                {
                    // DialogResult is set and FormToModel runs before Close, so the caller sees
                    // both the result and the updated FormField once the dialog returns.
                    DialogResult = true;
                    FormToModel();
                    FormFieldDialogService.Close();
                }
                else
                {
                    // On failure the dialog stays open and nothing is written to FormField.
                    FormFieldDialogService.ShowErrorMessage(errMsg);
                }
            });

            CommandCancel = new RelayCommand(() => { FormFieldDialogService.Close(); });

        }

        public void PerformAutoName()
        {
            // Only an empty or whitespace name is filled, so a name the user typed is never
            // overwritten; assigning through the Name setter also trims the cleaned label.
            if (string.IsNullOrWhiteSpace(_name))
            {
                Name = ModelHelper.CleanNameField(_beschriftung);
            }
        }

        /// <summary>
        /// copy values from form to model.
        /// </summary>
        public virtual void FormToModel()
        {
            FormField.Name = Name;
            FormField.BeschriftungNach = BeschriftungNach;
            FormField.Beschriftung = Beschriftung;
            FormField.CheckboxField = CheckboxField;
            FormField.Cookie = Cookie;
            FormField.Meldung = Meldung;
            FormField.Pattern = Pattern;
            FormField.Pflicht = Pflicht;
            FormField.Guid = Guid;
        }

        /// <summary>
        /// Copy values from model to form.
        /// </summary>
        public virtual void ModelToForm()
        {
            Name = FormField.Name;
            BeschriftungNach = FormField.BeschriftungNach;
            Beschriftung = FormField.Beschriftung;
            CheckboxField = FormField.CheckboxField;
            Cookie = FormField.Cookie;
            Meldung = FormField.Meldung;
            Pattern = FormField.Pattern;
            Pflicht = FormField.Pflicht;
            Guid = FormField.Guid;

        }

        /// <summary>
        /// IDataErrorInfo indexer queried by bindings: only Name is checked, and every other
        /// property reports no error as an empty string.
        /// </summary>
        public string this[string propertyName]
        {
            get => propertyName == nameof(Name) ? ValidateFieldName() : string.Empty;
        }

        private string ValidateFieldName()
        {
            string errMsg = "";
            if (Name == "")
            {
                errMsg = CommonFormMakerControlsWPF.Properties.Resources
                    .AFormFieldDialogViewModel_ValidateUserName_Name_cannot_be_blank;
            }
            return errMsg;
        }

        /// <summary>
        /// Validates the form values.
        /// </summary>
        /// <returns></returns>
        protected string ValidateField()
        {
            // A blank name is reported before the duplicate check runs. Next,
            // FormFieldExists.FieldExists is given the name, EditMode and the field itself, and an
            // empty return means the field is valid.
            string errMsg = ValidateFieldName();
            if (!string.IsNullOrEmpty(errMsg))
            {
                return errMsg;
            }
            if (FormFieldExists.FieldExists(Name, EditMode, FormField))
            {
                errMsg = CommonFormMakerControlsWPF.Properties.Resources.StandardBaseDialog_FieldNameExists;
            }
            return errMsg;
        }

        /// <summary>
        /// This property has no setter and is never assigned, so the object-level error is always
        /// null.
        /// </summary>
        public string Error { get; }
    }
}
