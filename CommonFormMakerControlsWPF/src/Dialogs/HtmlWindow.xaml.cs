/*
 * Window that shows an HTML string in an XML-highlighted editor and lets the user copy it to the
 * clipboard. It is its own DataContext and change source: setting Html raises PropertyChanged, and
 * its own handler copies the new value into the editor.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using ICSharpCode.AvalonEdit.Highlighting;
using ZenneLia;
using DALogic;
using FormMakerLogic;
using DACommWPF=CommonFormMakerControlsWPF.Properties.Resources;

namespace CommonFormMakerControlsWPF.Dialogs
{
  /// <summary>
  /// Interaction logic for HtmlWindow.xaml
  /// </summary>
  public partial class HtmlWindow : INotifyPropertyChanged
  {
    public string Html
    {
      set
      {
        // Equal values raise no event, so assigning the current value (initially the empty string)
        // leaves the editor untouched.
        if (value == _html) return;
        _html = value;
        NotifyPropertyChanged();
      }
      get { return _html; }
    }
    private string _html = "";

    public HtmlWindow()
    {
      InitializeComponent();
      DataContext = this;
      Editor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition( "XML");
      PropertyChanged += HtmlWindow_PropertyChanged;
    }

    private void HtmlWindow_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "Html")
        Editor.Text = Html;
    }

    #region NotifyPropChanged
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName supplies the caller's name, so the Html setter raises "Html".
    /// </summary>
    public void NotifyPropertyChanged([CallerMemberName] string name = null)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(name));
    }
    #endregion NotifyPropChanged

    #region button events
    private void ButtonExit_Click(object sender, RoutedEventArgs e)
    {
      Close();
    }

    private void ButtonCopy_Click(object sender, RoutedEventArgs e)
    {
      // Copies the editor's current document, including any edits made there, rather than the Html
      // property.
      Clipboard.SetText( Editor.Document.Text);
      MessageBox.Show(DACommWPF.HtmlWindow_HtmlCodeCopied, CommonRes.Information, MessageBoxButton.OK, MessageBoxImage.Asterisk);
    }
    #endregion button events
  }
}
