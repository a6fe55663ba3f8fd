/*
 * Text between the fields (the text is Beschriftung).
 */
namespace FormMakerLogic.Model
{
    public class IntermediateTextData : AFormFieldData
    {
        // send the text with the mail
        public bool Transmit { get; set; }
    }
}
