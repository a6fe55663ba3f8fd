/*
 * Re-reads every binding inside a tree view (also those from item templates), so that nodes show
 * model values that were changed in place without change notification. Expansion and selection
 * stay as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace LandaBex.Logic
{
	public static class TreeViewBindingHelper
	{
		private static readonly Dictionary<Type, DependencyProperty[]> PropertiesOfType = new Dictionary<Type, DependencyProperty[]>();

		public static void RefreshTreeViewBindings(TreeView tree)
		{
			Refresh(tree);
		}

		private static void Refresh(DependencyObject element)
		{
			foreach (var property in PropertiesOf(element.GetType()))
			{
				BindingOperations.GetBindingExpressionBase(element, property)?.UpdateTarget();
			}
			for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
				Refresh(VisualTreeHelper.GetChild(element, i));
		}

		// the dependency properties a type declares or inherits
		private static DependencyProperty[] PropertiesOf(Type type)
		{
			if (!PropertiesOfType.TryGetValue(type, out var properties))
			{
				properties = type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
					.Where(f => f.FieldType == typeof(DependencyProperty))
					.Select(f => (DependencyProperty)f.GetValue(null))
					.ToArray();
				PropertiesOfType[type] = properties;
			}
			return properties;
		}
	}
}
