/*
 * Template management window that registers itself as the view model's service, so the view model
 * can ask the user before deleting a template. A button handler closes the window.
 */
using System.CodeDom.Compiler;
using System.Windows;
using CommonFormMakerControlsWPF.ViewModels.Dialogs;
using ZenneLia;
using DALogic;
using DACommWPF=CommonFormMakerControlsWPF.Properties.Resources;

namespace CommonFormMakerControlsWPF.Dialogs
{
  /// <summary>
  /// Interaction logic for ManageTemplatesDialog.xaml
  /// </summary>
  public partial class ManageTemplatesDialog : IManageTemplateDialogService
  {
    public ManageTemplatesDialog()
    {
      InitializeComponent();
      ViewModel.ManageTemplateDialogService = this;
    }

    private ManageTemplatesDialogViewModel ViewModel
    {
      get { return (ManageTemplatesDialogViewModel) this.Resources["ViewModel"]; }
    }

    #region IManageTemplateDialogService
    public bool DeleteTemplate()
    {
      // True only when the user answers Yes; No or closing the box yields false.
      return (MessageBox.Show( DACommWPF.FormFieldTemplateDlg_DeleteEntry, CommonRes.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes);
    }
    #endregion IManageTemplateDialogService

    private void Button_Click(object sender, RoutedEventArgs e)
    {
      Close();
    }
  }
}
