/*
 * Lets the user build the form's field tree, which is bound directly to
 * ProjectLogic.Instance.Model.FormFields, and keeps that list, the tree selection and the toolbar
 * in step. Each menu handler pairs a new field object with its dialog and passes both to
 * NewFieldDialogWpf, which calls InsertField once the dialog is confirmed. Templates picked in the
 * combo box go through the same InsertField placement. Every change to the list sets
 * ProjectLogic.Instance.Dirty and then calls Update with Populate and a null object, which
 * forwards the notification and rebinds the tree. SelectedItem mirrors the tree's selection, and
 * InsertField adds to a multi-column field only while it holds fewer than four subfields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommonFormMakerControlsWPF.FormFieldDialogs;
using CommonFormMakerControlsWPF.Properties;
using DALogic;
using LandaBex.Logic;
using FormMakerLogic;
using FormMakerLogic.Model;

namespace CommonFormMakerControlsWPF.MainFormPanels
{
    /// <summary>
    ///     Interaktionslogik für FormFieldsPanel.xaml
    /// </summary>
    public partial class FormFieldsPanel : BaseFormPanel, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for SelectedItem; the setter compares against it by reference before
        /// pushing a new value into the tree.
        /// </summary>
        private AFormFieldData _selectedItem;
        /// <summary>
        /// Tracks the expand state for the toggle button. It starts true to match
        /// treeViewFields_Loaded, which expands everything, so the first toggle collapses the tree.
        /// </summary>
        private bool _isTreeExpanded = true;
        /// <summary>
        /// Binds the tree to the model's field list and makes the panel its own DataContext. It
        /// then fills the toolbar and template list before registering as a listener, so
        /// notifications only reach a fully prepared panel.
        /// </summary>
        public FormFieldsPanel()
        {
            InitializeComponent();

            treeViewFields.DataContext = ProjectLogic.Instance.Model.FormFields;
            treeViewFields.ItemsSource = ProjectLogic.Instance.Model.FormFields;
            DataContext = this;

            UpdateToolbar();
            UpdateTemplates();
            ProjectLogic.Instance.Listeners.Add(this);
        }

        /// <summary>
        /// Handles project notifications; the three checks are independent, so one call can match
        /// at most one of them by type.
        /// </summary>
        public override void Update(ProjectLogic.NotificationType type, object obj)
        {
            if (type == ProjectLogic.NotificationType.UpdateTemplates)
            {
                UpdateTemplates();
            }

            // Only a null obj triggers this branch. The forwarded notification carries false, so
            // if it reaches this listener again it does not match here and the loop ends. The
            // bindings are refreshed afterwards so the tree shows list changes made in place.
            if (type == ProjectLogic.NotificationType.Populate && obj == null)
            {
                ProjectLogic.Instance.Update(ProjectLogic.NotificationType.Populate, false);
                TreeViewBindingHelper.RefreshTreeViewBindings(treeViewFields);
            }
            if (type == ProjectLogic.NotificationType.ExpandFormFieldsTreeViewAll)
            {
                ExpandAllNodes(treeViewFields);
            }
        }

        /// <summary>
        /// Rebuilds the combo box with exactly one entry per loaded template, in load order.
        /// ButtonInsertTemplate_Click relies on this, because it passes the combo index straight to
        /// FormFieldTemplateLogic.GetField.
        /// </summary>
        private void UpdateTemplates()
        {
            var list = FormFieldTemplateLogic.Load();
            ComboTemplates.Items.Clear();
            foreach (var itemtemplate in list)
            {
                // Intermediate text templates are listed by their shortened Beschriftung text; all
                // others are listed by Name.
                if (itemtemplate is IntermediateTextData)
                {
                    ComboTemplates.Items.Add(FormFieldTemplateLogic.ShortenText(itemtemplate.Beschriftung));
                }
                else
                {
                    ComboTemplates.Items.Add(itemtemplate.Name);
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string name = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private void ButtonNew_Click(object sender, RoutedEventArgs e)
        {
            ContextMenuNew.IsOpen = true;
        }

        /// <summary>
        /// Asks for confirmation before removing the selected field from whichever list holds it.
        /// When ModelHelper.CheckInMailText returns non-empty text for the field, that text is
        /// appended to a different confirmation message.
        /// </summary>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (treeViewFields.SelectedItem == null)
            {
                return;
            }
            var field = SelectedItem;
            var text = ModelHelper.CheckInMailText(field, ProjectLogic.Instance.Model.MemoMailtext);
            MessageBoxResult result;
            if (!string.IsNullOrEmpty(text))
            {
                result = MessageBox.Show(Properties.Resources.FormFieldsPanel_DeleteMailTextConfirm + Environment.NewLine + text,
                    CommonRes.Confirmation, MessageBoxButton.OKCancel, MessageBoxImage.Question);
            }
            else
            {
                result = MessageBox.Show(Properties.Resources.FormFieldsPanel_DeleteFieldsMsg, CommonRes.Confirmation, MessageBoxButton.OKCancel, MessageBoxImage.Question);
            }
            if (result == MessageBoxResult.OK)
            {
                var list = ModelHelper.GetListContainingField(field, ProjectLogic.Instance.Model.FormFields);
                // The null-conditional call skips the removal when no containing list is found,
                // but the project is still marked dirty and refreshed.
                list?.Remove(field);
                ProjectLogic.Instance.Dirty = true;
                Update(ProjectLogic.NotificationType.Populate, null);
            }


        }

        /// <summary>
        /// Prepares the dialog before anything is shown: the field goes into the view model first,
        /// so InitViewModel can read it. A cancelled dialog leaves the new field object
        /// unreferenced and the model unchanged.
        /// </summary>
        private void NewFieldDialogWpf(AFormFieldData field, WpfBaseFieldDialog dlg)
        {
            dlg.ViewModel.FormField = field;
            dlg.InitViewModel();
            dlg.Owner = Window.GetWindow(this);


            // Separators skip their dialog entirely and are inserted right away, even though the
            // dialog has already been created and initialised.
            if (field is SeparatorField)
            {
                InsertField(field);
                return;
            }
            dlg.ShowDialog();
            if (dlg.ViewModel.DialogResult)
            {
                InsertField(field);

            }
        }

        /// <summary>
        /// Places a new field relative to the current tree selection. Example: a selected
        /// multi-column field holding 3 subfields takes the new field as its 4th, while one holding
        /// 4 sends it to the end of the top-level list. A selected ordinary field gets the new
        /// field right after it in its own list, unless that field's parent is a multi-column field
        /// with 4 or more subfields.
        /// </summary>
        private void InsertField(AFormFieldData field)
        {
            var parent = (AFormFieldData) treeViewFields.SelectedItem;
            if (parent != null &&  parent is MultiColumnField multiColumnField)
            {
                if (multiColumnField.SubFields.Count < 4)
                {
                    parent.SubFields.Add(field);
                }
                else
                {
                    ProjectLogic.Instance.Model.FormFields.Add(field);
                }
            }
            else if (parent != null)
            {
                // The parent's own parent is looked up so that inserting beside a field inside a
                // full multi-column field does not push that field past four subfields.
                var grandparent = ModelHelper.GetParentField(parent, ProjectLogic.Instance.Model.FormFields);
                if (grandparent is MultiColumnField && grandparent.SubFields.Count >= 4)
                {
                    ProjectLogic.Instance.Model.FormFields.Add(field);
                }
                else
                {
                    var list = ModelHelper.GetListContainingField(parent, ProjectLogic.Instance.Model.FormFields);
                    var pos = list.IndexOf(parent);
                    list.Insert(pos + 1, field);
                }
            }
            else
            {
                ProjectLogic.Instance.Model.FormFields.Add(field);
            }
            // The selection moves to the new field before the refresh, so the tree highlights what
            // was just added.
            SelectedItem = field;
            ProjectLogic.Instance.Dirty = true;
            Update(ProjectLogic.NotificationType.Populate, null);
        }

        /// <summary>
        /// Adds an empty multi-column field without a dialog. When the selection is a multi-column
        /// field, or sits directly inside one, the new field goes right after that multi-column
        /// field, so multi-column fields never nest through this path. Otherwise it goes after the
        /// selected item, or at the end of the top-level list when nothing is selected.
        /// </summary>
        private void MenuMultiColumn_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData multiColumn = new MultiColumnField();
            var item = (AFormFieldData) treeViewFields.SelectedItem;
            if (item != null)
            {
                var parentList = ModelHelper.GetListContainingField(item, ProjectLogic.Instance.Model.FormFields);
                if (item is MultiColumnField)
                {
                    var pos = parentList.IndexOf(item);
                    parentList.Insert(pos + 1, multiColumn);
                }
                else
                {
                    var parent = ModelHelper.GetParentField(item, ProjectLogic.Instance.Model.FormFields);
                    if (parent != null)
                    {
                        if (parent is MultiColumnField)
                        {
                            var list = ModelHelper.GetListContainingField(parent, ProjectLogic.Instance.Model.FormFields);
                            var pos = list.IndexOf(parent);
                            list.Insert(pos + 1, multiColumn);
                        }
                        else
                        {
                            var pos = parentList.IndexOf(item);
                            parentList.Insert(pos + 1, multiColumn);
                        }
                    }
                    else
                    {
                        var pos = parentList.IndexOf(item);
                        parentList.Insert(pos + 1, multiColumn);
                    }
                }
            }
            else
            {
                ProjectLogic.Instance.Model.FormFields.Add(multiColumn);
            }
            SelectedItem = multiColumn;
            ProjectLogic.Instance.Dirty = true;
            Update(ProjectLogic.NotificationType.Populate, null);

        }

        /// <summary>
        /// Keeps SelectedItem in step with the tree. A selected object that is not an
        /// AFormFieldData becomes null.
        /// </summary>
        private void treeViewFields_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            SelectedItem = e.NewValue as AFormFieldData;
            UpdateToolbar();
        }

        public AFormFieldData SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                // The reference check stops the round trip: SelectItem may raise
                // SelectedItemChanged again with the same value, which then changes nothing.
                if (_selectedItem != value)
                {
                    _selectedItem = value;
                    TreeViewHelper.SelectItem(treeViewFields, _selectedItem);
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Resets the toolbar buttons and tree menu entries, then enables them for a selection.
        /// </summary>
        private void UpdateToolbar()
        {
            ButtonEdit.IsEnabled = false;
            ButtonDelete.IsEnabled = false;
            ButtonUp.IsEnabled = false;
            ButtonDown.IsEnabled = false;

            MenuTreeEdit.Visibility = Visibility.Collapsed;
            MenuTreeDelete.Visibility = Visibility.Collapsed;
            MenuTreeTemplate.Visibility = Visibility.Collapsed;
            MenuTreeDelete.Visibility = Visibility.Collapsed;
            var count =1;
            if (count == 1)
            {
                ButtonDelete.IsEnabled = true;
                ButtonEdit.IsEnabled = true;
                ButtonUp.IsEnabled = true;
                ButtonDown.IsEnabled = true;
                MenuTreeEdit.Visibility = Visibility.Visible;
                MenuTreeDelete.Visibility = Visibility.Visible;
                MenuTreeTemplate.Visibility = Visibility.Visible;
                MenuTreeDelete.Visibility = Visibility.Visible;
            }
            if (count > 1)
            {
                ButtonDelete.IsEnabled = true;
                MenuTreeDelete.Visibility = Visibility.Visible;
            }

            // Edit stays disabled for a multi-column field because ButtonEdit_Click has no dialog
            // for that type.
            var selectedFormField = (AFormFieldData)treeViewFields.SelectedItem;
            if (selectedFormField != null && selectedFormField is MultiColumnField)
            {
                // MultiColumnField ist nicht editierbar!
                ButtonEdit.IsEnabled = false;
            }
        }

        private void MenuSingleLineText_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new SingleLineData();

            WpfBaseFieldDialog dlg = new SingleLineDialog();
            NewFieldDialogWpf(field, dlg);
       }

        private void MenuPasswordText_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new PasswordData();

            WpfBaseFieldDialog dlg = new PasswordFieldDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuMultiLineText_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new MultiLineData();

            WpfBaseFieldDialog dlg = new MultiLineTextDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuDropdown_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new DropDownData();

            WpfBaseFieldDialog dlg = new DropdownListDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuRadioButtons_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new RadioButtonData();

            WpfBaseFieldDialog dlg = new RadioButtonDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuFileUpload_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new FileUploadData();

            WpfBaseFieldDialog dlg = new FileUploadDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuCheckboxList_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new CheckboxListData();

            WpfBaseFieldDialog dlg = new CheckboxListDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuCalendar_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new CalendarData();

            WpfBaseFieldDialog dlg = new CalendarFieldDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuTimeField_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new TimeFieldData();

            WpfBaseFieldDialog dlg = new TimeFieldDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuSignature_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new SignatureFieldData();
            // For ComboFormType 0, the signature field gets a preset width of 80% before its
            // dialog opens, so the dialog starts with that value.
            if (ProjectLogic.Instance.Model.ComboFormType == 0)
            {
                (field as SignatureFieldData).Width = "80%";
            }

            WpfBaseFieldDialog dlg = new SignatureDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuPopup_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new PopupSelectField();

            WpfBaseFieldDialog dlg = new PopupSelectFieldDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuIntermediateText_Click(object sender, RoutedEventArgs e)
        {
            var field = new IntermediateTextData();

            WpfBaseFieldDialog dlg = new IntermediateTextDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuSeperator_Click(object sender, RoutedEventArgs e)
        {
            var field = new SeparatorField();

            WpfBaseFieldDialog dlg = new SeparatorDialog();
            NewFieldDialogWpf(field, dlg);
        }

        private void MenuCheckbox_Click(object sender, RoutedEventArgs e)
        {
            AFormFieldData field = new CheckboxData();

            WpfBaseFieldDialog dlg = new CheckBoxDialog();
            NewFieldDialogWpf(field, dlg);
        }

        /// <summary>
        /// Picks the dialog by the field's runtime type and opens it in edit mode on the same
        /// object, so confirmed changes are already in the model. The checks are not exclusive and
        /// the last match wins. A PopupSelectField is excluded from the single-line check and ends
        /// up with PopupSelectFieldDialog. A MultiColumnField matches no check, leaving dlg null,
        /// so nothing opens.
        /// </summary>
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }
            var field = SelectedItem;
            WpfBaseFieldDialog dlg = null;

            if (field is SingleLineData && !(field is PopupSelectField))
            {
                dlg = new SingleLineDialog();
            }

            if (field is MultiLineData)
            {
                dlg = new MultiLineTextDialog();
            }

            if (field is CheckboxData)
            {
                dlg = new CheckBoxDialog();
            }

            if (field is PasswordData)
            {
                dlg = new PasswordFieldDialog();
            }

            if (field is SeparatorField)
            {
                dlg = new SeparatorDialog();
            }

            if (field is IntermediateTextData)
            {
                dlg = new IntermediateTextDialog();
            }

            if (field is DropDownData)
            {
                dlg = new DropdownListDialog();
            }
            if (field is RadioButtonData)
            {
                dlg = new RadioButtonDialog();
            }
            if (field is FileUploadData)
            {
                dlg = new FileUploadDialog();
            }
            if (field is CalendarData)
            {
                dlg = new CalendarFieldDialog();
            }
            if (field is TimeFieldData)
            {
                dlg = new TimeFieldDialog();
            }
            if (field is SignatureFieldData)
            {
                dlg = new SignatureDialog();
            }
            if (field is CheckboxListData)
            {
                dlg = new CheckboxListDialog();
            }
            if (field is PopupSelectField)
            {
                dlg = new PopupSelectFieldDialog();
            }

            if (dlg != null)
            {
                dlg.Owner = Window.GetWindow(this);
                dlg.ViewModel.FormField = field;
                dlg.ViewModel.EditMode = true;
                dlg.InitViewModel();
                dlg.ShowDialog();
                // Only a confirmed dialog marks the project dirty and rebinds the tree.
                if (dlg.ViewModel.DialogResult)
                {
                    ProjectLogic.Instance.Dirty = true;
                    Update(ProjectLogic.NotificationType.Populate, null);
                }
            }

        }

        /// <summary>
        /// Double-click reuses the edit handler with null arguments, which it never reads.
        /// </summary>
        private void treeViewFields_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedItem != null)
            {
                ButtonEdit_Click(null, null);
            }
        }

        private void MenuTreeAdd_Click(object sender, RoutedEventArgs e)
        {
            ContextMenuNew.IsOpen = true;
        }

        /// <summary>
        /// The clone is always appended to the end of the top-level list, wherever the original
        /// sits in the tree.
        /// </summary>
        private void MenuTreeDuplicate_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }
            var duplicate = SelectedItem.Clone() as AFormFieldData;
            ProjectLogic.Instance.Model.FormFields.Add(duplicate);
            SelectedItem = duplicate;
            ProjectLogic.Instance.Dirty = true;
            Update(ProjectLogic.NotificationType.Populate, null);
        }

        /// <summary>
        /// Stores the selected field through FormFieldTemplateLogic.AddField. The template combo
        /// box is refilled only when an UpdateTemplates notification arrives.
        /// </summary>
        private void MenuTreeTemplate_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }
            var field = (AFormFieldData) treeViewFields.SelectedItem;
            if (field != null)
            {
                FormFieldTemplateLogic.AddField(field);
            }

        }

        /// <summary>
        /// Moves the selected field within the list that holds it, so it never leaves its parent or
        /// column. The Down handler below does the same in the other direction.
        /// </summary>
        private void ButtonUp_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }
            var field = SelectedItem;
            var field2list = ModelHelper.GetListContainingField(field, ProjectLogic.Instance.Model.FormFields); 
            ModelHelper.MoveUpFieldItem(field, field2list);
            SelectedItem = field;
            ProjectLogic.Instance.Dirty = true;
            Update(ProjectLogic.NotificationType.Populate, null);
        }

        private void ButtonDown_Click(object sender, RoutedEventArgs e)
        {
            if (SelectedItem == null)
            {
                return;
            }
            var field = SelectedItem;
            var field2list = ModelHelper.GetListContainingField(field, ProjectLogic.Instance.Model.FormFields);
            ModelHelper.MoveDownFieldItem(field, field2list);
            SelectedItem = field;
            ProjectLogic.Instance.Dirty = true;
            Update(ProjectLogic.NotificationType.Populate, null);
        }
        /// <summary>
        /// The combo index doubles as the template index, because UpdateTemplates adds entries in
        /// load order. A SelectedIndex of -1 means nothing is chosen. The template then follows the
        /// same placement rules as a new field.
        /// </summary>
        private void ButtonInsertTemplate_Click(object sender, RoutedEventArgs e)
        {
            int pos = ComboTemplates.SelectedIndex;
            if (pos != -1)
            {
                AFormFieldData template = FormFieldTemplateLogic.GetField(pos);
                InsertField(template);
            }

        }

        /// <summary>
        /// Visibility is reset on every opening and overrides what UpdateToolbar set. Multi-column
        /// fields can neither be edited nor saved as templates, and separators cannot be saved as
        /// templates.
        /// </summary>
        private void ContextMenuTree_Opened(object sender, RoutedEventArgs e)
        {
            MenuTreeTemplate.Visibility = Visibility.Visible;
            MenuTreeEdit.Visibility = Visibility.Visible;
            var field = SelectedItem;
            if (field is MultiColumnField)
            {
                // Multicol: nicht änderbar, nicht als Template möglich!
                MenuTreeTemplate.Visibility = Visibility.Collapsed;
                MenuTreeEdit.Visibility = Visibility.Collapsed;
            }

            if (field is SeparatorField)
            {
                MenuTreeTemplate.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// The Delete key uses the same path as the delete button, including its confirmation and
        /// its null-selection check.
        /// </summary>
        private void treeViewFields_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                ButtonDelete_Click(this, null);
            }
        }

        /// <summary>
        /// Expands every node once the tree is loaded and records that state for the toggle button.
        /// </summary>
        private void treeViewFields_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is TreeView myTree)
            {
                ExpandAllNodes(myTree);
                _isTreeExpanded = true;
            }
        }

        private void ButtonToogleTree_OnClick(object sender, RoutedEventArgs e)
        {
            _isTreeExpanded = !_isTreeExpanded;
            if (_isTreeExpanded)
            {
                ExpandAllNodes(treeViewFields);
            }
            else
            {
                CollapseAllNodes(treeViewFields);
            }
        }

        /// <summary>
        /// Walks the tree recursively through each level's ItemContainerGenerator. Items whose
        /// container has not been generated yet yield null from ContainerFromItem, fail the pattern
        /// match and are skipped together with their children. CollapseAllNodes below follows the
        /// same walk.
        /// </summary>
        private void ExpandAllNodes(ItemsControl parent)
        {
            foreach (var obj in parent.Items)
            {
                if (parent.ItemContainerGenerator.ContainerFromItem(obj) is TreeViewItem treeViewItem)
                {
                    treeViewItem.IsExpanded = true;
                    ExpandAllNodes(treeViewItem);
                }
            }
        }

        private void CollapseAllNodes(ItemsControl parent)
        {
            foreach (var obj in parent.Items)
            {
                if (parent.ItemContainerGenerator.ContainerFromItem(obj) is TreeViewItem treeViewItem)
                {
                    treeViewItem.IsExpanded = false;
                    CollapseAllNodes(treeViewItem);
                }
            }
        }
    }
}
