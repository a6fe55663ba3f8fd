/*
 * Source of the placeholders offered for a text (e.g. the mail text).
 */
using System.Collections.Generic;

namespace FormMakerLogic.Placeholder
{
    public interface IPlaceHolderProvider
    {
        IEnumerable<PlaceholderData> GetPlaceholders();
    }
}
