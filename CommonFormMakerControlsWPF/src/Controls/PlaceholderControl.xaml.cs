/*
 * Lists placeholders from registered providers in a combo box and, on button click, inserts the
 * chosen one as "{#name#}" at the caret of the linked TextBox. While loaded, the control is
 * registered as a listener on the ProjectLogic singleton and rebuilds its list on each
 * ProjectModified notification. On unload it unregisters. The host must fill PlaceHolderProviders
 * and set TextBox before these events and clicks happen.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FormMakerLogic;
using FormMakerLogic.Placeholder;

namespace CommonFormMakerControlsWPF.Controls
{
    /// <summary>
    /// Interaction logic for PlaceholderControl.xaml
    /// </summary>
    public partial class PlaceholderControl : UserControl, IModelListener
    {
        /// <summary>
        /// Read only at refill time; providers added after a refill show up only at the next
        /// ProjectModified notification or the next Loaded.
        /// </summary>
        public List<IPlaceHolderProvider> PlaceHolderProviders { get; } = new List<IPlaceHolderProvider>();

        public PlaceholderControl()
        {
            InitializeComponent();

            // listens while it is shown, and refills when it is shown again
            Loaded += (s, e) =>
            {
                ProjectLogic.Instance.Listeners.Add(this);
                // Fills the list at once, since no notification may arrive while the control is
                // shown.
                Update(ProjectLogic.NotificationType.ProjectModified, null);
            };
            Unloaded += (s, e) => ProjectLogic.Instance.Listeners.Remove(this);
        }

        /// <summary>
        /// Zugehöriges TextBox-Control, wo PlaceHolder reingesetzt werden sollen
        /// </summary>
        public TextBox TextBox { get; set; }

        private void ButtonInsertPlaceHolder_OnClick(object sender, RoutedEventArgs e)
        {

            // Does nothing when no entry is selected.
            var selected = (PlaceholderData) ComboPlaceHolders.SelectedItem;
            if (selected != null)
            {
                var placeholderText = "{#"+selected.Placeholder+"#}";
                // TextBox must already be assigned here, or this line throws.
                var pos = TextBox.SelectionStart;


                TextBox.Text = TextBox.Text.Insert(pos, placeholderText);
                // Moves the caret past the insert, e.g. pos 5 and "{#Name#}" (8 chars) gives caret
                // 13.
                TextBox.SelectionStart = pos + placeholderText.Length;
                TextBox.Focus();
            }

          
        }

        public void Update(ProjectLogic.NotificationType type, object obj)
        {
            if (type == ProjectLogic.NotificationType.ProjectModified)
            {
                // Clearing first keeps repeated notifications from duplicating entries; other
                // notification types leave the list unchanged.
                ComboPlaceHolders.Items.Clear();
                foreach (var phProvider in PlaceHolderProviders)
                {
                    
                    foreach (var placeholderData in phProvider.GetPlaceholders())
                    {
                        ComboPlaceHolders.Items.Add(placeholderData);
                    }
                }
            }
        }
    }
}
