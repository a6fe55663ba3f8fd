/*
 * Time field dialog that registers itself as its view model's form-field dialog service. It then
 * hands the label box of the embedded StandardFieldsComponent to FocusUtil.FocusElement with 250.
 */
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using ZenneLia;
using DALogic;
using DACommWPF=CommonFormMakerControlsWPF.Properties.Resources;
using LandaBex.Logic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
  /// <summary>
  /// Interaction logic for TimeFieldDialog.xaml
  /// </summary>
  public partial class TimeFieldDialog
  {
    public TimeFieldDialog()
    {
      InitializeComponent();
      ViewModel.FormFieldDialogService = this;
      FocusUtil.FocusElement( StandardFieldsComponent.TextBoxLabel, 250);
    }
  }
}
