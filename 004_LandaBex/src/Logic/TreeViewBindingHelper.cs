/*
 * Re-reads every binding inside a tree view, so that nodes show model values that were changed in
 * place (without change notification). Expansion and selection stay as they are.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace LandaBex.Logic
{
	public static class TreeViewBindingHelper
	{
		public static void RefreshTreeViewBindings(TreeView tree)
		{
			Refresh(tree);
		}

		private static void Refresh(DependencyObject element)
		{
			var entries = element.GetLocalValueEnumerator();
			while (entries.MoveNext())
			{
				BindingOperations.GetBindingExpressionBase(element, entries.Current.Property)?.UpdateTarget();
			}
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
				Refresh(VisualTreeHelper.GetChild(element, i));
		}
	}
}
