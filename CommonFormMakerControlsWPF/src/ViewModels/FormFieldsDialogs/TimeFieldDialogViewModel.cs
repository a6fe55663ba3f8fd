/*
 * Holds a converter and the view model of the time field dialog. IndexVisibilityValueConverter
 * makes an element visible only when a bound int equals the converter parameter.
 * TimeFieldDialogViewModel loads a time field in ModelToForm and stores it in FormToModel.
 * Per-field values go to the TimeFieldData, while colors, border size, AM/PM and the extra label
 * go to TimeFieldDesign_ properties on the project model, shared by every time field. Changing
 * start, end, interval or AM/PM rebuilds DemoList, a preview of the choices TimeFieldLogic
 * generates.
 */
using DALogic.DateAndTime;
using FormMakerLogic;
using FormMakerLogic.Fields;
using FormMakerLogic.Model;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs
{
    public class IndexVisibilityValueConverter : IValueConverter
    {
        public object Convert(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // A null value or parameter yields Collapsed.
            if (value != null && parameter != null)
            {
                int index = (int)value;
                // The parameter goes through Convert.ToInt32, so a XAML string such as "2" works.
                // Value 2 with parameter "2" is Visible; with "1" it is Collapsed. The value
                // itself must be a boxed int for the cast.
                int visibleIndex = System.Convert.ToInt32(parameter);

                if (index == visibleIndex)
                {
                    return Visibility.Visible;
                }
            }
            return Visibility.Collapsed;
        }

        public object ConvertBack(
            object value,
            Type targetType,
            object parameter,
            CultureInfo culture)
        {
            // One-way only; a write from the target leaves the source unchanged.
            return Binding.DoNothing;
        }
    }
    public class TimeFieldDialogViewModel : AFormFieldDialogViewModel
    {
        public TimeFieldData TimeFormField => (TimeFieldData)FormField;


        public override void FormToModel()
        {
            // Base values are written first, then the time-specific ones.
            base.FormToModel();
            TimeFormField.Vorgabeloeschen = Vorgabeloeschen;
            TimeFormField.Vorgabewert = Vorgabewert;
            TimeFormField.Interval = Interval;

            TimeFormField.ReadOnly = ReadOnly;
            TimeFormField.Groesse = Groesse;

            // Only hours and minutes of the spans are passed, with DateTime.Now and zeros for the
            // remaining arguments. ModelToForm reads back only Hour and Minute, e.g. StartSpan
            // 08:30 gives Start.Hour 8 and Start.Minute 30.
            TimeFormField.End = DateHelper.ChangeTime(DateTime.Now, EndSpan.Hours, EndSpan.Minutes, 0, 0);
            TimeFormField.Start = DateHelper.ChangeTime(DateTime.Now, StartSpan.Hours, StartSpan.Minutes, 0, 0);
            // These design values are project-wide, so saving one time field changes the design of
            // all of them.
            var data = ProjectLogic.Instance.Model;
            data.TimeFieldDesign_BackgroundColor = BackgroundColor;
            data.TimeFieldDesign_BorderColor = BorderColor;
            data.TimeFieldDesign_BorderSize = BorderSize;
            data.TimeFieldDesign_FontColor = FontColor;
            data.TimeFieldDesign_FontHoverColor = FontHoverColor;
            data.TimeFieldDesign_SelectionColor = SelectionColor;
            data.TimeFieldDesign_AMPM = AmPm;
            data.TimeFieldDesign_AdditionalString = AdditionalLabel;
        }

        public override void ModelToForm()
        {
            base.ModelToForm();
            Vorgabeloeschen = TimeFormField.Vorgabeloeschen;
            Vorgabewert = TimeFormField.Vorgabewert;
            Interval = TimeFormField.Interval;

            // Setting these through the properties rebuilds DemoList whenever a value differs,
            // using whatever fields are already loaded at that moment.
            StartSpan = new TimeSpan(TimeFormField.Start.Hour, TimeFormField.Start.Minute, 0);
            EndSpan = new TimeSpan(TimeFormField.End.Hour, TimeFormField.End.Minute, 0);

            ReadOnly = TimeFormField.ReadOnly;
            Groesse = TimeFormField.Groesse;

            // Design values come from the shared project model, not from this field.
            var data = ProjectLogic.Instance.Model;
            BackgroundColor = data.TimeFieldDesign_BackgroundColor;
            BorderColor = data.TimeFieldDesign_BorderColor;
            BorderSize = data.TimeFieldDesign_BorderSize;
            FontColor = data.TimeFieldDesign_FontColor;
            FontHoverColor = data.TimeFieldDesign_FontHoverColor;
            SelectionColor = data.TimeFieldDesign_SelectionColor;
            AmPm = data.TimeFieldDesign_AMPM;
            AdditionalLabel = data.TimeFieldDesign_AdditionalString;
        }


        private string _vorgabewert = "";
        public string Vorgabewert
        {
            get => _vorgabewert;
            set => Set(() => Vorgabewert, ref _vorgabewert, value);
        }


        private string _groesse = "";
        public string Groesse
        {
            get => _groesse;
            set => Set(() => Groesse, ref _groesse, value);
        }


        private bool _vorgabeloeschen;
        public bool Vorgabeloeschen
        {
            get => _vorgabeloeschen;
            set => Set(() => Vorgabeloeschen, ref _vorgabeloeschen, value);
        }

        /// <summary>
        /// Default step of 15 for the generated list.
        /// </summary>
        private int _interval = 15;

        public int Interval
        {
            get => _interval;
            set
            {
                // The equality check skips the rebuild when the value is unchanged.
                if (_interval != value)
                {
                    Set(() => Interval, ref _interval, value);
                    UpdateDemoList();
                }
            }
        }

        /// <summary>
        /// New dialogs start with ReadOnly on.
        /// </summary>
        private bool _readOnly = true;

        public bool ReadOnly
        {
            get => _readOnly;
            set => Set(() => ReadOnly, ref _readOnly, value);
        }

        private string _backgroundColor = string.Empty;

        public string BackgroundColor
        {
            get => _backgroundColor;
            set => Set(() => BackgroundColor, ref _backgroundColor, value);
        }

        private string _borderColor = string.Empty;

        public string BorderColor
        {
            get => _borderColor;
            set => Set(() => BorderColor, ref _borderColor, value);
        }

        private int _borderSize;

        public int BorderSize
        {
            get => _borderSize;
            set => Set(() => BorderSize, ref _borderSize, value);
        }

        private string _fontColor = string.Empty;

        public string FontColor
        {
            get => _fontColor;
            set => Set(() => FontColor, ref _fontColor, value);
        }

        private string _fontHoverColor = string.Empty;

        public string FontHoverColor
        {
            get => _fontHoverColor;
            set => Set(() => FontHoverColor, ref _fontHoverColor, value);
        }

        private string _selectionColor = string.Empty;

        public string SelectionColor
        {
            get => _selectionColor;
            set => Set(() => SelectionColor, ref _selectionColor, value);
        }

        private bool _amPm;

        public bool AmPm
        {
            get => _amPm;
            set
            {
                // Only an actual change rebuilds the preview.
                if (AmPm != value)
                {
                    Set(() => AmPm, ref _amPm, value);
                    UpdateDemoList();
                }
            }
        }

        /// <summary>
        /// Unlike the other strings it starts as null. It is passed to TimeFieldLogic, but its
        /// setter does not rebuild DemoList.
        /// </summary>
        private string _additionalLabel;

        public string AdditionalLabel
        {
            get => _additionalLabel;
            set => Set(() => AdditionalLabel, ref _additionalLabel, value);
        }

        /// <summary>
        /// Defaults to TimeSpan.Zero, that is 00:00, until a model is loaded.
        /// </summary>
        private TimeSpan _startSpan;

        public TimeSpan StartSpan
        {
            get => _startSpan;
            set
            {
                if (StartSpan != value)
                {
                    Set(() => StartSpan, ref _startSpan, value);
                    UpdateDemoList();
                }
            }
        }

        private TimeSpan _endSpan;

        public TimeSpan EndSpan
        {
            get => _endSpan;
            set
            {
                if (EndSpan != value)
                {
                    Set(() => EndSpan, ref _endSpan, value);
                    UpdateDemoList();
                }
            }
        }

        /// <summary>
        /// A new TimeFieldLogic is built from the backing fields each time. DemoList is cleared and
        /// refilled in place, so bindings keep the same collection instance.
        /// </summary>
        private void UpdateDemoList()
        {
            var logic = new TimeFieldLogic(_startSpan, _endSpan, _interval, _amPm, _additionalLabel);
            DemoList.Clear();
            foreach (var item in logic.GenerateTimeList())
            {
                DemoList.Add(item);
            }
        }

        public ObservableCollection<string> DemoList { get; set; } = new ObservableCollection<string>();
    }
}
