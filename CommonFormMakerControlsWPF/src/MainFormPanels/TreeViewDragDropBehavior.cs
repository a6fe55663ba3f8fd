using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using LandaBex.Logic;
using FormMakerLogic;
using FormMakerLogic.Model;
using DALogic;
using LandaBex.Dialogs;
using FormMakerLogic.Resources;
using CommonFormMakerControlsWPF.Properties;
using CommonFormMakerControlsWPF.Controls;
using ZenneLia;

namespace CommonFormMakerControlsWPF.MainFormPanels
{
    /// <summary>
    ///     Behavior class containing attached dependency properties for objects that need custom drag and drop support
    /// </summary>
    public class TreeViewDragDropBehavior
    {
        // A map from visual objects to behavior instances; it lets go of a tree view nothing else holds
        private static ConditionalWeakTable<TreeView, TreeViewDragDropBehavior> instances
            = new ConditionalWeakTable<TreeView, TreeViewDragDropBehavior>();
        // IsEnabled behavior property definition

        #region Dependency Property stuff
        // using a DependencyProperty as the backing store for IsEnabled.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsEnabledProperty =
            DependencyProperty.RegisterAttached("IsEnabled", typeof(bool),
                typeof(TreeViewDragDropBehavior), new PropertyMetadata(OnIsEnabledPropertyChanged));

        private TreeView _associatedObject;
        private TreeViewItem _currentDropTarget;
        private Point _dragStartPoint; // Position of the mouse on left down

        public TreeView AssociatedObject
        {
            get => this._associatedObject;
            set { _associatedObject = value; }
        }

        #endregion

        // Gets the IsEnabled property (To be set as attached property to object of target type)
        public static bool GetIsEnabled(DependencyObject obj)
        {
            return (bool)obj.GetValue(IsEnabledProperty);
        }

        // Sets the IsEnabled property (To be set as attached property to object of target type)
        public static void SetIsEnabled(DependencyObject obj, bool value)
        {
            obj.SetValue(IsEnabledProperty, value);
        }

        // This method will be invoked when the IsEnabled property changes, and only then.
        public static void OnIsEnabledPropertyChanged(
            DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            var behavior = GetAttachedBehavior(dependencyObject as TreeView);
            behavior.AssociatedObject = dependencyObject as TreeView;
            if ((bool)e.NewValue)
            {
                behavior.Initialize();
            }
            else
            {
                behavior.CleanUp();
            }
        }

        // Gets the attached behavior instance corresponding to a TreeView
        public static TreeViewDragDropBehavior GetAttachedBehavior(TreeView treeView)
        {
            return instances.GetValue(treeView, t => new TreeViewDragDropBehavior { AssociatedObject = t });
        }

        /// <summary>
        ///     Can be overridden by inherited classes to provide additional initialization
        /// </summary>
        protected virtual void Initialize()
        {
            this.AssociatedObject.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
            this.AssociatedObject.PreviewMouseMove += OnPreviewMouseMove;
            this.AssociatedObject.Drop += OnDrop;
            this.AssociatedObject.DragEnter += OnDragEnter;
            this.AssociatedObject.DragLeave += OnDragLeave;
            this.AssociatedObject.DragOver += OnDragOver;
            this.AssociatedObject.AllowDrop = true;
        }

        /// <summary>
        ///     Can be overridden by inherited classes to perform additional clean up
        /// </summary>
        protected virtual void CleanUp()
        {
            this.AssociatedObject.PreviewMouseLeftButtonDown -= OnPreviewMouseLeftButtonDown;
            this.AssociatedObject.PreviewMouseMove -= OnPreviewMouseMove;
            this.AssociatedObject.Drop -= OnDrop;
            this.AssociatedObject.DragEnter -= OnDragEnter;
            this.AssociatedObject.DragLeave -= OnDragLeave;
            this.AssociatedObject.DragOver -= OnDragOver;
            this.AssociatedObject.AllowDrop = false;
        }

        // Invoked when an unhandled MouseLeftButtonDown routed event is raised on the element to which this handler 
        // is attached, regardless of who raised the event. 
        private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this._dragStartPoint = e.GetPosition(null);
        }

