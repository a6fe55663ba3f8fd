/*
 * Gives an element the keyboard focus after a delay, so that a window that is still being shown
 * receives it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace LandaBex.Logic
{
	public static class FocusUtil
	{
		public static void FocusElement(UIElement element, int delayMilliseconds)
		{
			var timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(delayMilliseconds) };
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				element.Focus();
				Keyboard.Focus(element);
			};
			timer.Start();
		}
	}
}
