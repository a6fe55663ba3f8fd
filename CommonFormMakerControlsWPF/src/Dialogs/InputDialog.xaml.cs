/*
 * Modal text-entry window that acts as the dialog service for the InputDialogViewModel in its
 * resources, letting the view model close it or set its DialogResult.
 */
using System;
using System.CodeDom.Compiler;
using System.Windows;
using CommonFormMakerControlsWPF.ViewModels.Dialogs;
using ZenneLia;
using DALogic;
using LandaBex.Logic;
using DACommWPF=CommonFormMakerControlsWPF.Properties.Resources;


namespace CommonFormMakerControlsWPF.Dialogs
{
  /// <summary>
  /// Interaction logic for InputDialog.xaml
  /// </summary>
  public partial class InputDialog : IInputDialogDialogService
  {
    public InputDialog()
    {
      InitializeComponent();
      ViewModel.DialogService = this;
    }

    public InputDialogViewModel ViewModel
    {
      get { return (InputDialogViewModel) this.Resources["ViewModel"]; }
    }

    #region IInputDialogDialogService
    void IInputDialogDialogService.Close()
    {
      Close();
    }

    /// <summary>
    /// Setting DialogResult on a window shown with ShowDialog closes it and becomes ShowDialog's
    /// return value.
    /// </summary>
    Boolean? IInputDialogDialogService.DialogResult
    {
      set { DialogResult = value; }
      get { return DialogResult; }
    }
    #endregion IInputDialogDialogService

    private void Window_Loaded(object sender, RoutedEventArgs e)
    {
      TextBoxInput.Focus();
      // Selecting the prefilled text means typing replaces it.
      TextBoxInput.SelectAll();
    }
  }
}
