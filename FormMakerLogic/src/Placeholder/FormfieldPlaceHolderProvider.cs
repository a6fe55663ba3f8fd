/*
 * One placeholder per named form field of the open project (sub-fields included), for the mail text.
 */
using System.Collections.Generic;
using System.Linq;

namespace FormMakerLogic.Placeholder
{
    public class FormfieldPlaceHolderProvider : IPlaceHolderProvider
    {
        public IEnumerable<PlaceholderData> GetPlaceholders()
        {
            return ModelHelper.AllFields(ProjectLogic.Instance.Model.FormFields)
                .Where(f => !string.IsNullOrEmpty(f.Name))
                .Select(f => new PlaceholderData { Placeholder = f.Name })
                .ToList();
        }
    }
}
