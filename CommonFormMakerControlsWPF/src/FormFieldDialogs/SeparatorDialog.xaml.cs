/*
 * Separator field dialog whose code-behind only builds the XAML-defined content; no view model
 * wiring happens here.
 */
using System.CodeDom.Compiler;
using System.Windows;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using ZenneLia;
using DALogic;
using LandaBex.Logic;
using DACommWPF=CommonFormMakerControlsWPF.Properties.Resources;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
  /// <summary>
  /// Interaction logic for SeparatorDialog.xaml
  /// </summary>
  public partial class SeparatorDialog
  {
    public SeparatorDialog()
    {
      InitializeComponent();
    }
  }
}
