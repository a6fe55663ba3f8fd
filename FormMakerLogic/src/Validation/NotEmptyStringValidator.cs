/*
 * Accepts any text that is not empty or blank.
 */
namespace FormMakerLogic.Validation
{
    public class NotEmptyStringValidator : IValidator
    {
        public ValidatorResult Validate(string text)
        {
            bool ok = !string.IsNullOrWhiteSpace(text);
            return new ValidatorResult { OK = ok, Msg = ok ? "" : "Please enter a value." };
        }
    }
}
