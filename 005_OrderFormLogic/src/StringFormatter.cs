/*
 * Text conversions for the classic order-form page.
 */
namespace OrderFormLogic
{
    public class StringFormatter
    {
        /// <summary>
        /// Line breaks of a description become &lt;br&gt;; the text is not escaped (it may hold HTML).
        /// </summary>
        public static string ConvertStringToHtml(string s)
        {
            if (s == null)
            {
                return "";
            }
            return s.Replace("\r\n", "<br>").Replace("\n", "<br>");
        }
    }
}
