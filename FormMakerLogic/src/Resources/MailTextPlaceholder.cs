/*
 * How a form field is written into the mail text: {#name#}, replaced by the entered value.
 */
namespace FormMakerLogic.Resources
{
    public static class MailTextPlaceholder
    {
        public static string Token(string fieldName)
        {
            return "{#" + fieldName + "#}";
        }
    }
}
