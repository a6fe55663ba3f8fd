/*
 * Checks an entered text; the result says whether it is OK and, if not, why.
 */
namespace FormMakerLogic.Validation
{
    public interface IValidator
    {
        ValidatorResult Validate(string text);
    }

    public class ValidatorResult
    {
        public bool OK { get; set; }
        public string Msg { get; set; } = "";
    }
}
