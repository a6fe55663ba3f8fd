/*
 * Stand-in for ICSharpCode.AvalonEdit (not served here). It holds only the members 001's views use:
 * TextEditor shows its text in a plain TextBox (no colouring, no line numbers), Document.Text is that
 * text, and HighlightingManager hands out definitions that colour nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]

namespace ICSharpCode.AvalonEdit
{
    public class TextEditor : ContentControl
    {
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof(bool), typeof(TextEditor),
            new PropertyMetadata(false, (d, e) => ((TextEditor)d)._box.IsReadOnly = (bool)e.NewValue));

        public static readonly DependencyProperty ShowLineNumbersProperty = DependencyProperty.Register(
            "ShowLineNumbers", typeof(bool), typeof(TextEditor), new PropertyMetadata(false));

        private readonly TextBox _box = new TextBox
        {
            AcceptsReturn = true,
            AcceptsTab = true,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto
        };

        public TextEditor()
        {
            Content = _box;
            Document = new TextDocument(_box);
        }

        /// <summary>
        /// Get-only in this stub, while AvalonEdit's TextEditor also lets a new document be set.
        /// </summary>
        public TextDocument Document { get; }

        public string Text
        {
            get { return _box.Text; }
            set { _box.Text = value; }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        // Kept for the views; the stand-in shows no line numbers.
        public bool ShowLineNumbers
        {
            get { return (bool)GetValue(ShowLineNumbersProperty); }
            set { SetValue(ShowLineNumbersProperty, value); }
        }

        public IHighlightingDefinition SyntaxHighlighting { get; set; }
    }
}

namespace ICSharpCode.AvalonEdit.Document
{
    public class TextDocument
    {
        private readonly TextBox _box;

        internal TextDocument(TextBox box)
        {
            _box = box;
        }

        public string Text
        {
            get { return _box.Text; }
            set { _box.Text = value; }
        }
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
    }

    public class HighlightingManager
    {
        public static HighlightingManager Instance { get; } = new HighlightingManager();

        public IHighlightingDefinition GetDefinition(string name)
        {
            // Any name, known or not, gives a new definition that colours nothing; AvalonEdit's
            // HighlightingManager gives null for a name it does not know.
            return new Definition();
        }

        private class Definition : IHighlightingDefinition
        {
        }
    }
}
