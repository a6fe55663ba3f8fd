/*
 * The picture of an article, kept in the project as Base64 text and written into the page as a
 * data URI.
 */
namespace OrderFormLogic.Model
{
    public class ItemImage
    {
        public string Base64 { get; set; } = "";

        public string MimeType { get; set; } = "image/png";

        public string GetHtmlCode(string cssClass)
        {
            return "<img class=\"" + cssClass + "\" src=\"data:" + MimeType + ";base64," + Base64 + "\" alt=\"\">";
        }
    }
}
