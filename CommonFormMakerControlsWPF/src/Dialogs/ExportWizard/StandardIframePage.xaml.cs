/*
 * Mirrors the standard-iframe view model's Html into an XML-highlighted editor. The constructor
 * takes the view model from the page resources, registers the page as its message service, and
 * copies Html into the editor again on each Html change notification.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows;
using CommonFormMakerControlsWPF.ViewModels.Dialogs.ExportWizard;
using ICSharpCode.AvalonEdit.Highlighting;

namespace CommonFormMakerControlsWPF.Dialogs.ExportWizard
{
  /// <summary>
  /// Interaction logic for StandardIframePage.xaml
  /// </summary>
  public partial class StandardIframePage : IExportDialogService
  {
    public StandardIframePage()
    {
      InitializeComponent();
      // Under the designer the constructor stops here, leaving the view model unwired.
      if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
      {
        return;
      }
      Editor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition( "XML");
      ViewModel.PropertyChanged += ViewModel_PropertyChanged;
      ViewModel.ExportWizardDialogService = this;
      // Initial copy, since the handler only reacts to later changes.
      UpdateEditor();
    }

    private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Html")
        UpdateEditor();
    }

    private void UpdateEditor()
    {
      Editor.Text = ViewModel.Html;
    }

    public StandardIframePageViewModel ViewModel
    {
      get { return (StandardIframePageViewModel)this.Resources["ViewModel"]; }
    }

    public void ShowMessage(string msg)
    {
      MessageBox.Show( msg);
    }
  }
}
