/*
 * Code-behind for the calendar field dialog. It loads the XAML view and registers itself as the
 * view model's dialog service. It then moves focus to the label text box, and keeps the day-count
 * caption singular or plural as the numeric up-down control changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LandaBex;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using FormMakerLogic;
using FormMakerLogic.Model;
using LandaBex.Logic;
using LandaBex.Common;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for CalendarFieldDialog.xaml
    /// </summary>
    public partial class CalendarFieldDialog : WpfBaseFieldDialog
    {
        public CalendarFieldDialog()
        {
            InitializeComponent();
            this.ViewModel.FormFieldDialogService = this;

            FocusUtil.FocusElement(this.StandardFieldsComponent.TextBoxLabel, 250);
        }

        private void upDownDays_ValueChanged(object sender, RoutedEventArgs e)
        {
            // The handler can run while the XAML is still loading, before lblDays is assigned, and
            // this check skips that case.
            if (this.lblDays != null)
            {
                // Only exactly 1 or -1 take the singular caption; 0, 2 or -5 all get the plural
                // one.
                if (this.upDownDays.Value == 1 || this.upDownDays.Value == -1)
                    this.lblDays.Content = Properties.Resources.CalendarFieldDialog_Day;
                else
                    this.lblDays.Content = Properties.Resources.CalendarFieldDialog_Days;
            }
        }
    }
}
