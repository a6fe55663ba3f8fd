/*
 * A text box for entering a web address (thank-you page, link target).
 */
using System.Windows.Controls;

namespace LandaBex.Common
{
	public class UrlTextBox : TextBox
	{
	}
}
