/*
 * Captions and messages shared by the maker's programs (message box titles and questions).
 */
namespace DALogic
{
    public static class CommonRes
    {
        public static string Confirmation = "Confirmation";
        public static string Question = "Question";
        public static string SaveChanges = "Do you want to save the changes?";
        public static string DeleteSelectedEntry = "Do you want to delete the selected entry?";
        public static string Information = "Information";
        public static string Error = "Error";
    }
}
