/*
 * Filters what can be typed into the field-name box of the shared standard-fields panel, and
 * triggers automatic naming when the label box loses focus. Text input is checked before it
 * reaches the box: ASCII letters and underscore always pass, digits pass once the box holds text,
 * a few characters are swapped for replacement text, and everything else is swallowed.
 */
using System.CodeDom.Compiler;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using CommonFormMakerControlsWPF.ViewModels.FormFieldsDialogs;
using ZenneLia;
using DALogic;
using DACommWPF=CommonFormMakerControlsWPF.Properties.Resources;

namespace CommonFormMakerControlsWPF.FormFieldDialogs.Components
{
  /// <summary>
  /// Interaction logic for StandardFieldsComponent.xaml
  /// </summary>
  public partial class StandardFieldsComponent
  {
    public StandardFieldsComponent()
    {
      InitializeComponent();
    }

    private void TextBoxLabel_OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
    }

    private AFormFieldDialogViewModel ViewModel
    {
      get { return (AFormFieldDialogViewModel)this.DataContext; }
    }

    #region line breaks not allowed in the fieldname!!!
    private void TextBoxFieldName_PreviewKeyDown(object sender, KeyEventArgs e)
    {
    }

    /// <summary>
    /// Replaces the selection with the replacement and puts the caret after it. For example, typing
    /// "ß" at position 3 writes "sz" and moves the caret to 5. Returning true drops the original
    /// character.
    /// </summary>
    private bool HandleSpecial(TextCompositionEventArgs e, string orig, string replacement)
    {
      bool handled = false;
      if (e.Text == orig)
      {
        handled = true;
        int pos = TextBoxFieldName.SelectionStart;
        TextBoxFieldName.SelectedText = replacement;
        TextBoxFieldName.SelectionStart = pos + replacement.Length;
        TextBoxFieldName.SelectionLength = 0;
      }
      return handled;
    }

    private void TextBoxFieldName_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
      bool eating = true;
      if (TextBoxFieldName.Text.Length == 0)
      {
        // The negated class matches any character other than letters, underscore or a literal "^",
        // so a match keeps the input rejected.
        if (!Regex.IsMatch(e.Text, "[^a-z^A-Z^_]"))
        {
          eating = false;
        }
      }
      else
      {
        if (!Regex.IsMatch(e.Text, "[^0-9^a-z^A-Z^_]"))
        {
          eating = false;
        }
      }

      // !!! german characters
      eating |= HandleSpecial(e, "ä", "ae");
      eating |= HandleSpecial(e, "ü", "ue");
      eating |= HandleSpecial(e, "ö", "oe");
      eating |= HandleSpecial(e, "ß", "sz");
      // "^" passes the regex but is still turned into "_" here.
      eating |= HandleSpecial(e, "^", "_");

      e.Handled = eating;
    }
    #endregion line breaks not allowed in the fieldname!!!

    private void TextBoxLabel_OnLostFocus(object sender, RoutedEventArgs e)
    {
      ViewModel.PerformAutoName();
    }
  }
}