        // Invoked when an unhandled MouseMove routed event is raised on this element.
        private void OnPreviewMouseMove(object sender, MouseEventArgs e)
        {
            var mousePos = e.GetPosition(null);
            var diff = this._dragStartPoint - mousePos;
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                // Drag operation should start only if the mouse position is 
                // sufficiently off from the original mouse-down position
                if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                    Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
                {
                    // Find nearest ancestor of type TreeViewItem, otherwise quit
                    var treeViewItem = FindAncestor<TreeViewItem>((DependencyObject)e.OriginalSource);
                    if (treeViewItem == null)
                    {
                        return;
                    }

                    var field = treeViewItem.DataContext;
                    // Initialize the drag & drop operation
                    var dragData = new DataObject("myFormat", field);
                    DragDrop.DoDragDrop(treeViewItem, dragData, DragDropEffects.Move);
                }
            }
        }

        // Invoked when an unhandled Drop attached event is raised on this element. Typically this occurs when an object is dragged over 
        // the form's bounds and the mouse button is released. 
        private void OnDrop(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("myFormat"))
            {
                return;
            }

            var sourceField = e.Data.GetData("myFormat") as AFormFieldData;
            var targetField = FindAncestor<TreeViewItem>((DependencyObject)e.OriginalSource)?.DataContext as AFormFieldData;
            var dataModel = ProjectLogic.Instance.Model.FormFields;

            // Revert the visual
            if (this._currentDropTarget != null)
            {
                this._currentDropTarget.Background = Brushes.Transparent;
                this._currentDropTarget = null;
            }
            
            var targetFieldCol = ModelHelper.GetListContainingField(targetField, dataModel);
            var sourceFieldCol = ModelHelper.GetListContainingField(sourceField, dataModel);

            if (sourceField != null && targetField != null && !targetField.Equals(sourceField))
            {
                if (!(targetField is MultiColumnField))
                {
                    var indexOfTargetField = targetFieldCol.IndexOf(targetField);

                    // Move things Around
                    if (sourceFieldCol == targetFieldCol)
                    {
                        var indexOfSourceField = sourceFieldCol.IndexOf(sourceField);
                        try
                        {
                            var newIndex = indexOfTargetField + 1;
                            if (newIndex >= sourceFieldCol.Count)
                            {
                                newIndex--;
                            }

                            sourceFieldCol.Move(indexOfSourceField, indexOfTargetField);
                        }
                        catch (Exception)
                        {
                        }

                        ProjectLogic.Instance.Dirty = true;
                        TreeViewHelper.SelectItem(this.AssociatedObject, sourceField);
                    }
                    else
                    {
                        if (sourceField is MultiColumnField && targetFieldCol != dataModel)
                        {
                            return;
                        }

                        var parent = ModelHelper.GetParentField(targetField, dataModel);
                        if (parent is MultiColumnField && parent.SubFields.Count >= 4)
                        {
                            return;
                        }

                        sourceFieldCol.Remove(sourceField);
                        targetFieldCol.Insert(indexOfTargetField + 1, sourceField);
                        ProjectLogic.Instance.Dirty = true;
                        TreeViewHelper.SelectItem(this.AssociatedObject, sourceField);
                    }
                }
                else if (targetField is MultiColumnField)
                {
                    if (sourceField is MultiColumnField)
                    {
                        return;
                    }

                    var multiColumnTarget = (MultiColumnField)targetField;
                    if (multiColumnTarget.SubFields.Count >= 4)
                    {
                        return;
                    }

                    sourceFieldCol.Remove(sourceField);
                    multiColumnTarget.SubFields.Add(sourceField);
                    ProjectLogic.Instance.Dirty = true;
                    TreeViewHelper.SelectItem(this.AssociatedObject, sourceField);
                }
            }
            else if (targetField == null && sourceField != null)
            {
                var srcList = ModelHelper.GetListContainingField(sourceField, dataModel);
                srcList.Remove(sourceField);

                ProjectLogic.Instance.Model.FormFields.Add(sourceField);
                ProjectLogic.Instance.Dirty = true;
                TreeViewHelper.SelectItem(this.AssociatedObject, sourceField);
            }

            TreeViewBindingHelper.RefreshTreeViewBindings(this.AssociatedObject);
        }

        // Invoked when an unhandled DragEnter routed event is raised on this element.
        private void OnDragEnter(object sender, DragEventArgs e)
        {
            this.HighlightDropTarget(e);
        }

        // Invoked when an unhandled DragLeave routed event is raised on this element. 
        private void OnDragLeave(object sender, DragEventArgs e)
        {
            if (this._currentDropTarget != null)
            {
                this._currentDropTarget.Background = Brushes.Transparent;
                this._currentDropTarget = null;
            }
        }

        // Invoked when an unhandled DragOver routed event is raised on this element.
        private void OnDragOver(object sender, DragEventArgs e)
        {
            this.HighlightDropTarget(e);
        }

        private void HighlightDropTarget(DragEventArgs e)
        {
            var treeViewItem = FindAncestor<TreeViewItem>((DependencyObject)e.OriginalSource);

            if (this._currentDropTarget != null && this._currentDropTarget != treeViewItem)
            {
                this._currentDropTarget.Background = Brushes.Transparent;
            }

            if (treeViewItem != null && treeViewItem != this._currentDropTarget)
            {
                treeViewItem.Background = Brushes.LightGray;

                this._currentDropTarget = treeViewItem;
            }
        }

        // Finds the nearest ancestor of the specified type
        private static T FindAncestor<T>(DependencyObject current)
            where T : DependencyObject
        {
            while (current != null)
            {
                if (current is T)
                {
                    return (T)current;
                }

                current = VisualTreeHelper.GetParent(current);
            }

            return null;
        }
    }
}
