/*
 * Selects the tree node of a data item at any depth: parents are expanded on the way down and the
 * node is brought into view.
 */
using System.Windows.Controls;

namespace LandaBex.Logic
{
	public static class TreeViewHelper
	{
		public static void SelectItem(TreeView tree, object item)
		{
			tree.UpdateLayout();
			SelectItem((ItemsControl)tree, item);
		}

		private static bool SelectItem(ItemsControl parent, object item)
		{
			foreach (object child in parent.Items)
			{
				var container = parent.ItemContainerGenerator.ContainerFromItem(child) as TreeViewItem;
				if (container == null)
					continue;
				if (Equals(child, item))
				{
					container.IsSelected = true;
					container.BringIntoView();
					return true;
				}
				if (container.Items.Count > 0)
				{
					bool wasExpanded = container.IsExpanded;
					container.IsExpanded = true;
					container.UpdateLayout();
					if (SelectItem(container, item))
						return true;
					container.IsExpanded = wasExpanded;
				}
			}
			return false;
		}
	}
}
