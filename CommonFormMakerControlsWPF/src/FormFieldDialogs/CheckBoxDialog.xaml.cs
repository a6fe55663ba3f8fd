/*
 * Code-behind for the check box field dialog; it loads the view, hands itself to the view model as
 * dialog service and focuses the label box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LandaBex;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using FormMakerLogic;
using FormMakerLogic.Model;
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
    /// <summary>
    ///     Interaction logic for CheckBoxDialog.xaml
    /// </summary>
    public partial class CheckBoxDialog : WpfBaseFieldDialog
    {
        public CheckBoxDialog()
        {
            InitializeComponent();
            // The view model calls back through this service, so it is set right after the view is
            // built.
            this.ViewModel.FormFieldDialogService = this;

            FocusUtil.FocusElement(this.StandardFieldsComponent.TextBoxLabel, 250);
        }
    }
}
