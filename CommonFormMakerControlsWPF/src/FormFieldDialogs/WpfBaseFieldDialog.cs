/*
 * Abstract window base for form-field dialogs. It implements their dialog service by closing the
 * window and showing error boxes, and it reads the view model from the window resources.
 */
using System.Windows;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using DALogic;

namespace CommonFormMakerControlsWPF.FormFieldDialogs
{
  public abstract class WpfBaseFieldDialog : Window, IFormFieldDialogService
  {
    public virtual void InitViewModel()
    {
      // The dialog registers first, so the view model already has its service while ModelToForm
      // loads values.
      ViewModel.FormFieldDialogService = this;
      ViewModel.ModelToForm();
    }

    #region IFormFieldDialogService
    void IFormFieldDialogService.Close()
    {
      Close();
    }

    public void ShowErrorMessage(string msg)
    {
      MessageBox.Show(msg, CommonRes.Error, MessageBoxButton.OK, MessageBoxImage.Exclamation);
    }

    public AFormFieldDialogViewModel ViewModel
    {
      get { return (AFormFieldDialogViewModel) this.Resources["ViewModel"]; }
    }
    #endregion IFormFieldDialogService
  }
}
