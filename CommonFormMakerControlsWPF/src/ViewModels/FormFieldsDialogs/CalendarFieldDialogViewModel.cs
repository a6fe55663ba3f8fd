/*
 * Dialog view model for a calendar field. Besides the common values, it edits values stored on the
 * CalendarData itself: size, default value, clearing of the default, year range and relative-date
 * settings. It also edits a set of calendar design values that live on the shared project model
 * from ProjectLogic.Instance: font, colors, border, date format, language and disabled-day colors.
 * ModelToForm and FormToModel move both groups, so opening the dialog shows the project's current
 * design, and confirming it for one calendar field rewrites the design for the whole project.
 */
using FormMakerLogic;
using FormMakerLogic.Model;
using System;
using System.Collections.ObjectModel;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class CalendarFieldDialogViewModel : AFormFieldDialogViewModel
    {
        /// <summary>
        /// ModelToForm overwrites every default here except the one for MaxLaenge, so these
        /// defaults show only before the dialog is filled.
        /// </summary>
        private string _vorgabewert = "";
        private string _groesse = "";
        private string _maxLaenge = "";
        private bool _vorgabeloeschen;
        /// <summary>
        /// Both years come from DateTime.Now in local time when the view model is created; a
        /// current year Y gives the range Y to Y+4.
        /// </summary>
        private int _startYear = DateTime.Now.Year;
        private int _endYear = DateTime.Now.Year + 4;
        private string _calendarDesignFont = "";
        private string _calendarDesignFontSize = "";
        private string _calendarDesignTextColor = "";
        private string _calendarDesignBgColorDay = "";
        private string _calendarDesignBgColorHeader = "";
        private string _calendarDesignTextColorHeader = "";
        private string _calendarDesignBgColorCal = "";
        private string _calendarDesignBorderSize = "";
        private string _calendarDesignBorderType = "";
        private string _calendarDesignBorderColor = "";
        private string _calendarDesignLanguage = "";
        private bool _relativeDateToday;
        private int _relativeDateDays;
        /// <summary>
        /// This is an int, unlike the other design values, and it is copied to and from the model's
        /// CalendarDesign_cboDateFormat unchanged.
        /// </summary>
        private int _calendarDesignDateFormat;
        private string _calenderDesignDisabledDayBackgroundColor = "";
        private string _calenderDesignDisabledDayColor = "";


        /// <summary>
        /// Language codes offered for the calendar language; they are filled once in the
        /// constructor and not read from the project.
        /// </summary>
        public ObservableCollection<string> CalendarLanguages { get; set; } = new ObservableCollection<string>();


        public CalendarFieldDialogViewModel()
        {
            // The list and its order are fixed. CalendarDesignLanguage need not hold one of these
            // codes, because ModelToForm copies the project value or AppSettings.Lang as it is.
            CalendarLanguages.Add("en");
            CalendarLanguages.Add("de");
            CalendarLanguages.Add("fr");
            CalendarLanguages.Add("it");
        }

        /// <summary>
        /// FormField is cast on every access: this throws InvalidCastException when FormField is
        /// another field type, and member access fails when FormField is null.
        /// </summary>
        public CalendarData CalFormField => (CalendarData)FormField;

        public override void ModelToForm()
        {
            // The common values are copied first, then the field's own values, then the design
            // values from the project.
            base.ModelToForm();
            Groesse = CalFormField.Groesse;
            Vorgabewert = CalFormField.Vorgabewert;
            Vorgabeloeschen = CalFormField.Vorgabeloeschen;
            StartYear = CalFormField.StartYear;
            EndYear = CalFormField.EndYear;
            RelativeDateToday = CalFormField.RelativeDateToday;
            RelativeDateDays = CalFormField.RelativeDateDays;

            // Design values come from the shared project model, not from this field, so every
            // calendar field's dialog shows the same design.
            var model = ProjectLogic.Instance.Model;
            CalendarDesignFont = model.CalendarDesign_cboFont;
            CalendarDesignFontSize = model.CalendarDesign_edtFontSize;
            CalendarDesignTextColor = model.CalendarDesign_edtTextColor;
            CalendarDesignBgColorDay = model.CalendarDesign_edtBGColorDay;
            CalendarDesignBgColorHeader = model.CalendarDesign_edtBGColorHeader;
            CalendarDesignTextColorHeader = model.CalendarDesign_edtTextColorHeader;
            CalendarDesignBgColorCal = model.CalendarDesign_edtBGColorCal;
            CalendarDesignBorderSize = model.CalendarDesign_edtBorderSize;
            CalendarDesignBorderType = model.CalendarDesign_edtBorderType;
            CalendarDesignBorderColor = model.CalendarDesign_edtBorderColor;
            CalendarDesignDateFormat = model.CalendarDesign_cboDateFormat;
            CalendarDesignLanguage = model.CalendarLanguage;
            CalenderDesignDisabledDayBackgroundColor = model.CalenderDesignDisabledDayBackgroundColor;
            CalenderDesignDisabledDayColor = model.CalenderDesignDisabledDayColor;

            // Only an empty string falls back to AppSettings.Lang; a null language from the model
            // does not equal string.Empty and stays null.
            if (CalendarDesignLanguage == string.Empty)
            {
                CalendarDesignLanguage = AppSettings.Lang;
            }
        }

        public override void FormToModel()
        {
            // Mirrors ModelToForm: field values go to this CalendarData and design values go to
            // the shared model.
            base.FormToModel();
            CalFormField.Groesse = Groesse;
            CalFormField.Vorgabewert = Vorgabewert;
            CalFormField.Vorgabeloeschen = Vorgabeloeschen;
            CalFormField.StartYear = StartYear;
            CalFormField.EndYear = EndYear;
            CalFormField.RelativeDateToday = RelativeDateToday;
            CalFormField.RelativeDateDays = RelativeDateDays;

            // Writing the design back here changes it for the whole project, not just this field,
            // and every value is written even if it is unchanged.
            var model = ProjectLogic.Instance.Model;
            model.CalendarDesign_cboFont = CalendarDesignFont;
            model.CalendarDesign_edtFontSize = CalendarDesignFontSize;
            model.CalendarDesign_edtTextColor = CalendarDesignTextColor;
            model.CalendarDesign_edtBGColorDay = CalendarDesignBgColorDay;
            model.CalendarDesign_edtBGColorHeader = CalendarDesignBgColorHeader;
            model.CalendarDesign_edtTextColorHeader = CalendarDesignTextColorHeader;
            model.CalendarDesign_edtBGColorCal = CalendarDesignBgColorCal;
            model.CalendarDesign_edtBorderSize = CalendarDesignBorderSize;
            model.CalendarDesign_edtBorderType = CalendarDesignBorderType;
            model.CalendarDesign_edtBorderColor = CalendarDesignBorderColor;
            model.CalendarDesign_cboDateFormat = CalendarDesignDateFormat;
            model.CalendarLanguage = CalendarDesignLanguage;
            model.CalenderDesignDisabledDayBackgroundColor = CalenderDesignDisabledDayBackgroundColor;
            model.CalenderDesignDisabledDayColor = CalenderDesignDisabledDayColor;

        }

        public string Vorgabewert
        {
            get => _vorgabewert;
            set => Set(() => Vorgabewert, ref _vorgabewert, value);
        }

        public string Groesse
        {
            get => _groesse;
            set => Set(() => Groesse, ref _groesse, value);
        }

        /// <summary>
        /// Neither ModelToForm nor FormToModel copies this value, so it stays in this view model
        /// only.
        /// </summary>
        public string MaxLaenge
        {
            get => _maxLaenge;
            set => Set(() => MaxLaenge, ref _maxLaenge, value);
        }

        public bool Vorgabeloeschen
        {
            get => _vorgabeloeschen;
            set => Set(() => Vorgabeloeschen, ref _vorgabeloeschen, value);
        }

        public int StartYear
        {
            get => _startYear;
            set => Set(() => StartYear, ref _startYear, value);
        }

        public int EndYear
        {
            get => _endYear;
            set => Set(() => EndYear, ref _endYear, value);
        }

        public string CalendarDesignFont
        {
            get => _calendarDesignFont;
            set => Set(() => CalendarDesignFont, ref _calendarDesignFont, value);
        }

        public string CalendarDesignFontSize
        {
            get => _calendarDesignFontSize;
            set => Set(() => CalendarDesignFontSize, ref _calendarDesignFontSize, value);
        }

        public string CalendarDesignTextColor
        {
            get => _calendarDesignTextColor;
            set => Set(() => CalendarDesignTextColor, ref _calendarDesignTextColor, value);
        }

        public string CalendarDesignBgColorDay
        {
            get => _calendarDesignBgColorDay;
            set => Set(() => CalendarDesignBgColorDay, ref _calendarDesignBgColorDay, value);
        }

        public string CalendarDesignBgColorHeader
        {
            get => _calendarDesignBgColorHeader;
            set => Set(() => CalendarDesignBgColorHeader, ref _calendarDesignBgColorHeader, value);
        }

        public string CalendarDesignTextColorHeader
        {
            get => _calendarDesignTextColorHeader;
            set => Set(() => CalendarDesignTextColorHeader, ref _calendarDesignTextColorHeader, value);
        }

        public string CalendarDesignBgColorCal
        {
            get => _calendarDesignBgColorCal;
            set => Set(() => CalendarDesignBgColorCal, ref _calendarDesignBgColorCal, value);
        }

        public string CalendarDesignBorderSize
        {
            get => _calendarDesignBorderSize;
            set => Set(() => CalendarDesignBorderSize, ref _calendarDesignBorderSize, value);
        }

        public string CalendarDesignBorderType
        {
            get => _calendarDesignBorderType;
            set => Set(() => CalendarDesignBorderType, ref _calendarDesignBorderType, value);
        }

        public string CalendarDesignBorderColor
        {
            get => _calendarDesignBorderColor;
            set => Set(() => CalendarDesignBorderColor, ref _calendarDesignBorderColor, value);
        }

        public int CalendarDesignDateFormat
        {
            get => _calendarDesignDateFormat;
            set => Set(() => CalendarDesignDateFormat, ref _calendarDesignDateFormat, value);
        }

        /// <summary>
        /// Holds the project's language code, or AppSettings.Lang when the project's code was
        /// empty, as set in ModelToForm.
        /// </summary>
        public string CalendarDesignLanguage
        {
            get => _calendarDesignLanguage;
            set => Set(() => CalendarDesignLanguage, ref _calendarDesignLanguage, value);
        }

        public bool RelativeDateToday
        {
            get => _relativeDateToday;
            set => Set(() => RelativeDateToday, ref _relativeDateToday, value);
        }

        /// <summary>
        /// Any int is accepted, since no range or sign check is made here.
        /// </summary>
        public int RelativeDateDays
        {
            get => _relativeDateDays;
            set => Set(() => RelativeDateDays, ref _relativeDateDays, value);
        }

        /// <summary>
        /// This property and the next keep the model's spelling "Calender", which a binding path
        /// must match.
        /// </summary>
        public string CalenderDesignDisabledDayBackgroundColor
        {
            get => _calenderDesignDisabledDayBackgroundColor;
            set => Set(() => CalenderDesignDisabledDayBackgroundColor, ref _calenderDesignDisabledDayBackgroundColor, value);
        }

        public string CalenderDesignDisabledDayColor
        {
            get => _calenderDesignDisabledDayColor;
            set => Set(() => CalenderDesignDisabledDayColor, ref _calenderDesignDisabledDayColor, value);
        }
    }
}
