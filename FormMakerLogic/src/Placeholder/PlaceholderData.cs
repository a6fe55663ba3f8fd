/*
 * One placeholder: the name that is written as {#name#} into a text; shown by its name.
 */
namespace FormMakerLogic.Placeholder
{
    public class PlaceholderData
    {
        public string Placeholder { get; set; } = "";

        public override string ToString()
        {
            return Placeholder;
        }
    }
}
