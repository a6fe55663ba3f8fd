/*
 * Code-behind for the form-mailer list window, which acts as the dialog service of the view model
 * declared in its resources. The view model calls back into it to close the window, to ask for a
 * URL through a modal InputDialog, and to confirm saving or deleting. Double-clicking the list
 * runs the view model's edit command.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using CommonFormMakerControlsWPF.ViewModels.Dialogs;
using ZenneLia;
using DALogic;
using FormMakerLogic.Validation;
using DACommWPF=CommonFormMakerControlsWPF.Properties.Resources;

namespace CommonFormMakerControlsWPF.Dialogs
{
  /// <summary>
  /// Interaction logic for FormmailerWindow.xaml
  /// </summary>
  public partial class FormmailerWindow : IFormmailerWindowDialogService
  {
    public FormmailerWindow()
    {
      InitializeComponent();
      ViewModel.DialogService = this;
    }

    private FormmailerWindowViewModel ViewModel
    {
      get { return (FormmailerWindowViewModel) this.Resources["ViewModel"]; }
    }

    #region IFormmailerWindowDialogService
    void IFormmailerWindowDialogService.Close()
    {
      Close();
    }

    public bool InputDialog(string inText, out string outText)
    {
      // Owner is set so the input dialog is tied to this window.
      InputDialog dlg = new InputDialog {Owner = this};
      dlg.ViewModel.WindowTitle = DACommWPF.FormmailersDialog_FormmailerURL;
      dlg.ViewModel.Label = DACommWPF.FormFieldsPanel_Label;
      dlg.ViewModel.Text = inText;
      dlg.ViewModel.Validator = new NotEmptyStringValidator();
      // A true result returns the edited text; a false or null DialogResult gives false and a null
      // outText.
      if ( dlg.ShowDialog().GetValueOrDefault())
      {
        outText = dlg.ViewModel.Text;
        return true;
      }
      outText = null;
      return false;
    }

    public MessageBoxResult SaveQuery()
    {
      // The caller gets Yes, No or Cancel so it can save, discard or abort.
      return MessageBox.Show( CommonRes.SaveChanges, CommonRes.Question, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
    }

    public bool DeleteQuery()
    {
      return (MessageBox.Show( CommonRes.DeleteSelectedEntry, CommonRes.Confirmation, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes);
    }
    #endregion IFormmailerWindowDialogService

    private void ListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
    {
      ViewModel.CommandEdit.Execute( null);
    }
  }
}
